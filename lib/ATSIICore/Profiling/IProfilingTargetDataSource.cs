namespace ATSIICore.Profiling
{
    /// <summary>
    /// The profiling targets of the installation.
    /// </summary>
    public interface IProfilingTargetDataSource
    {
        ProfilingTargetItem[] ListTargets();
    }
}
