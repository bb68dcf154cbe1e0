/*
 * Holds a project's chosen profiling target, environment and options as items listed by a
 * ProfilingDataSource. The constructor looks up each choice by the name the project stores. The
 * three Get...Array methods pass the data source's lists on to a caller such as a dialog. The Sync
 * methods write the chosen items' names back into a project. A null name, or one that matches no
 * listed item, leaves that choice null, and a null choice is written back as null.
 */
using ATSIICore.Profiling;
using JobData;

namespace ProfileLibraryMPL
{
    /// <summary>
    /// The profiling choices of a project, among the targets, environments and options of the
    /// profiling data. It starts with the project's choices.
    /// </summary>
    public class ProfilingModel : IProfilingModel
    {
        private readonly ProfilingDataSource m_dataSource;

        public ProfilingModel(ProfilingDataSource dataSource, Project project)
        {
            m_dataSource = dataSource;
            ProfilingTarget = FindByName(m_dataSource.ListTargets(), project.StrProfilingTarget);
            ProfilingEnvironment = FindByName(m_dataSource.ListEnvironments(), project.StrProfilingEnvironment);
            ProfilingOptions = FindByName(m_dataSource.ListOptions(), project.StrProfilingOptions);
        }

        /// <summary>
        /// These are settable so a caller can store a dialog's choice before calling the matching
        /// Sync method, which reads these properties rather than the project.
        /// </summary>
        public ProfilingTargetItem ProfilingTarget { get; set; }
        public ProfilingEnvironmentItem ProfilingEnvironment { get; set; }
        public ProfilingOptionsItem ProfilingOptions { get; set; }

        public ProfilingTargetItem[] GetProfilingTargetsArray()
        {
            return m_dataSource.ListTargets();
        }

        public ProfilingEnvironmentItem[] GetProfilingEnvironmentsArray()
        {
            return m_dataSource.ListEnvironments();
        }

        public ProfilingOptionsItem[] GetProfilingOptionsArray()
        {
            return m_dataSource.ListOptions();
        }

        public void SyncJobWithTargetID(Project project)
        {
            project.StrProfilingTarget = (ProfilingTarget != null) ? ProfilingTarget.Name : null;
        }

        public void SyncJobWithEnvironment(Project project)
        {
            project.StrProfilingEnvironment = (ProfilingEnvironment != null) ? ProfilingEnvironment.Name : null;
        }

        public void SyncJobWithOptions(Project project)
        {
            project.StrProfilingOptions = (ProfilingOptions != null) ? ProfilingOptions.Name : null;
        }

        /// <summary>
        /// Matching uses ToString(), while the Sync methods write back Name, so a saved name is
        /// found again only when that item's ToString() returns its Name. The first match wins, so
        /// later items with a duplicate name are never chosen. A null items array or a null element
        /// throws.
        /// </summary>
        private static T FindByName<T>(T[] items, string strName) where T : class
        {
            if (strName == null)
            {
                return null;
            }
            foreach (T item in items)
            {
                if (item.ToString() == strName)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
