namespace ATSIICore.Util
{
    /// <summary>
    /// The graph options of the press tool, read from its INI options.
    /// </summary>
    public class PressToolGraphOptions
    {
        private readonly PressToolOptionsFromIniFile m_pressToolOptions;

        public PressToolGraphOptions(PressToolOptionsFromIniFile pressToolOptions)
        {
            m_pressToolOptions = pressToolOptions;
        }
    }
}
