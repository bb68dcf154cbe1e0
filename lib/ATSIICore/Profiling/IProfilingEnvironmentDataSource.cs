namespace ATSIICore.Profiling
{
    /// <summary>
    /// The profiling environments of the installation.
    /// </summary>
    public interface IProfilingEnvironmentDataSource
    {
        ProfilingEnvironmentItem[] ListEnvironments();
    }
}
