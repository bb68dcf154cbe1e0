using ATSIICore.Profiling;
using JobData;

namespace ProfileLibraryMPL
{
    /// <summary>
    /// The profiling choices of a project template: target, environment and options.
    /// </summary>
    public interface IProfilingModel
    {
        ProfilingTargetItem ProfilingTarget { get; set; }
        ProfilingEnvironmentItem ProfilingEnvironment { get; set; }
        ProfilingOptionsItem ProfilingOptions { get; set; }

        ProfilingTargetItem[] GetProfilingTargetsArray();

        void SyncJobWithTargetID(Project project);
        void SyncJobWithEnvironment(Project project);
        void SyncJobWithOptions(Project project);
    }
}
