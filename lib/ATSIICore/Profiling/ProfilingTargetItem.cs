namespace ATSIICore.Profiling
{
    /// <summary>
    /// A profiling target choice of the installation.
    /// </summary>
    public class ProfilingTargetItem
    {
        private readonly int m_iID;
        private readonly string m_strName;

        public ProfilingTargetItem(int id, string name)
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
