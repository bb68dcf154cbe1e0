namespace ATSIICore.Profiling
{
    /// <summary>
    /// A profiling target choice of the installation.
    /// </summary>
    public class ProfilingTargetItem : ProfilingItem
    {
        public ProfilingTargetItem(int id, string name) : base(id, name)
        {
        }
    }
}
