namespace ATSIICore.Profiling
{
    /// <summary>
    /// A profiling options choice of the installation.
    /// </summary>
    public class ProfilingOptionsItem : ProfilingItem
    {
        public ProfilingOptionsItem(int id, string name) : base(id, name)
        {
        }
    }
}
