// Small working replacement of the maker's shared library XRite.UI (turns the font enums into a real Font).
using System.Drawing;

namespace XRite.UI
{
    /// <summary>
    /// Maps the maker's font size, style and family enums to a System.Drawing.Font.
    /// </summary>
    internal static class XRiteFonts
    {
        public static Font CreateFont(EFontSize size, EFontStyle style, EFontType type)
        {
            return new Font(GetFamily(type), GetPoints(size), FontStyle.Regular);
        }

        private static float GetPoints(EFontSize size)
        {
            switch (size)
            {
                case EFontSize.verysmall:
                    return 8f;
                case EFontSize.Default:
                    return 9f;
                case EFontSize.Font3:
                    return 10f;
                case EFontSize.Medium:
                    return 11f;
                case EFontSize.Normal20:
                    return 14f;
                default:
                    return 9f;
            }
        }

        private static FontFamily GetFamily(EFontType type)
        {
            switch (type)
            {
                case EFontType.Helvetica:
                    return FindFamily("Helvetica", "Liberation Sans", "Arial");
                case EFontType.Liberation:
                    return FindFamily("Liberation Sans", "Arial", "DejaVu Sans");
                default:
                    return SystemFonts.DefaultFont.FontFamily;
            }
        }

        private static FontFamily FindFamily(params string[] names)
        {
            foreach (FontFamily family in FontFamily.Families)
            {
                foreach (string name in names)
                {
                    if (family.Name == name)
                    {
                        return family;
                    }
                }
            }
            return FontFamily.GenericSansSerif;
        }
    }
}
