namespace PressInterface
{
    /// <summary>
    /// A perfecting press whose sheet is turned after a given ink unit (the tumbler location).
    /// </summary>
    public class PressPerfected : PressSuperPerfected
    {
        private readonly int m_iTumblerLocation;

        public PressPerfected(string name, EPressType pressType, int inkUnits, int tumblerLocation)
            : base(name, pressType, inkUnits)
        {
            m_iTumblerLocation = tumblerLocation;
        }

        /// <summary>
        /// The ink unit after which the sheet is turned (1-based).
        /// </summary>
        public int TumblerLocation
        {
            get { return m_iTumblerLocation; }
        }
    }
}
