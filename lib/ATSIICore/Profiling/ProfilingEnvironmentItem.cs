namespace ATSIICore.Profiling
{
    /// <summary>
    /// A profiling environment choice of the installation.
    /// </summary>
    public class ProfilingEnvironmentItem : ProfilingItem
    {
        public ProfilingEnvironmentItem(int id, string name) : base(id, name)
        {
        }
    }
}
