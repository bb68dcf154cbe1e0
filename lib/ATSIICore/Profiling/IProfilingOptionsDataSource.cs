namespace ATSIICore.Profiling
{
    /// <summary>
    /// The profiling options of the installation.
    /// </summary>
    public interface IProfilingOptionsDataSource
    {
        ProfilingOptionsItem[] ListOptions();
    }
}
