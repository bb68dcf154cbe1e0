/*
 * Stores and reads back the last chosen top and bottom colour bar locations as strings in the
 * ColorBar section of ATS2.ini. Each setter writes one key and each getter reads the same key,
 * passing an empty string as the fallback value.
 */
using XRite.Utility.IniFile;

namespace ATSIICore
{
    /// <summary>
    /// The program's own INI file (ATS2.ini). It remembers the colour bar locations last chosen,
    /// so a new project template starts from them.
    /// </summary>
    public class ATS2IniFile
    {
        private const string FILE_NAME = "ATS2.ini";
        private const string SECTION_COLOR_BAR = "ColorBar";
        private const string KEY_LAST_TOP_LOCATION = "LastTopLocation";
        private const string KEY_LAST_BOTTOM_LOCATION = "LastBottomLocation";

        /// <summary>
        /// This is the class's only state. Each method asks the factory for ATS2.ini afresh, so
        /// this class never keeps a file object between calls.
        /// </summary>
        private readonly IIniFileFactory m_iniFileFactory;

        public ATS2IniFile(IIniFileFactory iniFileFactory)
        {
            m_iniFileFactory = iniFileFactory;
        }

        public void SetLastColorBarTopLocation(string strLocation)
        {
            m_iniFileFactory.GetIniFile(FILE_NAME).WriteString(SECTION_COLOR_BAR, KEY_LAST_TOP_LOCATION, strLocation);
        }

        public void SetLastColorBarBottomLocation(string strLocation)
        {
            m_iniFileFactory.GetIniFile(FILE_NAME).WriteString(SECTION_COLOR_BAR, KEY_LAST_BOTTOM_LOCATION, strLocation);
        }

        public string GetLastColorBarTopLocation()
        {
            return m_iniFileFactory.GetIniFile(FILE_NAME).ReadString(SECTION_COLOR_BAR, KEY_LAST_TOP_LOCATION, "");
        }

        public string GetLastColorBarBottomLocation()
        {
            return m_iniFileFactory.GetIniFile(FILE_NAME).ReadString(SECTION_COLOR_BAR, KEY_LAST_BOTTOM_LOCATION, "");
        }
    }
}
