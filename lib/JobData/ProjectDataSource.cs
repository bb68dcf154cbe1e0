using System;
using System.Collections;
using ATSIICore;
using ATSIICore.JobLoading;
using ATSIICore.Jobs;
using ATSIICore.Measurement.Capricorn;
using ATSIICore.Profiling;
using ATSIICore.Util;

namespace JobData
{
    /// <summary>
    /// A library of project templates.
    /// </summary>
    public abstract class ProjectDataSource
    {
        /// <summary>
        /// How StoreProject(Project, EFileExistsMode) treats a file that already exists.
        /// </summary>
        public enum EFileExistsMode
        {
            /// <summary>The file is replaced by one holding only the stored template.</summary>
            OVERWRITE
        }

        protected readonly IConfigurationSettings m_configurationSettings;
        protected readonly PressToolOptionsFromIniFile m_pressToolIniFile;
        protected readonly ATS2IniFile m_ats2INIFile;

        protected ProjectDataSource(IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile)
        {
            m_configurationSettings = configurationSettings;
            m_pressToolIniFile = pressToolIniFile;
            m_ats2INIFile = ats2INIFile;
        }

        /// <summary>
        /// The names of the templates, sorted.
        /// </summary>
        public abstract ArrayList ListProjectNames();

        /// <summary>
        /// The template of that name; throws when there is none.
        /// </summary>
        public abstract Project LoadProject(string name);

        /// <summary>
        /// Adds the template, or replaces the one with the same name.
        /// </summary>
        public abstract void StoreProject(Project jt);

        /// <summary>
        /// Renames a template; returns its project ID.
        /// </summary>
        public abstract int RenameProject(string strCurrentName, string strNewName);

        public abstract void RemoveProject(string name);

        public virtual void StoreProject(Project project, EFileExistsMode mode) { throw new NotSupportedException(); }

        public virtual Job CreateJobFromProject(string name, string strNewProjectName, PressLoader pressLoader, bool bUseDensityOnlyWhenOKSheetNotSet, bool bIsDensityOnlyApp, bool bApplyColorbarShift, EApplicationType applicationType, IInstrumentOpticsType opticsType) { throw new NotSupportedException(); }

        public virtual Job CreateJobFromProject(Project project, string strNewProjectName, PressLoader pressLoader, bool bUseDensityOnlyWhenOKSheetNotSet, bool bIsDensityOnlyApp, bool bApplyColorbarShift, EApplicationType applicationType, IInstrumentOpticsType opticsType) { throw new NotSupportedException(); }

        protected virtual IProfilingOptionsDataSource GetProfilingOptionsDataSource()
        {
            return new ProfilingDataSource(m_configurationSettings);
        }

        protected virtual IProfilingEnvironmentDataSource GetProfilingEnvironmentDataSource()
        {
            return new ProfilingDataSource(m_configurationSettings);
        }

        protected virtual IProfilingTargetDataSource GetProfilingTargetDataSource()
        {
            return new ProfilingDataSource(m_configurationSettings);
        }
    }
}
