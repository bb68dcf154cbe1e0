/*
 * Entry point that builds and runs the project library screen. It reads the configuration and
 * makes INI-based settings objects from a factory on the configured data folder. It then builds
 * the ProjectLibraryModel from those settings and a ProfilingDataSource, wires a
 * ProjectLibraryController to the form's library control, and runs the form's message loop.
 */
using System;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.Profiling;
using ATSIICore.Util;
using JobData;
using ProjectLibrary;
using XRite.Help.UI;
using XRite.Utility.IniFile;

namespace JobTypeLibrary
{
	/// <summary>
	/// Starts the Project Template Library screen on the templates of the data folder.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment for its controls and common dialogs.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			// This must run before any control is created, or visual styles do not apply to it.
			Application.EnableVisualStyles();

			ConfigurationSettings configurationSettings = new ConfigurationSettings();
			// All the settings objects share this one factory, and the same ats2IniFile and
			// pressToolOptions instances go to both the model and the controller.
			IniFileFactory iniFileFactory = new IniFileFactory(configurationSettings.DataFolder);
			ATS2IniFile ats2IniFile = new ATS2IniFile(iniFileFactory);
			InstrumentOptions instrumentOptions = new InstrumentOptions(iniFileFactory);
			PressToolOptionsFromIniFile pressToolOptions = new PressToolOptionsFromIniFile(iniFileFactory);

			ProjectLibraryModel model = new ProjectLibraryModel(new ProjectDataSourceFactory(),
			                                                    new ProfilingDataSource(configurationSettings),
			                                                    configurationSettings, pressToolOptions, ats2IniFile);
			FrmProjectLibrary form = new FrmProjectLibrary();
			new ProjectLibraryController(form.LibraryUserControl, model, new ProjectLibraryShower(form), new HelpEvent(),
			                             configurationSettings, ats2IniFile, instrumentOptions, pressToolOptions);
			Application.Run(form);
		}
	}
}
