using ATSIICore;
using ATSIICore.Profiling;
using JobData;

namespace ProfileLibraryMPL
{
    /// <summary>
    /// Makes the profiling model of a project on the profiling data of the data folder.
    /// </summary>
    public class ProfilingModelFactory
    {
        public virtual IProfilingModel CreateProfilingModel(Project jt)
        {
            return new ProfilingModel(new ProfilingDataSource(new ConfigurationSettings()), jt);
        }
    }
}
