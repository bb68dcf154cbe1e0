using XRite.Utility.IniFile;

namespace ATSIICore
{
    /// <summary>
    /// Options of the measuring instrument, kept in the program's INI files.
    /// </summary>
    public class InstrumentOptions
    {
        private readonly IIniFileFactory m_iniFileFactory;

        public InstrumentOptions(IIniFileFactory iniFileFactory)
        {
            m_iniFileFactory = iniFileFactory;
        }
    }
}
