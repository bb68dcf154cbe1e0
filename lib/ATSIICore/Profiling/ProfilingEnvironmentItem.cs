namespace ATSIICore.Profiling
{
    /// <summary>
    /// A profiling environment choice of the installation.
    /// </summary>
    public class ProfilingEnvironmentItem
    {
        private readonly int m_iID;
        private readonly string m_strName;

        public ProfilingEnvironmentItem(int id, string name)
        {
            m_iID = id;
            m_strName = name;
        }

        public int ID
        {
            get { return m_iID; }
        }

        public string Name
        {
            get { return m_strName; }
        }

        public override string ToString()
        {
            return m_strName;
        }
    }
}
