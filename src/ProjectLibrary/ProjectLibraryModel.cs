/*
 * Fits project templates into the generic library model. Listing, renaming, removing and loading
 * items all go to a template project data source that the constructor builds once. Importing and
 * exporting files go instead through XML data sources that the factory makes for each file. Item
 * names are cached in a list that starts empty and is filled only by ReloadItemNames.
 * GetSelectedProject indexes that cached list with the base class's selected index, so the list
 * must be loaded before a selection is valid.
 */
using System;
using System.Collections;
using ATSIICore.Library.Model;
using ATSIICore.Profiling;
using ATSIICore.Util;
using JobData;
using XRite.ColorEnumerations;
using XRite.Localization;

namespace ProjectLibrary
{
	public class ProjectLibraryModel : LibraryModel	{

		/// <summary>
		/// This template store backs the name list, rename, remove, load and the one-argument
		/// WriteProject. It is set once in the public constructor and never replaced.
		/// </summary>
		private readonly ProjectDataSource m_projectDataSource;
		private ProjectDataSourceFactory m_factory;
		/// <summary>
		/// This cache is empty until ReloadItemNames runs. Renaming or removing an item does not
		/// refresh it, so it must be reloaded to reflect those changes.
		/// </summary>
		private ArrayList m_alItems;
		private readonly IProfilingTargetDataSource m_profilingTargetDataSource;


		public ProjectLibraryModel(ProjectDataSourceFactory factory, 
		                           IProfilingTargetDataSource profilingTargetDataSource, 
		                           ATSIICore.IConfigurationSettings configurationSettings,
		                           PressToolOptionsFromIniFile pressToolIniFile, 
		                           ATSIICore.ATS2IniFile ats2INIFile)
		{
			// Only the factory and the profiling target source are checked here. The settings and
			// ini-file arguments are passed to the factory unchecked.
			if (factory == null)
			{
				throw new ArgumentNullException("factory");
			}

			if (profilingTargetDataSource == null)
			{
				throw new ArgumentNullException("profilingTargetDataSource");
			}

			m_factory = factory;
			m_profilingTargetDataSource = profilingTargetDataSource;
			m_projectDataSource = factory.CreateTemplateProjectDataSource(configurationSettings, pressToolIniFile, ats2INIFile);
			m_alItems = new ArrayList();
		}




		/// <summary>
		/// This constructor sets no fields, so any member that reaches the data source, the factory
		/// or the name list sees null.
		/// </summary>
		protected ProjectLibraryModel() : base()
		{
		}



		public override string GetFileFilterString(bool bForImport) {
			return ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Project Template Library files (*.jtl)|*.jtl");
		}
		public override ArrayList GetItemNames() {
			return m_alItems;
		}

		public override void ReloadItemNames() {
			m_alItems = m_projectDataSource.ListProjectNames();
		}

		public override void RenameLibraryItem(string strCurrentName, string strNewName) {
			m_projectDataSource.RenameProject(strCurrentName, strNewName);
		}

		public override string GetLibraryType() {
			return ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Project Template");
		}

		public override void RemoveLibraryItem(string name) {
			m_projectDataSource.RemoveProject(name);
		}

		/// <summary>
		/// Every item is reported as removable, and RemoveLibraryItem makes no check of its own.
		/// </summary>
		public override bool CanRemoveLibraryItem(string strName) {
			return true;
		}



		public virtual void WriteProject(Project project) {
			m_projectDataSource.StoreProject(project);
		}


		public virtual void WriteProject(Project project, 
		                                 string strFileName, 
		                                 ATSIICore.IConfigurationSettings configurationSettings,
		                                 PressToolOptionsFromIniFile pressToolIniFile, 
		                                 ATSIICore.ATS2IniFile ats2INIFile) {
			ProjectDataSource source = m_factory.CreateXMLProjectDataSource(strFileName, 
			                                                                m_profilingTargetDataSource, 
			                                                                configurationSettings, 
			                                                                pressToolIniFile, 
			                                                                ats2INIFile);
			// The project is written to strFileName through a fresh XML source, with OVERWRITE
			// chosen as the mode for a file that already exists.
			source.StoreProject(project, XMLProjectDataSource.EFileExistsMode.OVERWRITE);
		}



		public virtual Project GetSelectedProject() {

			// This is checked first so that a missing selection gives a localized message rather
			// than an index error.
			if (!IsItemSelectionListSelected) {
				throw new System.ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No Project name is selected in the List Selection Box"));
			}

			// The selected index is applied to the cached name list. For example, index 2 on the
			// list [A, B, C] loads project C.
			return m_projectDataSource.LoadProject((string)GetItemNames()[ItemListIndex]);
		}




		/// <summary>
		/// Returns the system illuminant observer associated with the current project library.
		/// </summary>
		/// <returns>The illuminant observer.</returns>
		public virtual EIllumObs GetSystemIlluminantObserver() 
		{  
			// The value is a global constant; nothing is read from a project or from the
			// configuration.
			return ATSIICore.ATSIIConstants.ILLUMOBS;
		}



		/// <summary>
		/// Returns the density status associated with the project library.
		/// </summary>
		/// <returns>The density status (A/E/T/E1/T1)</returns>
		public virtual EDensityStatus GetSystemDensityStatus() 
		{
			return ATSIICore.ATSIIConstants.EDENSITYSTATUS;
		}



		public virtual Project[] GetProjects(string fName, 
		                                     ATSIICore.IConfigurationSettings configurationSettings,
		                                     PressToolOptionsFromIniFile pressToolIniFile, 
		                                     ATSIICore.ATS2IniFile ats2INIFile) {
			// Each call builds a new XML source, separate from the template store, so reading a
			// file leaves the library's name list untouched.
			XMLProjectDataSource xmlProjectDataSource = m_factory.CreateXMLProjectDataSource(fName, 
			                                                                                 m_profilingTargetDataSource, 
			                                                                                 configurationSettings, 
			                                                                                 pressToolIniFile, 
			                                                                                 ats2INIFile);
			ArrayList names = xmlProjectDataSource.ListProjectNames();
			Project[] projects = new Project[names.Count];

			// Projects are loaded in list order, so projects[i] belongs to names[i]. A file with
			// no projects gives an empty array.
			for (int i = 0; i < names.Count; i++)
				projects[i] = xmlProjectDataSource.LoadProject((string)names[i]);
			return projects;
		}
	}
}
