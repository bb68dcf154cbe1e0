using System.Windows.Forms;
using ATSIICore.Profiling;
using GenericGUI;
using JobData;

namespace ProfileLibraryMPL
{
    /// <summary>
    /// Lets the user choose a project's profiling target, environment and options in the
    /// profiling viewer, and copies the choices into the project.
    /// </summary>
    public class ProfilerMPLController
    {
        private readonly IProfilingModel m_model;
        private readonly ProfilingViewer m_viewer;
        private readonly Shower m_shower;

        public ProfilerMPLController(IProfilingModel model, ProfilingViewer viewer, Shower shower)
        {
            m_model = model;
            m_viewer = viewer;
            m_shower = shower;
        }

        /// <summary>
        /// Shows the viewer with the model's choices selected; OK keeps the user's choices in the
        /// model. The project's choices are already in the model, so the id is not needed to find them.
        /// </summary>
        public void InitProfileWindow(int iProjectID)
        {
            // Environments and options are listed by the model on the profiling data; another
            // model offers only its current choice.
            ProfilingModel profilingModel = m_model as ProfilingModel;
            ProfilingEnvironmentItem[] environments = (profilingModel != null) ? profilingModel.GetProfilingEnvironmentsArray() : CurrentOnly(m_model.ProfilingEnvironment);
            ProfilingOptionsItem[] options = (profilingModel != null) ? profilingModel.GetProfilingOptionsArray() : CurrentOnly(m_model.ProfilingOptions);

            // A model without profiling data lists no targets (null).
            m_viewer.SetTargets(m_model.GetProfilingTargetsArray() ?? new ProfilingTargetItem[0], m_model.ProfilingTarget);
            m_viewer.SetEnvironments(environments, m_model.ProfilingEnvironment);
            m_viewer.SetOptions(options, m_model.ProfilingOptions);

            if (m_shower.PopupDialogAndBlock(m_viewer) == DialogResult.OK)
            {
                m_model.ProfilingTarget = m_viewer.SelectedTarget;
                m_model.ProfilingEnvironment = m_viewer.SelectedEnvironment;
                m_model.ProfilingOptions = m_viewer.SelectedOptions;
            }
        }

        public void SyncProfilingTargetID(Project project)
        {
            m_model.SyncJobWithTargetID(project);
        }

        public void SyncProfilingEnvironment(Project project)
        {
            m_model.SyncJobWithEnvironment(project);
        }

        public void SyncProfilingOptions(Project project)
        {
            m_model.SyncJobWithOptions(project);
        }

        private static T[] CurrentOnly<T>(T current) where T : class
        {
            return (current != null) ? new T[] { current } : new T[0];
        }
    }
}
