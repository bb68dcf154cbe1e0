// Small working replacement of the maker's shared library XRite.UI (font enums).
// Members carry the names the program uses; names of one meaning share a value.
namespace XRite.UI
{
    public enum EFontSize
    {
        nXSmallFont = 0,
        verysmall = 0,
        Default = 1,
        Font3 = 2,
        Medium = 3,
        Normal20 = 4
    }

    public enum EFontStyle
    {
        nNormal = 0,
        Regular = 0
    }

    public enum EFontType
    {
        nNative = 0,
        regular = 1,
        Regular = 1,
        Helvetica = 2,
        Liberation = 3
    }
}
