namespace ATSIICore.Profiling
{
    /// <summary>
    /// A profiling choice of the installation, known by its id and shown by its name.
    /// </summary>
    public abstract class ProfilingItem
    {
        private readonly int m_iID;
        private readonly string m_strName;

        protected ProfilingItem(int id, string name)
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
