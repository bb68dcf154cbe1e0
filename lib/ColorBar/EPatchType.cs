namespace ColorBar
{
    /// <summary>
    /// Kind of patch of a colour bar; it also chooses which colours of a library are listed.
    /// </summary>
    public enum EPatchType
    {
        Solid,
        PaperColorLibrary
    }
}
