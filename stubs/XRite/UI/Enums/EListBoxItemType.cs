// Small working replacement of the maker's shared library XRite.UI.Enums.
namespace XRite.UI.Enums
{
    public enum EListBoxItemType
    {
        Text,
        ColorBar
    }
}
