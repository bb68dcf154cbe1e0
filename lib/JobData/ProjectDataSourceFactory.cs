/*
 * Builds the XML template data sources. One is the installation library, whose file path is the
 * configured data folder joined with the fixed file name. The other is an XML source over any file
 * the caller names, with the profiling targets the caller supplies. Both methods are virtual, so a
 * subclass can return other sources.
 */
using System.IO;
using ATSIICore;
using ATSIICore.Profiling;
using ATSIICore.Util;

namespace JobData
{
    /// <summary>
    /// Makes the project template data sources: the library of the installation
    /// (ProjectTemplates.jtl in the data folder) and the files of Export and Import.
    /// </summary>
    public class ProjectDataSourceFactory
    {
        /// <summary>
        /// Joined to configurationSettings.DataFolder with Path.Combine, so the library always
        /// lives directly in the data folder.
        /// </summary>
        public const string TEMPLATE_LIBRARY_FILE_NAME = "ProjectTemplates.jtl";

        /// <summary>
        /// The profiling targets for the library come from a ProfilingDataSource built from the
        /// same configuration settings.
        /// </summary>
        public virtual ProjectDataSource CreateTemplateProjectDataSource(IConfigurationSettings configurationSettings,
                                                                         PressToolOptionsFromIniFile pressToolIniFile,
                                                                         ATS2IniFile ats2INIFile)
        {
            return new XMLProjectDataSource(Path.Combine(configurationSettings.DataFolder, TEMPLATE_LIBRARY_FILE_NAME),
                                            new ProfilingDataSource(configurationSettings),
                                            configurationSettings, pressToolIniFile, ats2INIFile);
        }

        /// <summary>
        /// The caller chooses both the file and its profiling targets, so an Export or Import file
        /// can be opened with a different set of targets than the library uses.
        /// </summary>
        public virtual XMLProjectDataSource CreateXMLProjectDataSource(string fileName,
                                                                       IProfilingTargetDataSource profilingTargetDataSource,
                                                                       IConfigurationSettings configurationSettings,
                                                                       PressToolOptionsFromIniFile pressToolIniFile,
                                                                       ATS2IniFile ats2INIFile)
        {
            return new XMLProjectDataSource(fileName, profilingTargetDataSource, configurationSettings, pressToolIniFile, ats2INIFile);
        }
    }
}
