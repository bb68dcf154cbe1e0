namespace LibraryUI
{
    /// <summary>
    /// A control showing an item name that the user may edit.
    /// </summary>
    public interface INameUserControl
    {
        string ItemName { get; set; }
    }
}
