namespace ATSIICore.ColorLibrary
{
    /// <summary>
    /// Names a colour of a colour library. It can say that the colour is missing from this
    /// installation.
    /// </summary>
    public class ColorKey
    {
        private readonly string m_strColorName;
        private readonly string m_strLibraryName;
        private readonly bool m_bIsInstalled;

        public ColorKey(string colorName, string libraryName, bool bIsInstalled)
        {
            m_strColorName = colorName;
            m_strLibraryName = libraryName;
            m_bIsInstalled = bIsInstalled;
        }

        /// <summary>
        /// "library: colour", followed by " (missing)" when the installation lacks the colour.
        /// </summary>
        public override string ToString()
        {
            return m_strLibraryName + ": " + m_strColorName + (m_bIsInstalled ? "" : " (missing)");
        }
    }
}
