using XRite.Utility.IniFile;

namespace ATSIICore.Util
{
    /// <summary>
    /// The press tool's options, kept in the program's INI files.
    /// </summary>
    public class PressToolOptionsFromIniFile
    {
        private readonly IIniFileFactory m_iniFileFactory;

        public PressToolOptionsFromIniFile(IIniFileFactory iniFileFactory)
        {
            m_iniFileFactory = iniFileFactory;
        }
    }
}
