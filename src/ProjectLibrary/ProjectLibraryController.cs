/*
 * Runs the project template library screen. Each toolbar handler reads the current selection from
 * the library model and asks the user, through the shower, for a name, a confirmation or a file
 * path. It then writes, removes, exports or imports projects through ProjectLibraryModel, and
 * finally reloads the selection list and refreshes which buttons are enabled. Create, Edit and
 * Duplicate all lead into ShowDialogProjectEditor, which builds an editor model, form and
 * controller from the shared data source factories and shows the form modally. The Save and Cancel
 * handlers close that dialog by reaching the session through three fields. The nested NUnit
 * fixture swaps in recording mocks and checks each handler's effect on them.
 */
using System;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Profiling;
using ColorBar;
using GenericGUI;
using JobData;
using JobTypeLibrary;
using LibraryUI;
using PressLibrary.Data;
using ProfileLibraryMPL;
using ProjectEditor;
using XRite.ColorEnumerations;
using ATSIICore.Notes;
using XRite.Help.UI;
using ATSIICore.Library.Model;
using ATSIICore.Util;
using System.Data.SqlClient;
using System.Text;
using System.Collections;
using XRite.Utility.IniFile;


namespace ProjectLibrary
{
	/// <summary>
	/// Library controller for project templates. Wherever it needs project-specific calls such as
	/// WriteProject, GetSelectedProject or GetProjects, it casts m_model to ProjectLibraryModel.
	/// The constructor accepts any LibraryModel, so the model it is given must actually be a
	/// ProjectLibraryModel or a subclass of it, like the test mock, or those casts throw
	/// InvalidCastException.
	/// </summary>
	public class ProjectLibraryController : ATSIICore.Library.LibraryController
    {
        /// <summary>
        /// Handed to the model on file export and import only, together with the press tool options
        /// and the INI file, so file reads and writes all use the same settings. The test
        /// controller mock passes null here.
        /// </summary>
        private readonly IConfigurationSettings _configurationSettings;
		/// <summary>
		/// Supplies the PressToolGraphOptions of every project created by CreateEventHandler. It is
		/// also passed to the model's file-based WriteProject and GetProjects.
		/// </summary>
		private readonly PressToolOptionsFromIniFile _pressToolOptionsFromINIFile;
		/// <summary>
		/// Editor form of the dialog session most recently opened by ShowDialogProjectEditor.
		/// SaveEventHandler and CancelEventHandler can only reach the form through this field. It
		/// keeps pointing at the last form after the dialog returns, and the tests assign it
		/// directly.
		/// </summary>
		private FrmProjectEditor m_frmProjectEditor;
        /// <summary>
        /// Editor controller of the current session. SaveEventHandler calls its validation, color
        /// bar and profiling setters before anything is written.
        /// </summary>
        private ProjectEditorController m_projectEditorController;
        /// <summary>
        /// Editor model of the current session. Its Project is the object SaveEventHandler copies
        /// settings into and writes to the library.
        /// </summary>
        private ProjectEditorModel m_projectEditorModel;

        /// <summary>
        /// These factories are protected and not readonly so the test fixture and the controller
        /// mock can replace them after construction. Each one is passed into every
        /// ProjectEditorModel built by ShowDialogProjectEditor, and the color factory is also given
        /// to that model's ProjectEditorHelper.
        /// </summary>
        protected ColorBarDataSourceFactory m_colorBarDataSourceFactory;
        protected PressDataSourceFactory m_pressDataSourceFactory;
        protected ColorDataSourceFactory m_colorDataSourceFactory;
        protected NotesDataSourceFactory m_notesDataSourceFactory;
        protected ProfilingModelFactory m_profilingModelFactory;

        /// <summary>
        /// Passes the shared library plumbing (user control, model, shower, help, INI file,
        /// instrument options) to the base class and keeps the two extra settings objects. Then it
        /// creates one real instance of each factory. Nothing is read from them here; they are
        /// first used when an editor dialog is opened.
        /// </summary>
        public ProjectLibraryController(ILibraryUserControl userControl, LibraryModel model, Shower shower, 
                                        HelpEvent helpEvent, IConfigurationSettings configurationSettings, 
            ATS2IniFile ats2INIFile, InstrumentOptions instrumentOptions, PressToolOptionsFromIniFile pressToolOptionsFromINIFile) : 
            base(userControl, model, shower, helpEvent, ats2INIFile, instrumentOptions)
		{
            _configurationSettings = configurationSettings;
            this._pressToolOptionsFromINIFile = pressToolOptionsFromINIFile;
            // The factories are created eagerly, so SetUp can assert that they are non-null before
            // swapping them for mocks.
            this.m_colorBarDataSourceFactory = new ColorBarDataSourceFactory();
            this.m_pressDataSourceFactory = new PressDataSourceFactory();
            this.m_colorDataSourceFactory = new ColorDataSourceFactory();
            this.m_notesDataSourceFactory = new NotesDataSourceFactory();
            this.m_profilingModelFactory = new ProfilingModelFactory();
		}


        /// <summary>
        /// Runs one modal editing session for the given project. bCreateNewProjectTemplate goes
        /// straight to the ProjectEditorController: Create passes true, while Edit and Duplicate
        /// pass false. The model, form and controller are kept in fields because SaveEventHandler
        /// and CancelEventHandler must reach them while PopupDialogAndBlock is still waiting for
        /// the form to close.
        /// </summary>
        private void ShowDialogProjectEditor(Project project, bool bCreateNewProjectTemplate)
        {

            // Each session gets a new editor model, with its own ProjectEditorHelper built from
            // the current color factory and application type. A mock color factory installed
            // before this call therefore reaches both the model and the helper.
            m_projectEditorModel =
                   new ProjectEditorModel(project,
                                          this.m_colorBarDataSourceFactory,
                                          this.m_pressDataSourceFactory,
                                          this.m_colorDataSourceFactory,
                                          this.m_notesDataSourceFactory, 
                                          this.m_profilingModelFactory,
                                          new ProjectEditorHelper(m_colorDataSourceFactory, ApplicationOptions.ApplicationType), 
                                          _ats2INIFile);
            m_frmProjectEditor = new FrmProjectEditor();

            // The help handler points at a fixed page under the configured help folder. It is
            // built per dialog, so the same delegate instance can be detached again after the
            // dialog returns.
            HelpEvent helpEvent = ATSIICore.Help.HelpHelper.CreateHelpEventWithOutApplicationName(
                this.GetType(), m_frmProjectEditor, ApplicationOptions.Instance.HelpFileLocation + @"JobTypeEditor\JTE_Editor.htm");
            m_frmProjectEditor.eOnHelpEvent += helpEvent.DisplayHelpDialog;

            // The controller receives the form's user control and the model built above. View,
            // model and controller of the session therefore work on the same Project instance that
            // SaveEventHandler later writes.
            m_projectEditorController = new ProjectEditorController(m_frmProjectEditor.ProjectEditorUserControl, m_projectEditorModel,
                                                                    bCreateNewProjectTemplate, m_shower,
                                                                    new ProjectWideToleranceBuilder(),
                                                                    new InkWellsInterfaceCreator(m_projectEditorModel), _ats2INIFile);
            // Save and Cancel are handled in this class because only it holds the library model
            // that persists the project. Profiling clicks go straight to the editor controller's
            // handler.
            FrmProjectEditor.CancelButtonClickedEventHandler cancelHandler = new FrmProjectEditor.CancelButtonClickedEventHandler(CancelEventHandler);
            m_frmProjectEditor.eCancelButtonClickedEventHander += cancelHandler;
            FrmProjectEditor.SaveButtonClickedEventHandler saveHandler = new FrmProjectEditor.SaveButtonClickedEventHandler(SaveEventHandler);
            m_frmProjectEditor.eSaveButtonClickedEventHandler += saveHandler;
            FrmProjectEditor.ProfilingButtonClickedEventHandler profilingHandler =
                new FrmProjectEditor.ProfilingButtonClickedEventHandler(m_projectEditorController.ProfilingButtonClickedEvenHandler);
            m_frmProjectEditor.eProfilingButtonClicked += profilingHandler;
            // Blocks until the form closes, which normally happens when the Save or Cancel handler
            // disposes it. The test shower returns at once, so tests go straight on to the cleanup
            // and refresh below.
            m_shower.PopupDialogAndBlock(m_frmProjectEditor);
            // The Save, Cancel and help subscriptions are attached before the blocking call and
            // removed right after it returns, so each pair brackets exactly one
            // PopupDialogAndBlock.
            m_frmProjectEditor.eCancelButtonClickedEventHander -= cancelHandler;
            m_frmProjectEditor.eSaveButtonClickedEventHandler -= saveHandler;
            m_frmProjectEditor.eOnHelpEvent -= helpEvent.DisplayHelpDialog;
            // The list is reloaded after every session, saved or cancelled, so a newly written or
            // renamed project appears and the button states match the new selection.
            ReloadSelectionList();
            RefreshWidgetsEnabled();

        }


        /// <summary>
        /// Closes the editor without writing anything. Edits made to the session's Project are not
        /// persisted.
        /// </summary>
        private void CancelEventHandler()
        {
            m_frmProjectEditor.Dispose();
        }




        /// <summary>
        /// The order of steps matters. ValidateData runs first, so a validation exception stops the
        /// method before anything is copied into the project or written. Next, the color bar
        /// locations and the profiling target, environment and options are pushed into the project,
        /// and the project is written through the library model. The form is disposed only after a
        /// successful write, which ends the blocking PopupDialogAndBlock call in
        /// ShowDialogProjectEditor.
        /// </summary>
        private void SaveEventHandler()
        {
            try
            {
                m_projectEditorController.ValidateData();
                m_projectEditorController.SetLastColorBarTopAndBottomLocations();
                m_projectEditorController.SetProfilingTarget(m_projectEditorModel.Project);
                m_projectEditorController.SetProfilingEnvironment(m_projectEditorModel.Project);
                m_projectEditorController.SetProfilingOptions(m_projectEditorModel.Project);
                ((ProjectLibraryModel)m_model).WriteProject(m_projectEditorModel.Project);
                // Reached only when every step above succeeded; any exception skips straight to
                // the catch.
                m_frmProjectEditor.Dispose();
            }
            catch (Exception ex)
            {
                // On failure the form stays open so the user can correct the data and try again.
                // The failure test expects no write and no Dispose call.
                m_shower.PopupErrorMessageBox(ex);
                // Resets SaveButtonSelected to false so the form is left in its not-saved state
                // after the error. The failure test checks this flag on the form mock.
                m_frmProjectEditor.SaveButtonSelected = false;
            }
        }



        /// <summary>
        /// Asks for a name, then opens the editor on a brand-new project. The return value is
        /// String.Empty whether or not a project was created. Nothing reaches the library here; the
        /// project is written only if the user saves in the editor.
        /// </summary>
        protected override string CreateEventHandler()
        {
            FrmChangeName form = new FrmChangeName();
			// Title text is looked up in the resource bundle by its English key and then formatted
			// with the library type.
			form.TitleText = String.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Create: {0}"), m_model.GetLibraryType()); 

            // When the name form loads, FrmChangeNameLoad clicks its edit box.
            form.Load += new EventHandler(FrmChangeNameLoad);

            NameUserControl nameUserControl = form.NameUserControl;

            // GetGoodItemNameInformation fills the name control; the test mock overrides it. A
            // project is built only when it returns true. Otherwise the handler ends without
            // opening the editor or refreshing the list.
            if (GetGoodItemNameInformation(nameUserControl)) 
            {
                // A new project takes its density status and illuminant/observer from the model's
                // system settings rather than keeping whatever Project defaults to. With the test
                // model mock this gives DINT and OBS10, which TestCreateHandler asserts.
                Project project = new Project(new PressToolGraphOptions(_pressToolOptionsFromINIFile));
                ProjectLibraryModel model = (ProjectLibraryModel)m_model;
                project.EDensityStatus = model.GetSystemDensityStatus();
                project.EIllObs = model.GetSystemIlluminantObserver();
                project.StrName = nameUserControl.ItemName;

                ShowDialogProjectEditor(project, true);
                 
             }

            return String.Empty;
        }


        /// <summary>
        /// Opens the editor on the selected project and does nothing when the list has no
        /// selection. If loading or the editor session throws, the error is shown and the list and
        /// buttons are refreshed, which the bad-item test expects. In that case
        /// ShowDialogProjectEditor's own refresh may not have run.
        /// </summary>
        protected override void EditEventHandler()
        {
            if (m_model.IsItemSelectionListSelected) 
            {
                try 
                {
                    Project project= ((ProjectLibraryModel)m_model).GetSelectedProject();

                    this.ShowDialogProjectEditor(project, false);

                }
                catch (System.Exception ex) 
                {
                    m_shower.PopupErrorMessageBox(ex);
                    ReloadSelectionList();
                    RefreshWidgetsEnabled();
                }
            }
        }


        /// <summary>
        /// Duplicates by loading the selected project, renaming that loaded object in memory and
        /// opening the editor on it. It passes bCreateNewProjectTemplate false, the same flag Edit
        /// uses. The project is written only if the user saves in the editor.
        /// </summary>
        protected override void DuplicateEventHandler()
        {
            if (m_model.IsItemSelectionListSelected)
            {
                FrmChangeName form = new FrmChangeName();
                // Prefills the name box with the selected item's current name. GetItemNames is
                // indexed by ItemListIndex, so index 1 over Project1, Project2 and Project3 gives
                // Project2.
                form.NameUserControl.ItemName = m_model.GetItemNames()[m_model.ItemListIndex] as string;
                form.TitleText = String.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Duplicate {0}"), m_model.GetLibraryType()); 

                form.Load += new EventHandler(FrmChangeNameLoad);

                NameUserControl nameUserControl = form.NameUserControl;

                // A false result, as in the cancel-name test, ends the handler before the project
                // is loaded, so GetSelectedProject is never called.
                if (GetGoodItemNameInformation(nameUserControl)) 
                {
                    try 
                    {
                        Project project =((ProjectLibraryModel)m_model).GetSelectedProject();
                        // The new name is set after loading, so the loaded Project object carries
                        // it into the editor and into any later WriteProject.
                        project.StrName = nameUserControl.ItemName;

                        this.ShowDialogProjectEditor(project, false);
                    }
                    catch (System.Exception ex) 
                    {
                        m_shower.PopupErrorMessageBox(ex);
                        ReloadSelectionList();
                        RefreshWidgetsEnabled();
                 }
                }
            }
        }


        /// <summary>
        /// Static because it needs only the sender, which must be the FrmChangeName it was attached
        /// to. It forwards the form's Load event to FireEditBoxClick.
        /// </summary>
        private static void FrmChangeNameLoad(object sender, EventArgs e)
        {
            ((FrmChangeName)sender).FireEditBoxClick();
        }

        /// <summary>
        /// Deletes the selected item after a Yes/No confirmation that names the library type and
        /// the item. A No answer or an empty selection leaves everything untouched and skips the
        /// refresh. After a Yes, the list and buttons are refreshed even if removal threw, because
        /// that error is caught and shown first.
        /// </summary>
        protected override void DeleteEventHandler()
        {
            if (m_model.IsItemSelectionListSelected) 
            {
                System.String strQuestion = String.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("{0} [{1}] will be permanently deleted. Are you sure?"),  
                    m_model.GetLibraryType(), m_model.GetItemNames()[m_model.ItemListIndex]);

                System.String strTitle = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Delete Confirmation");

                if (m_shower.PopupYesNoMessageBox(strQuestion, strTitle)) 
                {

                    try
                    {
                        m_model.RemoveSelectedItem();
                    }
                    catch (System.Exception ex)
                    {
                        m_shower.PopupErrorMessageBox(ex);
                    }

                    ReloadSelectionList();
                    RefreshWidgetsEnabled();
                }
            }
        }


        /// <summary>
        /// No report is produced. With a selection, the handler only shows a message that names the
        /// selected template; without a selection it does nothing.
        /// </summary>
        protected override void ReportEventHandler()
        {
            if (m_model.IsItemSelectionListSelected)
            {
                System.String strOKMessage = String.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("A report for Project Template [{0}] is coming soon"), 
                    m_model.GetItemNames()[m_model.ItemListIndex]);

                m_shower.PopupMessageBox(strOKMessage);
             }
        }


        /// <summary>
        /// Exports the selected project to a file the user picks. The project is fetched before the
        /// selection check, so GetSelectedProject runs even when nothing is selected, but the
        /// dialog and the write happen only when a selection exists. A null path from the dialog
        /// counts as cancelled: nothing is written and the list is not refreshed, as the null-file
        /// test expects.
        /// </summary>
        protected override void ExportEventHandler()
        {

            ProjectLibraryModel model = (ProjectLibraryModel)m_model;
            Project project = model.GetSelectedProject();

            if (model.IsItemSelectionListSelected)
            {

                // The dialog gets the export filter (GetFileFilterString(false)) and the project's
                // name as the default file name; for example, the export test expects My Project.
                String fName = m_shower.PopupExportFileDialogWithDefaultFileName(model.GetFileFilterString(false), project.StrName);

                if (fName != null)
                {

                    try
                    {
						// The file overload of WriteProject also receives this controller's
						// configuration, press tool options and INI file.
						model.WriteProject(project, fName, this._configurationSettings, this._pressToolOptionsFromINIFile, this._ats2INIFile);
                    }
                    catch (Exception ex)
                    {
                        m_shower.PopupErrorMessageBox(ex);
                    }

                    // The refresh runs after both a successful export and a caught error.
                    ReloadSelectionList();
                    RefreshWidgetsEnabled();
                }
            }
        }

        /// <summary>
        /// Imports every project found in a chosen file. A null path means the dialog was
        /// cancelled, and nothing happens. Errors from reading the file go to the outer catch,
        /// which shows them and returns without refreshing. Errors after the file was read go to
        /// the inner catch, which builds a more detailed message and then lets the refresh run.
        /// </summary>
        protected override void ImportEventHandler()
        {
            String fname = m_shower.PopupImportFileDialog(m_model.GetFileFilterString(true), m_model.GetLibraryType());

            if (fname != null)
            {
                try
                {

                    ProjectLibraryModel model = (ProjectLibraryModel)m_model;
                    // The file is read once; the returned array drives the loop over projects
                    // below.
                    Project[] projects = model.GetProjects(fname, _configurationSettings, _pressToolOptionsFromINIFile, _ats2INIFile);

                    // Declared outside the inner try so its catch can tell whether the failure
                    // happened while a specific project was being handled (non-null) or before the
                    // loop reached one (null).
                    Project project = null;
                    try
                    {
                        // A null or empty result is turned into an exception so it reaches the
                        // inner catch and shows the standard could-not-import message.
                        // TestImportEventHandler5 relies on this. It gets an empty array and
                        // expects an error box and two ReloadItemNames calls instead of the three
                        // of a successful import, because the call below is skipped.
                        if (projects == null || (projects.Length == 0))
                        {
                            throw new ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No Project Templates found in file."));
                        }
                        else
                        {

                            // Names are reloaded before the loop so the clash check below compares
                            // against the library as it is now.
                            m_model.ReloadItemNames();

                            // Projects are handled one at a time, in array order. If one throws,
                            // the loop stops there, and projects already written stay in the
                            // library.
                            foreach (Project importProject in projects)
                            {
                                project = importProject;

                                // A name that IsInvalidItemName rejects is treated as a clash with
                                // an existing library item, and the user decides how to resolve
                                // it.
                                if (m_model.IsInvalidItemName(project.StrName))
                                {
                                    String strQuestion = String.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("{0} already exists in library named [{1}].  Overwrite it?"),
                                        m_model.GetLibraryType(), project.StrName);

                                    String strTitle = String.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Overwrite {0}"),
                                        m_model.GetLibraryType());

                                    // Yes overwrites under the same name, No asks for a different
                                    // name, and Cancel skips only this project. The loop still
                                    // goes on to the next one.
                                    DialogResult result = m_shower.PopupYesNoCancelMessageBox(strQuestion, strTitle);

                                    if (result == DialogResult.No)
                                    {
                                        FrmChangeName form = new FrmChangeName();
                                        form.TitleText = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Import") +
                                                         " " + m_model.GetLibraryType();

                                        NameUserControl nameUserControl = form.NameUserControl;

                                        // If the replacement name is rejected or the name dialog
                                        // is cancelled, this project is not written.
                                        if (GetGoodItemNameInformation(nameUserControl))
                                        {
                                            project.StrName = nameUserControl.ItemName;
                                            // The project is written under the new name; the
                                            // clashing library entry is left as it was.
                                            model.WriteProject(project);
                                        }

                                    }
                                    else if (result == DialogResult.Yes)
                                    {
                                        // Yes keeps the clashing name, and the import test with
                                        // this answer expects the project written with its name
                                        // unchanged.
                                        model.WriteProject(project);
                                    }


                                }
                                else
                                {
                                    // With no clash the project is written under its own name
                                    // without any prompt, as the one-project and three-project
                                    // tests expect.
                                    model.WriteProject(project);
                                }

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The base message names the file; the details that follow depend on the
                        // exception type.
                        String strOKMessage = String.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Could not import [{0}]"), fname);

                        // A SqlException is reported as missing dependencies, and the details list
                        // the press, color bars, inks and papers the template needs. Any other
                        // exception shows its own message and stack trace instead.
                        if (ex is SqlException)
                        {
                            StringBuilder sb = new StringBuilder();

                            // When no project was assigned yet (the failure came before the loop
                            // reached one), the details stay empty and only the base message is
                            // shown.
                            if (project != null)
                            {
                                strOKMessage += "\r\n\r\n";
                                strOKMessage += ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("The Project Template you are trying to import is missing one or more of the following pieces:");

                                sb.Append(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("The Project Template you are trying to import depends on the following pieces being installed:"));
                                sb.Append("\r\n\r\n");


                                // The parser reads the dependency names from the project that was
                                // being handled when the exception was raised.
                                ProjectParser projectParser = new ProjectParser(project);

                                sb.Append(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("PressTitle"));
                                sb.Append(": ");
                                sb.Append(projectParser.GetPressName());

                                String[] colorBarNames = projectParser.GetColorBarNames();
                                // Each list opens with one extra line break, so a blank line
                                // separates it from the previous section. For example, color bars
                                // A and B append a blank line, then the localized Color Bar label
                                // with ": A", then a new line with ": B" after the same label. An
                                // empty list appends nothing.
                                for (int i = 0; i < colorBarNames.Length; i++)
                                {
                                    if (i == 0)
                                    {
                                        sb.Append("\r\n");
                                    }

                                    sb.Append("\r\n");
                                    sb.Append(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Color Bar"));
                                    sb.Append(": ");
                                    sb.Append(colorBarNames[i]);
                                }

                                // Inks and papers follow the same pattern. ColorKey values go
                                // through StringBuilder.Append(object), so their ToString text is
                                // what appears.
                                ColorKey[] inkNames = projectParser.GetColorNames();
                                for (int i = 0; i < inkNames.Length; i++)
                                {
                                    if (i == 0)
                                    {
                                        sb.Append("\r\n");
                                    }

                                    sb.Append("\r\n");
                                    sb.Append(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Ink"));
                                    sb.Append(": ");
                                    sb.Append(inkNames[i]);
                                }

                                ColorKey[] paperNames = projectParser.GetPaperNames();
                                for (int i = 0; i < paperNames.Length; i++)
                                {
                                    if (i == 0)
                                    {
                                        sb.Append("\r\n");
                                    }

                                    sb.Append("\r\n");
                                    sb.Append(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Paper"));
                                    sb.Append(": ");
                                    sb.Append(paperNames[i]);
                                }
                            }

                            // The summary and the dependency list go as separate text and detail
                            // arguments to the error box.
                            m_shower.PopupErrorMessageBox(strOKMessage, sb.ToString());
                        }
                        else
                        {
                            // Any other exception adds its message on a new line and passes its
                            // stack trace as the detail text.
                            m_shower.PopupErrorMessageBox(strOKMessage + "\r\n" + ex.Message, ex.StackTrace);
                        }
                    }

                    // Runs after the inner try whether it finished or was caught, so projects
                    // written before a failure show up in the list.
                    ReloadSelectionList();
                    RefreshWidgetsEnabled();
                }
                catch (System.Exception ex)
                {
                    // Reached when the model cast or GetProjects throws, or when the inner catch
                    // itself throws. It shows the message and stack trace and returns without
                    // refreshing.
                    String strOKMessage = String.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Could not import [{0}]"), fname);
                    m_shower.PopupErrorMessageBox(strOKMessage + "\r\n" + ex.Message, ex.StackTrace);
                }
            }
        }


        /// <summary>
        /// NUnit fixture nested inside the controller, so it can reach the controller's private and
        /// protected members directly. NUnit runs SetUp before each test, so every test starts from
        /// a fresh controller wired to recording mocks.
        /// </summary>
        [NUnit.Framework.TestFixture]
        public class ProjectLibraryControllerTest
        {
            /// <summary>
            /// Public so tests can set up mock answers and read back recorded calls.
            /// </summary>
            public ProjectLibraryModelMock m_model;
            public ProjectLibraryController m_controller;
            public LibraryUserControlMock m_libraryUserControl;
            public ProjectLibraryShowerMock m_showerMock;
            public HelpEventMock m_helpEventMock;

            /// <summary>
            /// A real ConfigurationSettings instance, passed to the controller under test.
            /// </summary>
            private IConfigurationSettings configurationSettingsMock;

            private ATS2IniFile m_ats2IniFile;
            private InstrumentOptions m_instrumentOptions;
            private PressToolOptionsFromIniFile m_pressToolOptions;
			
            /// <summary>
            /// Builds the INI-backed option objects from a testing INI factory, then the controller
            /// with the mocks. The real factories created by the constructor are first asserted
            /// non-null and then replaced, so any editor dialog opened in a test reads from mocks.
            /// The profiling factory is left as the constructor created it.
            /// </summary>
            [NUnit.Framework.SetUp]
            public void SetUp()
            {
                var iniFileFactory = new TestingINIFileFactory();

                m_ats2IniFile = new ATS2IniFile(iniFileFactory);
                m_instrumentOptions = new InstrumentOptions(iniFileFactory);
                m_pressToolOptions = new PressToolOptionsFromIniFile(iniFileFactory);

                this.m_libraryUserControl = new LibraryUserControlMock();
                this.m_model = new ProjectLibraryModelMock(m_pressToolOptions, m_ats2IniFile);
                this.m_showerMock = new ProjectLibraryShowerMock();
                this.m_helpEventMock = new HelpEventMock();
                configurationSettingsMock = new ConfigurationSettings();

                m_controller = new ProjectLibraryController(this.m_libraryUserControl, this.m_model, this.m_showerMock, this.m_helpEventMock, configurationSettingsMock, m_ats2IniFile, m_instrumentOptions, m_pressToolOptions);

                NUnit.Framework.Assert.IsNotNull(m_controller.m_colorBarDataSourceFactory);
                NUnit.Framework.Assert.IsNotNull(m_controller.m_pressDataSourceFactory);
                NUnit.Framework.Assert.IsNotNull(m_controller.m_colorDataSourceFactory);
                NUnit.Framework.Assert.IsNotNull(m_controller.m_notesDataSourceFactory);

                // Swapping the factories after construction works because they are only read when
                // ShowDialogProjectEditor builds an editor model.
                m_controller.m_colorBarDataSourceFactory = new ColorBarDataSourceFactoryMock();
                m_controller.m_colorDataSourceFactory = new ColorDataSourceFactoryMock();
                m_controller.m_pressDataSourceFactory = new PressDataSourceFactoryMock();
                m_controller.m_notesDataSourceFactory = new NotesDataSourceFactoryMock();
            }

			/// <summary>
			/// Ignores the illuminant, density status and application type and returns a new
			/// ColorDataSourceMock on each call.
			/// </summary>
			public class ColorDataSourceFactoryMock : ColorDataSourceFactory
			{
				public override ColorDataSource CreateTemplateColorDataSource(EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType)
				{
					return new ColorDataSourceMock();
				}

			}

            /// <summary>
            /// Notes source with four fixed job note tags and no sheet notes. Lookups by text find
            /// nothing, StoreNote reports 0 and RemoveNote does nothing.
            /// </summary>
            public class NotesDataSourceMock : NotesDataSource
            {
                private readonly ArrayList m_list;

                public NotesDataSourceMock()
                {
                    // The list is filled once in the constructor, so every GetJobNotes call
                    // returns the same ArrayList instance with the same four entries.
                    m_list = new ArrayList();
                    m_list.Add("tag 1");
                    m_list.Add("tag 2");
                    m_list.Add("tag 3");
                    m_list.Add("tag 4");
                }

                public override Note GetJobNoteByNoteText(string strNoteText)
                {
                    return null;
                }

                public override Note GetSheetNoteByNoteText(string strNoteText)
                {
                    return null;
                }

                public override ArrayList GetJobNotes()
                {
                    return m_list;  
                }

                /// <summary>
                /// Sheet notes come back as null, not as an empty list.
                /// </summary>
                public override ArrayList GetSheetNotes()
                {
                    return null;
                }

                public override void RemoveNote(Note note)
                {
                }

                public override int StoreNote(Note note)
                {
                    return 0;
                }
            }

            /// <summary>
            /// Returns a new notes mock from each CreateTemplateNotesDataSource call.
            /// </summary>
            public class NotesDataSourceFactoryMock : NotesDataSourceFactory
            {
                public override NotesDataSource CreateTemplateNotesDataSource()
                {
                    return new NotesDataSourceMock();
                }
            }

            /// <summary>
            /// Color source whose add and rename members return -1 and change nothing. Its delete
            /// checks return false, its loads and list methods return null, and HasTargetColor
            /// returns true for any name.
            /// </summary>
            public class ColorDataSourceMock : ATSIICore.ColorLibrary.ColorDataSource
            {

                public override int AddColor(String strGroupName, ATSIICore.Inks.Ink ink)
                {
                    return -1;
                }

                public override int RenameTargetColor(String strColorGroupName, String strColorName, String strNewColorName)
                {
                    return -1;
                }

                public override int RenameColorGroup(String strCurrentName, String strNewName)
                {
                    return -1;
                }

                public override int AddColorGroup(String strColorGroupName)
                {
                    return -1;
                }

                public override void DeleteColor(String strColorGroupName, String strColorName)
                {
                }

                public override bool CanDeleteColorGroup(String strColorGroupName)
                {
                    return false;
                }

                public override bool CanDeleteColor(String strColorGroupName, String strColorName)
                {
                    return false;
                }

                public override ATSIICore.Targets.TargetColor LoadTargetColor(String strColorName, String strColorGroupName)
                {
                    return null;
                }

                public override void DeleteColorGroup(String strColorGroupName)
                {
                }

                public override System.Collections.ArrayList ListColorGroupNames()
                {
                    return null;
                }

                public override System.Collections.ArrayList ListTargetColorNames(String strColorGroupName, ColorBar.EPatchType patchType)
                {
                    return null;
                }

                public override System.Collections.ArrayList ListInkNames(String strColorGroupName)
                {
                    return null;
                }

                public override ATSIICore.Inks.Ink LoadInk(String strColorGroupName, String strColorName)
                {
                    return null;
                }

                public override ATSIICore.Inks.InkDefinition LoadInkDefinition(String name)
                {
                    return null;
                }


                public override int StoreInkDefinition(ATSIICore.Inks.InkDefinition inkDefn)
                {
                    return -1;
                }

                /// <summary>
                /// Returning true means any target color name passes checks made through this
                /// method.
                /// </summary>
                public override bool HasTargetColor(String strColorName, String strColorGroupName)
                {
                    return true;
                }
            }

            /// <summary>
            /// Returns a new color bar mock from each create call.
            /// </summary>
            public class ColorBarDataSourceFactoryMock : ColorBarDataSourceFactory
            {
                public override ColorBarDataSource CreateTemplateColorBarDataSource()
                {
                    return new ColorBarDataSourceMock();
                }
            }

            /// <summary>
            /// Color bar source with no color bars. Its name list is empty rather than null, both
            /// Load overloads return null, store and rename report 0, and
            /// CanRemoveColorBarDefinition returns false.
            /// </summary>
            public class ColorBarDataSourceMock : ColorBarDataSource
            {
                public override int RenameColorBarDefinition(String strCurrentColorBarName, String strNewColorBarName)
                {
                    return 0;
                }

                public override bool CanRemoveColorBarDefinition(String strName)
                {
                    return false;
                }

                public override ArrayList ListColorBarNames()
                {
                    return new ArrayList();
                }

                public override ColorBarDefinition LoadColorBarDefinition(String name)
                {
                    return null;
                }

                public override void RemoveColorBarDefinition(String name)
                {
                }

                public override int StoreColorBarDefinition(ColorBarDefinition cbd)
                {
                    return 0;
                }

                public override ColorBarDefinition LoadColorBarDefinition(String name, ATSIICore.EColorBarTier tier, bool bIsFront)
                {
                    return null;
                }
            }

            /// <summary>
            /// Returns a new press mock from each create call.
            /// </summary>
            public class PressDataSourceFactoryMock : PressLibrary.Data.PressDataSourceFactory
            {
                public override PressLibrary.Data.PressDataSource CreateTemplatePressDataSource()
                {
                    return new PressDataSourceMock();
                }
            }


            /// <summary>
            /// Press source with no presses. Its name list is empty rather than null, loads return
            /// null, store and rename report 0, and CanRemovePress returns false.
            /// </summary>
            public class PressDataSourceMock : PressLibrary.Data.PressDataSource
            {
                public override bool CanRemovePress(String name)
                {
                    return false;
                }

                public override PressInterface.Press LoadPress(String name)
                {
                    return null;
                }

                public override ArrayList ListPressNames()
                {
                    return new ArrayList();
                }

                public override void RemovePress(String name)
                {
                }

                public override int StorePress(PressInterface.Press press)
                {
                    return 0;
                }

                public override int RenamePress(String strCurrentName, String strNewName)
                {
                    return 0;
                }
            }
			
			/// <summary>
			/// Profiling model whose item properties return null and ignore writes, and whose sync
			/// methods do nothing. Its save and add members either return 0, do nothing, or throw
			/// NotImplementedException. A test path that reaches a throwing member fails with that
			/// exception.
			/// </summary>
			public class ProfilingModelMock : IProfilingModel
			{
			    public ProfilingEnvironmentItem ProfilingEnvironment
			    {
			        get { return null; }
			        set { }
			    }

			    public ProfilingOptionsItem ProfilingOptions
			    {
			        get { return null; }
			        set { }
			    }

			    public ProfilingTargetItem ProfilingTarget
			    {
			        get { return null; }
			        set { }
			    }

			    public void SyncJobWithTargetID(Project project)
			    {
			    }

			    public void SyncJobWithOptions(Project project)
			    {
			    }

			    public void SyncJobWithEnvironment(Project project)
			    {
			    }

			    public ProfilingTargetItem[] GetProfilingTargetsArray()
			    {
                    return null;
			    }

			    /// <summary>
			    /// The overload taking a project ID throws, while the parameterless overload below
			    /// does nothing.
			    /// </summary>
			    public void SaveProfilingItemToDatabase( int iProjectID )
			    {
                    throw new NotImplementedException();
			    }

			    public int GetProfilingTargetID()
			    {
                    throw new NotImplementedException();
			    }

			    public void SaveProfilingItemToDatabase()
			    {
			     }

			    /// <summary>
			    /// Both transaction-taking add members return 0; the overloads that take only a job
			    /// ID throw.
			    /// </summary>
			    public int AddProfilingOptionsItemToDatabase(SqlTransaction transaction, int iProjectID, ProfilingOptionsItem item)
			    {
			        return 0;
			    }

			    public int AddProfilingEnvironmentItemToDatabase(int nJobId)
			    {
			        throw new NotImplementedException();
			    }

			    public int AddProfilingOptionsItemToDatabase(int iJobId)
			    {
			        throw new NotImplementedException();
			    }

			    public int AddProfilingEnvironmentItemToDatabase(SqlTransaction transaction, int iProjectID, ProfilingEnvironmentItem item)
			    {
			        return 0;
			    }

			    /// <summary>
			    /// Both the getter and the setter throw, so any read or write of HasSavedData fails
			    /// the test.
			    /// </summary>
			    public bool HasSavedData
			    {
			        get { throw new NotImplementedException(); }
			        set { throw new NotImplementedException(); }
			    }
			}

			/// <summary>
			/// Ignores the project argument and returns a new ProfilingModelMock on each call.
			/// </summary>
			public class ProfilingModelFactoryMock : ProfilingModelFactory
			{
                    public override IProfilingModel CreateProfilingModel(Project jt)
                    {
                    return new ProfilingModelMock();    
                    }

			}

            /// <summary>
            /// Controller subclass for tests that must control the name prompt. It installs mock
            /// versions of all five factories, including profiling, and replaces
            /// GetGoodItemNameInformation with canned behaviour.
            /// </summary>
            public class ProjectLibraryControllerMock : ProjectLibraryController
            {
                public bool m_bGetGoodItemNameInformationCalled = false;
                public bool m_bGetGoodItemNameInformation = false;
                public System.String m_strGetGoodItemNameInformation = "";

                /// <summary>
                /// Passes null as the configuration settings, so any path that hands
                /// _configurationSettings to the model receives null when this mock is used.
                /// </summary>
                public ProjectLibraryControllerMock(LibraryUI.ILibraryUserControl userControl, LibraryModel model, Shower shower, HelpEvent helpEvent, ATSIICore.ATS2IniFile ats2INIFile, InstrumentOptions instrumentOptions, PressToolOptionsFromIniFile pressToolOptionsFromINIFile) :
					base(userControl, model, shower, helpEvent, null, ats2INIFile, instrumentOptions, pressToolOptionsFromINIFile)
                {
                    this.m_colorBarDataSourceFactory = new ColorBarDataSourceFactoryMock();
                    this.m_colorDataSourceFactory = new ColorDataSourceFactoryMock();
                    this.m_pressDataSourceFactory = new PressDataSourceFactoryMock();
                    this.m_notesDataSourceFactory = new NotesDataSourceFactoryMock();
                    this.m_profilingModelFactory = new ProfilingModelFactoryMock();
                }

                   
                /// <summary>
                /// Writes the canned name into the control, records that it was asked and returns
                /// the canned answer. With m_bGetGoodItemNameInformation false, Create and
                /// Duplicate stop before opening the editor.
                /// </summary>
                protected override bool GetGoodItemNameInformation(LibraryUI.INameUserControl nameControl)
                {
                    nameControl.ItemName = this.m_strGetGoodItemNameInformation;
                    m_bGetGoodItemNameInformationCalled = true;
                    return m_bGetGoodItemNameInformation;
                }
            }

            /// <summary>
            /// Editor model mock whose Project is whatever the test puts in m_project; its color
            /// bar location setters do nothing.
            /// </summary>
            public class ProjectEditorModelMock : ProjectEditorModel
            {
                 public Project m_project;
                 public override Project Project
                 {
                     get
                     {
                         return m_project;
                     }
                 }

                public override void SetLastColorBarBottomLocation(String strColorbarBottomLocation)
                {
                }

                public override void SetLastColorBarTopLocation(String strColorbarTopLocation)
                {
                }
            }

            /// <summary>
            /// Form mock built through the base(false) constructor. Its Dispose(bool) only sets
            /// m_bDispose and does not call the base cleanup, so tests can check whether Save or
            /// Cancel asked for disposal.
            /// </summary>
            public class FrmProjectEditorMock : FrmProjectEditor
            {
                public bool m_bDispose = false;

                public FrmProjectEditorMock() : base(false)
                {
                }

                protected override void Dispose(bool disposing)
                {
                    m_bDispose = true;
                }

                public bool m_bSaveButtonSelected = false;
                /// <summary>
                /// Backed by a plain field, so the failure test can see that SaveEventHandler reset
                /// it to false.
                /// </summary>
                public override bool SaveButtonSelected
                {
                    get
                    {
                        return m_bSaveButtonSelected;
                    }

                    set
                    {
                        m_bSaveButtonSelected = value;
                    }
                }
            }

            /// <summary>
            /// Editor controller mock. ValidateData records the call and throws m_exValidateData
            /// when one is set, and SetLastColorBarTopAndBottomLocations does nothing.
            /// </summary>
            public class ProjectEditorControllerMock : ProjectEditorController
            {
                public bool m_bValidateDataCalled = false;
                public ApplicationException m_exValidateData = null;
                public override void ValidateData()
                {
                    m_bValidateDataCalled = true;
                    if (m_exValidateData != null)
                    {
                        throw m_exValidateData;
                    }
                }

                public override void SetLastColorBarTopAndBottomLocations()
                {
                }
            }

            /// <summary>
            /// Project source with three fixed names, Project1 to Project3. Its other overrides
            /// return null or 0 or do nothing.
            /// </summary>
            public class ProjectDataSourceMock : JobData.ProjectDataSource
            {
                public ArrayList m_nameList;

				/// <summary>
				/// Passes its settings to the base constructor before filling the fixed name list.
				/// </summary>
				public ProjectDataSourceMock(IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile)
					: base(configurationSettings, pressToolIniFile, ats2INIFile)
				{
					m_nameList = new ArrayList();
					m_nameList.Add("Project1");
					m_nameList.Add("Project2");
					m_nameList.Add("Project3");
				}

				public override ATSIICore.Jobs.Job CreateJobFromProject(System.String name, String strNewProjectName, ATSIICore.JobLoading.PressLoader pressLoader, bool bUseDensityOnlyWhenOKSheetNotSet, bool bIsDensityOnlyApp, bool bApplyColorbarShift, ATSIICore.EApplicationType applicationType, ATSIICore.Measurement.Capricorn.IInstrumentOpticsType opticsType)
					{
						return null;
					}

				public override ATSIICore.Jobs.Job CreateJobFromProject(Project project, String strNewProjectName, ATSIICore.JobLoading.PressLoader pressLoader, bool bUseDensityOnlyWhenOKSheetNotSet, bool bIsDensityOnlyApp, bool bApplyColorbarShift, ATSIICore.EApplicationType applicationType, ATSIICore.Measurement.Capricorn.IInstrumentOpticsType opticsType)
					{
						return null;
					}

				public override void RemoveProject(System.String name)
				{
				}

				public override Project LoadProject(System.String name)
				{
					return null;
				}

				/// <summary>
				/// Returns the same list on every call. The model mock's GetItemNames forwards
				/// here, which is how the selection list ends up with these three names.
				/// </summary>
				public override ArrayList ListProjectNames()
				{
					return m_nameList;
				}

				public override void StoreProject(Project jt)
				{
				}

				public override int RenameProject(string str, string str2)
				{
					return 0;
				}

                protected override IProfilingOptionsDataSource GetProfilingOptionsDataSource()
				{
					return null;
				}

                protected override IProfilingEnvironmentDataSource GetProfilingEnvironmentDataSource()
				{
					return null;
				}

                protected override IProfilingTargetDataSource GetProfilingTargetDataSource()
				{
					return null;
				}
            }


            /// <summary>
            /// Library model mock in which each public field either sets an answer for a member or
            /// records how that member was called.
            /// </summary>
            public class ProjectLibraryModelMock : ProjectLibraryModel
            {
                public ProjectDataSourceMock m_projectDataSource;
                public int m_iReloadItemNamesCalled = 0;
                /// <summary>
                /// Defaults to true, so the handlers treat an item as selected unless a test clears
                /// it.
                /// </summary>
                public bool m_bIsItemSelectionListSelected = true;
                public Project m_projectWriteProject;
                public System.String m_strWriteProjectFName = null;
                /// <summary>
                /// Names added here make IsInvalidItemName report a clash, which triggers the
                /// import overwrite prompt.
                /// </summary>
                public ArrayList m_invalidNames = new ArrayList();
                public int m_iSelectedIndex = 0;
                public bool m_bRemoveSelectedProject = false;
                public System.Exception m_exGetSelectedProject = null;
                public Project m_selectedProject;
                public System.String m_strFName;
                public System.Exception m_getProjectsEx = null;
                public ArrayList m_arrWrittenProjects = new ArrayList();
                public ArrayList m_projects = new ArrayList();

                /// <summary>
                /// Creates its data source with null configuration settings.
                /// </summary>
                public ProjectLibraryModelMock(PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile)
				{
					m_projectDataSource = new ProjectDataSourceMock(null, pressToolIniFile, ats2INIFile);
				}

                /// <summary>
                /// The fixed answers DINT and OBS10 are what a project created through
                /// CreateEventHandler receives.
                /// </summary>
                public override XRite.ColorEnumerations.EDensityStatus GetSystemDensityStatus()
                {
                    return XRite.ColorEnumerations.EDensityStatus.DINT;
                }

                public override XRite.ColorEnumerations.EIllumObs GetSystemIlluminantObserver()
                {
                    return EIllumObs.OBS10;
                }

                public override ArrayList GetItemNames()
                {
                    return m_projectDataSource.ListProjectNames();
                }

                /// <summary>
                /// Counts calls only; the item names come from the data source mock either way.
                /// </summary>
                public override void ReloadItemNames()
                {
                    m_iReloadItemNamesCalled++;
                }

                public override bool IsItemSelectionListSelected
                {
                    get
                    {
                        return m_bIsItemSelectionListSelected;
                    }
                }

                public override bool IsInvalidItemName(String name)
                {
                    return m_invalidNames.Contains(name);
                }

                /// <summary>
                /// The one-argument write records the last project and appends it to
                /// m_arrWrittenProjects, which the import tests count. The file overload below
                /// records the path and project but does not append.
                /// </summary>
                public override void WriteProject(Project project)
                {
                    m_projectWriteProject = project;
                    m_arrWrittenProjects.Add(project);
                }

                public override void WriteProject(Project project, System.String fName, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile)
                {
                    m_strWriteProjectFName = fName;
                    m_projectWriteProject = project;
                }

                public override int ItemListIndex
                {
                    get
                    {
                        return m_iSelectedIndex;
                    }
                    set
                    {
                        m_iSelectedIndex = value;
                    }
                }

                public override void RemoveSelectedItem()
                {
                    m_bRemoveSelectedProject = true;
                }

                /// <summary>
                /// Throws m_exGetSelectedProject when one is set, otherwise returns
                /// m_selectedProject, which is null unless a test assigns it.
                /// </summary>
                public override Project GetSelectedProject()
                {
                    if (m_exGetSelectedProject != null)
                    {
                        throw m_exGetSelectedProject;
                    }
                    return m_selectedProject;
                }

                /// <summary>
                /// Throws the configured exception before recording the file name, so m_strFName
                /// stays null in that case. Otherwise it copies m_projects into an array in
                /// insertion order, giving an empty array when no projects were added.
                /// </summary>
                public override Project[] GetProjects(System.String fName, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile)
                {
                    if (m_getProjectsEx != null)
                    {
                        throw m_getProjectsEx;
                    }

                    m_strFName = fName;
                    Project[] rVal = new Project[m_projects.Count];
                    for (int i = 0; i < rVal.Length; i++)
                    {
                        rVal[i] = (Project)m_projects[i];
                    }
                    return rVal;
                }
            }

            /// <summary>
            /// Shower mock that never shows UI. It returns configured answers and records which
            /// popups were requested and with what arguments.
            /// </summary>
            public class ProjectLibraryShowerMock : ProjectLibraryShower
            {
                public bool m_bYesNoResult = false;
                public bool m_bPopupYesNoMessageBoxCalled = false;
                public System.Exception m_exPopupErrorMessageBox = null;
                public bool m_bPopupErrorMessageBoxCalled = false;
                public System.String m_message = null;
                public bool m_bPopupMessageBoxCalled = false;
                public DialogResult m_bYesNoCancelResult;
                public bool m_bPopupYesNoCancelMessageBoxCalled = false;
                public bool m_bPopupDialogAndBlockCalled = false;
                public System.Windows.Forms.Form m_poppedUpForm;
                public System.String m_changeName;
                public System.String m_exportFName;
                public System.String m_exportFileFilter;
                public System.String m_exportDefaultFileName;
                public System.String m_importFName;
                public System.String m_importFileFilter;
                public System.String m_importLibraryType;

                /// <summary>
                /// Passes null to the base shower.
                /// </summary>
                public ProjectLibraryShowerMock()
					: base(null)
                {
       
                }

                public override bool PopupYesNoMessageBox(System.String message, System.String title)
                {
                    m_bPopupYesNoMessageBoxCalled = true;
                    return m_bYesNoResult;
                }

                /// <summary>
                /// Only the exception overload keeps its argument. The two-string overload only
                /// sets a flag, which is what the import error test checks.
                /// </summary>
                public override void PopupErrorMessageBox(System.Exception ex)
                {
                    m_exPopupErrorMessageBox = ex;
                }

                public override void PopupErrorMessageBox(System.String strErrorText, System.String strErrorDetail)
                {
                    m_bPopupErrorMessageBoxCalled = true;
                }

                public override void PopupMessageBox(System.String message)
                {
                    m_bPopupMessageBoxCalled = true;
                    m_message = message;
                }

                public override DialogResult PopupYesNoCancelMessageBox(System.String message, System.String title)
                {
                    m_bPopupYesNoCancelMessageBoxCalled = true;
                    return m_bYesNoCancelResult;
                }

                /// <summary>
                /// A name form gets m_changeName written into its name control. The form is
                /// recorded and OK is returned at once, so ShowDialogProjectEditor continues
                /// straight to its cleanup.
                /// </summary>
                public override DialogResult PopupDialogAndBlock(System.Windows.Forms.Form form)
                {
                    if (form is LibraryUI.FrmChangeName)
                    {
                        (form as LibraryUI.FrmChangeName).NameUserControl.ItemName = m_changeName;
                    }

                    m_bPopupDialogAndBlockCalled = true;
                    m_poppedUpForm = form;
                    return DialogResult.OK;
                }

                /// <summary>
                /// Records the filter and default name and returns the configured path; leaving the
                /// path null acts like a cancelled dialog.
                /// </summary>
                public override System.String PopupExportFileDialogWithDefaultFileName(System.String fileFilter, String strDefaultFileName)
                {
                    m_exportFileFilter = fileFilter;
                    m_exportDefaultFileName = strDefaultFileName;
                    return m_exportFName;
                }

                /// <summary>
                /// Records the filter and library type and returns the configured path, with null
                /// meaning cancelled.
                /// </summary>
                public override System.String PopupImportFileDialog(System.String fileFilter, System.String libraryType)
                {
                    m_importFileFilter = fileFilter;
                    m_importLibraryType = libraryType;
                    return m_importFName;
                }
            }

            /// <summary>
            /// User control mock whose button properties are write-only and store the last value.
            /// Tests read these fields to see the enabled state RefreshWidgetsEnabled left behind.
            /// </summary>
            public class LibraryUserControlMock : LibraryUI.LibraryUserControl
            {
                public bool m_bImportEnabled;
                public override bool ImportEnabled
                {
                    set
                    {
                        m_bImportEnabled = value;
                    }
                }

                public bool m_bRenameEnabled = false;
                public override bool RenameEnabled
                {
                    set
                    {
                        m_bRenameEnabled = value;
                    }
                }

                public bool m_bEditEnabled = false;
                public override bool EditEnabled
                {
                    set
                    {
                        m_bEditEnabled = value;
                    }
                }

                public bool m_bDuplicateEnabled = false;
                public override bool DuplicateEnabled
                {
                    set
                    {
                        m_bDuplicateEnabled = value;
                    }
                }

                public bool m_bCreateEnabled = false;
                public override bool CreateEnabled
                {
                    set
                    {
                        m_bCreateEnabled = value;
                    }
                }

                public bool m_bDeleteEnabled = false;
                public override bool DeleteEnabled
                {
                    set
                    {
                        m_bDeleteEnabled = value;
                    }
                }

                public bool m_bReportEnabled = false;
                public override bool ReportEnabled
                {
                    set
                    {
                        m_bReportEnabled = value;
                    }
                }

                public bool m_bExportEnabled = false;
                public override bool ExportEnabled
                {
                    set
                    {
                        m_bExportEnabled = value;
                    }
                }

                public System.Collections.ArrayList m_arrayListSelectionList = null;
                /// <summary>
                /// Keeps the list and ignores the index to select; a non-null value after a handler
                /// shows that the list was reloaded.
                /// </summary>
                public override void ReloadSelectionList(System.Collections.ArrayList list, int iIndexToSelect)
                {
                    m_arrayListSelectionList = list;
                }


            }

            /// <summary>
            /// Adds nothing to HelpEvent.
            /// </summary>
            public class HelpEventMock : XRite.Help.UI.HelpEvent
            {
            }


            /// <summary>
            /// These asserts require that construction alone fills the selection list with the
            /// three mock names, enables every button and calls ReloadItemNames exactly once. No
            /// editor session exists yet.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestConstructor()
            {
                NUnit.Framework.Assert.AreSame(this.m_model, m_controller.m_model);
                NUnit.Framework.Assert.AreSame(this.m_showerMock, m_controller.m_shower);
                NUnit.Framework.Assert.AreSame(this.m_libraryUserControl, m_controller.m_userControl);
                NUnit.Framework.Assert.AreEqual(3, m_libraryUserControl.m_arrayListSelectionList.Count);
                NUnit.Framework.Assert.AreEqual("Project1", m_libraryUserControl.m_arrayListSelectionList[0]);
                NUnit.Framework.Assert.AreEqual("Project2", m_libraryUserControl.m_arrayListSelectionList[1]);
                NUnit.Framework.Assert.AreEqual("Project3", m_libraryUserControl.m_arrayListSelectionList[2]);
                NUnit.Framework.Assert.IsNull(m_controller.m_frmProjectEditor);
                NUnit.Framework.Assert.IsNull(m_controller.m_projectEditorController);
                NUnit.Framework.Assert.IsNull(m_controller.m_projectEditorModel);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bCreateEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bEditEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bDuplicateEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bDeleteEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bReportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bExportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bImportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bRenameEnabled);
                NUnit.Framework.Assert.AreEqual(1, m_model.m_iReloadItemNamesCalled);
            }

            /// <summary>
            /// With a Yes answer the selected item is removed. Both exception fields are null here,
            /// so the AreSame check holds only if no error was shown. Every button is enabled after
            /// the refresh.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestDeleteUserSaysYes()
            {
                // Setup
                m_model.m_bIsItemSelectionListSelected = true;
                m_model.m_iSelectedIndex = 1;
                m_showerMock.m_bYesNoResult = true;

                // Call
                m_controller.DeleteEventHandler();


                // Verify.
                NUnit.Framework.Assert.IsTrue(m_showerMock.m_bPopupYesNoMessageBoxCalled);
                NUnit.Framework.Assert.IsTrue(m_model.m_bRemoveSelectedProject);
                NUnit.Framework.Assert.AreSame(m_model.m_exGetSelectedProject, m_showerMock.m_exPopupErrorMessageBox);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bCreateEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bEditEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bDuplicateEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bDeleteEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bReportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bExportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bImportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bRenameEnabled);

            }

            /// <summary>
            /// With a No answer the prompt is still shown, but nothing is removed.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestDeleteUserSaysNo()
            {
                // Setup
                m_model.m_bIsItemSelectionListSelected = true;
                m_model.m_iSelectedIndex = 1;
                m_showerMock.m_bYesNoResult = false;

                // Call
                m_controller.DeleteEventHandler();


                // Verify.
                NUnit.Framework.Assert.IsTrue(m_showerMock.m_bPopupYesNoMessageBoxCalled);
                NUnit.Framework.Assert.IsFalse(m_model.m_bRemoveSelectedProject);
            }


            /// <summary>
            /// Without a selection the handler returns before asking anything.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestDeleteNoCBSelected()
            {
                // Setup
                m_model.m_bIsItemSelectionListSelected = false;

                // Call
                m_controller.DeleteEventHandler();


                // Verify.
                NUnit.Framework.Assert.IsFalse(m_model.m_bRemoveSelectedProject);
                NUnit.Framework.Assert.IsFalse(m_showerMock.m_bPopupYesNoMessageBoxCalled);
            }

            /// <summary>
            /// The form is put into the session field by hand; Cancel must dispose it.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestCancelEventHandler()
            {
                // Setup
                FrmProjectEditorMock frmProjectEditor = new FrmProjectEditorMock();
                m_controller.m_frmProjectEditor = frmProjectEditor;

                // Act
                m_controller.CancelEventHandler();


                // Verify
                NUnit.Framework.Assert.IsTrue(frmProjectEditor.m_bDispose);
            }

            /// <summary>
            /// Fills the three session fields by hand and expects validation, a write of exactly
            /// the editor model's project, and disposal of the form.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestSaveEventHandler()
            {
                // SETUP

                // Create and load Frm mock
                FrmProjectEditorMock frmProjectEditor = new FrmProjectEditorMock();
                m_controller.m_frmProjectEditor = frmProjectEditor;


                // Create and load controller mock
                ProjectEditorControllerMock projectEditorController = new ProjectEditorControllerMock();
                m_controller.m_projectEditorController = projectEditorController;


                // Create and load editor model mock
                ProjectEditorModelMock projectEditorModel = new ProjectEditorModelMock();
                JobData.Project project = new JobData.Project(false);
                projectEditorModel.m_project = project;
                m_controller.m_projectEditorModel = projectEditorModel;


                // ACT
                m_controller.SaveEventHandler();


                // VERIFY
                NUnit.Framework.Assert.IsTrue(projectEditorController.m_bValidateDataCalled);
                NUnit.Framework.Assert.AreSame(m_model.m_projectWriteProject, projectEditorModel.m_project);
                NUnit.Framework.Assert.IsTrue(frmProjectEditor.m_bDispose);
            }


            /// <summary>
            /// A throwing ValidateData must leave nothing written and the form undisposed. The same
            /// exception must reach the shower, and SaveButtonSelected must be reset.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestSaveEventHandlerError()
            {
                // SETUP

                // Create and load Frm mock
                FrmProjectEditorMock frmProjectEditor = new FrmProjectEditorMock();
                m_controller.m_frmProjectEditor = frmProjectEditor;
  

                // Create and load controller mock
                ProjectEditorControllerMock projectEditorController = new ProjectEditorControllerMock();
                projectEditorController.m_exValidateData = new ApplicationException("gotcha");
                m_controller.m_projectEditorController = projectEditorController;
    

                // Create and load editor model mock
                ProjectEditorModelMock projectEditorModel = new ProjectEditorModelMock();
                JobData.Project project = new JobData.Project(false);
                projectEditorModel.m_project = project;
                m_controller.m_projectEditorModel = projectEditorModel;


                // ACT
                m_controller.SaveEventHandler();


                // VERIFY

                NUnit.Framework.Assert.IsTrue(projectEditorController.m_bValidateDataCalled);
                NUnit.Framework.Assert.IsNull(m_model.m_projectWriteProject);
                NUnit.Framework.Assert.IsFalse(frmProjectEditor.m_bDispose);

                NUnit.Framework.Assert.AreSame(projectEditorController.m_exValidateData, m_showerMock.m_exPopupErrorMessageBox);
                NUnit.Framework.Assert.IsFalse(frmProjectEditor.m_bSaveButtonSelected);
            }

            /// <summary>
            /// With a selection, the report handler shows a non-null message.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestReport()
            {
                // Setup
                m_model.m_bIsItemSelectionListSelected = true;
                m_model.m_iSelectedIndex = 1;


                // Call
                m_controller.ReportEventHandler();


                // Verify
                NUnit.Framework.Assert.IsTrue(m_showerMock.m_bPopupMessageBoxCalled);
                NUnit.Framework.Assert.IsNotNull(m_showerMock.m_message);
            }


            /// <summary>
            /// Without a selection, no message is shown.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestReportNoCBSelected()
            {
                // Setup
                m_model.m_bIsItemSelectionListSelected = false;



                // Call
                m_controller.ReportEventHandler();


                // Verify
                NUnit.Framework.Assert.IsFalse(m_showerMock.m_bPopupMessageBoxCalled);
            }




            /// <summary>
            /// Runs a full session with the real editor form and controller but mock factories and
            /// shower. Because PopupDialogAndBlock returns at once, the asserts see the session
            /// fields set, the same form passed to the shower, and the list and buttons refreshed.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestShowDialogProjectEditor()
            {
                // Setup
                JobData.Project project = new JobData.Project(false);

                // Disable buttons prior to test
                m_libraryUserControl.m_bCreateEnabled = false;
                m_libraryUserControl.m_bEditEnabled = false;
                m_libraryUserControl.m_bDuplicateEnabled = false;
                m_libraryUserControl.m_bDeleteEnabled = false;
                m_libraryUserControl.m_bReportEnabled = false;
                m_libraryUserControl.m_bExportEnabled = false;
                m_libraryUserControl.m_bImportEnabled = false;
                m_libraryUserControl.m_bRenameEnabled = false;
                m_libraryUserControl.m_arrayListSelectionList = null;



                // Call
                m_controller.ShowDialogProjectEditor(project, true);


                // Verify
                NUnit.Framework.Assert.IsNotNull(m_controller.m_frmProjectEditor);
                NUnit.Framework.Assert.IsNotNull(m_controller.m_projectEditorController);
                NUnit.Framework.Assert.IsNotNull(m_controller.m_projectEditorModel);
                NUnit.Framework.Assert.AreSame(project, m_controller.m_projectEditorModel.Project);
                NUnit.Framework.Assert.IsTrue(m_showerMock.m_bPopupDialogAndBlockCalled);
                NUnit.Framework.Assert.AreSame(m_controller.m_frmProjectEditor, m_showerMock.m_poppedUpForm);
                NUnit.Framework.Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bCreateEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bEditEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bDuplicateEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bDeleteEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bReportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bExportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bImportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bRenameEnabled);
            }


            /// <summary>
            /// Same expectations as the direct session test, reached through the Edit handler with
            /// the model mock's selected project.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestEditHandler()
            {
                // Setup
                JobData.Project project = new JobData.Project(false);
                m_model.m_bIsItemSelectionListSelected = true;
                m_model.m_selectedProject = project;


                // Disable buttons prior to test
                m_libraryUserControl.m_bCreateEnabled = false;
                m_libraryUserControl.m_bEditEnabled = false;
                m_libraryUserControl.m_bDuplicateEnabled = false;
                m_libraryUserControl.m_bDeleteEnabled = false;
                m_libraryUserControl.m_bReportEnabled = false;
                m_libraryUserControl.m_bExportEnabled = false;
                m_libraryUserControl.m_bImportEnabled = false;
                m_libraryUserControl.m_bRenameEnabled = false;
                m_libraryUserControl.m_arrayListSelectionList = null;



                // Call
                m_controller.EditEventHandler();


                // Verify
                NUnit.Framework.Assert.IsNotNull(m_controller.m_frmProjectEditor);
                NUnit.Framework.Assert.IsNotNull(m_controller.m_projectEditorController);
                NUnit.Framework.Assert.IsNotNull(m_controller.m_projectEditorModel);
                NUnit.Framework.Assert.AreSame(project, m_controller.m_projectEditorModel.Project);
                NUnit.Framework.Assert.IsTrue(m_showerMock.m_bPopupDialogAndBlockCalled);
                NUnit.Framework.Assert.AreSame(m_controller.m_frmProjectEditor, m_showerMock.m_poppedUpForm);
                NUnit.Framework.Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bCreateEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bEditEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bDuplicateEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bDeleteEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bReportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bExportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bImportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bRenameEnabled);
            }

            /// <summary>
            /// Without a selection nothing opens, and the buttons keep the false values set here
            /// because the handler never refreshes.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestEditHandlerNoItemSelected()
            {
                // Setup
                m_model.m_bIsItemSelectionListSelected = false;


                // Disable buttons prior to test
                m_libraryUserControl.m_bCreateEnabled = false;
                m_libraryUserControl.m_bEditEnabled = false;
                m_libraryUserControl.m_bDuplicateEnabled = false;
                m_libraryUserControl.m_bExportEnabled = false;
                m_libraryUserControl.m_bImportEnabled = false;
                m_libraryUserControl.m_bRenameEnabled = false;



                // Call
                m_controller.EditEventHandler();


                // Verify
                NUnit.Framework.Assert.IsFalse(m_showerMock.m_bPopupDialogAndBlockCalled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bEditEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bDuplicateEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bCreateEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bExportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bImportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bRenameEnabled);
            }

            /// <summary>
            /// A failing GetSelectedProject shows that exception and opens no editor. The catch
            /// still refreshes, turning the buttons back on.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestEditHandlerBadItem()
            {
                // Setup
                m_model.m_bIsItemSelectionListSelected = true;
                m_model.m_exGetSelectedProject = new System.Exception("gotcha");
       

                // Disable buttons prior to test
                m_libraryUserControl.m_bCreateEnabled = false;
                m_libraryUserControl.m_bEditEnabled = false;
                m_libraryUserControl.m_bDuplicateEnabled = false;
                m_libraryUserControl.m_bExportEnabled = false;
                m_libraryUserControl.m_bImportEnabled = false;
                m_libraryUserControl.m_bRenameEnabled = false;



                // Call
                m_controller.EditEventHandler();


                // Verify
                NUnit.Framework.Assert.AreSame(m_model.m_exGetSelectedProject, m_showerMock.m_exPopupErrorMessageBox);
                NUnit.Framework.Assert.IsFalse(m_showerMock.m_bPopupDialogAndBlockCalled);
                NUnit.Framework.Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bEditEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bDuplicateEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bCreateEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bExportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bImportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bRenameEnabled);
            }

            /// <summary>
            /// Uses the controller mock with the accepted name GoodName. The new project must carry
            /// that name plus DINT and OBS10 from the model mock, and the list and buttons must be
            /// refreshed after the session.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestCreateHandler()
            {
                // Setup
               
                ProjectLibraryControllerMock controller = new ProjectLibraryControllerMock(m_libraryUserControl, m_model,
                                                                                         m_showerMock, m_helpEventMock, m_ats2IniFile,
					m_instrumentOptions, m_pressToolOptions);

                controller.m_strGetGoodItemNameInformation = "GoodName";
                
                // Disable buttons prior to test
                m_libraryUserControl.m_bCreateEnabled = false;
                m_libraryUserControl.m_bEditEnabled = false;
                m_libraryUserControl.m_bDuplicateEnabled = false;
                m_libraryUserControl.m_bDeleteEnabled = false;
                m_libraryUserControl.m_bReportEnabled = false;
                m_libraryUserControl.m_bExportEnabled = false;
                m_libraryUserControl.m_bImportEnabled = false;
                m_libraryUserControl.m_bRenameEnabled = false;
                m_libraryUserControl.m_arrayListSelectionList = null;

                controller.m_bGetGoodItemNameInformation = true;


                // Call
                controller.CreateEventHandler();


                // Verify
                NUnit.Framework.Assert.IsNotNull(controller.m_frmProjectEditor);
                NUnit.Framework.Assert.IsNotNull(controller.m_projectEditorController);
                NUnit.Framework.Assert.IsNotNull(controller.m_projectEditorModel);
                NUnit.Framework.Assert.AreSame("GoodName", controller.m_projectEditorModel.Project.StrName);
                NUnit.Framework.Assert.AreEqual(EIllumObs.OBS10, controller.m_projectEditorModel.Project.EIllObs);
                NUnit.Framework.Assert.AreEqual(EDensityStatus.DINT, controller.m_projectEditorModel.Project.EDensityStatus);
                NUnit.Framework.Assert.IsTrue(m_showerMock.m_bPopupDialogAndBlockCalled);
                NUnit.Framework.Assert.AreSame(controller.m_frmProjectEditor, m_showerMock.m_poppedUpForm);
                NUnit.Framework.Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bCreateEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bEditEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bDuplicateEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bDeleteEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bReportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bExportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bImportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bRenameEnabled);
            }

            /// <summary>
            /// With the name rejected, the prompt is asked but no dialog opens, and the buttons
            /// stay as set because nothing is refreshed.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestCreateHandlerCancel()
            {
                // Setup
               
                ProjectLibraryControllerMock controller = new ProjectLibraryControllerMock(m_libraryUserControl, m_model,
				                                                                            m_showerMock,m_helpEventMock, m_ats2IniFile, 
					m_instrumentOptions, m_pressToolOptions);

                

                // Disable buttons prior to test
                m_model.m_bIsItemSelectionListSelected = false;
                m_libraryUserControl.m_bCreateEnabled = false;
                m_libraryUserControl.m_bEditEnabled = false;
                m_libraryUserControl.m_bDuplicateEnabled = false;
                m_libraryUserControl.m_bExportEnabled = false;
                m_libraryUserControl.m_bImportEnabled = false;
                m_libraryUserControl.m_bRenameEnabled = false;

                controller.m_bGetGoodItemNameInformation = false;


                // Call
                controller.CreateEventHandler();


                // Verify
                NUnit.Framework.Assert.IsTrue(controller.m_bGetGoodItemNameInformationCalled);
                NUnit.Framework.Assert.IsFalse(m_showerMock.m_bPopupDialogAndBlockCalled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bEditEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bDuplicateEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bCreateEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bExportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bImportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bRenameEnabled);
            }


            /// <summary>
            /// With an accepted name, the loaded project object itself is renamed to GoodName and
            /// opened in the editor.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestDuplicateEventHandler()
            {
                // Setup
                m_model.m_bIsItemSelectionListSelected = true;
                
				ProjectLibraryControllerMock controller = new ProjectLibraryControllerMock(m_libraryUserControl, m_model, 
				                                                                                   m_showerMock, m_helpEventMock, m_ats2IniFile, 
					m_instrumentOptions, m_pressToolOptions);
                controller.m_strGetGoodItemNameInformation = "GoodName";
               
				

                controller.m_bGetGoodItemNameInformation = true;

                JobData.Project project = new JobData.Project(false);
                m_model.m_selectedProject = project;


                // Call
                controller.DuplicateEventHandler();


                // Verify
                NUnit.Framework.Assert.IsTrue(controller.m_bGetGoodItemNameInformationCalled);
                NUnit.Framework.Assert.AreEqual("GoodName", project.StrName);
                NUnit.Framework.Assert.IsTrue(m_showerMock.m_bPopupDialogAndBlockCalled);
            }



            /// <summary>
            /// The item is selected but the name is rejected, so no editor opens.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestDuplicateEventHandlerNotSelected()
            {
                // Setup
                m_model.m_bIsItemSelectionListSelected = true;
                
				ProjectLibraryControllerMock controller = new ProjectLibraryControllerMock(m_libraryUserControl, m_model, 
				                                                                                   m_showerMock, m_helpEventMock, m_ats2IniFile, 
					m_instrumentOptions, m_pressToolOptions);
                
				controller.m_strGetGoodItemNameInformation = "GoodName";
				controller.m_bGetGoodItemNameInformation = false;


                // Call
                controller.DuplicateEventHandler();


                // Verify
                NUnit.Framework.Assert.IsTrue(controller.m_bGetGoodItemNameInformationCalled);
                NUnit.Framework.Assert.IsFalse(m_showerMock.m_bPopupDialogAndBlockCalled);
            }

            /// <summary>
            /// The name is accepted but loading throws; the exception is shown and no editor opens.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestDuplicateEventHandlerBadProject()
            {
                // Setup
                m_model.m_bIsItemSelectionListSelected = true;
                
				ProjectLibraryControllerMock controller = new ProjectLibraryControllerMock(m_libraryUserControl, m_model, 
				                                                                                   m_showerMock, m_helpEventMock, m_ats2IniFile, 
					m_instrumentOptions, m_pressToolOptions);
                
				controller.m_strGetGoodItemNameInformation = "GoodName";
                controller.m_bGetGoodItemNameInformation = true;

                m_model.m_exGetSelectedProject = new System.Exception("gotcha");


                // Call
                controller.DuplicateEventHandler();


                // Verify
                NUnit.Framework.Assert.IsTrue(controller.m_bGetGoodItemNameInformationCalled);
                NUnit.Framework.Assert.IsFalse(m_showerMock.m_bPopupDialogAndBlockCalled);
                NUnit.Framework.Assert.AreSame(m_model.m_exGetSelectedProject, m_showerMock.m_exPopupErrorMessageBox);
            }


            /// <summary>
            /// A rejected name stops the handler after the prompt, before any load.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestDuplicateEventHandlerCancelName()
            {
                // Setup
                m_model.m_bIsItemSelectionListSelected = true;
                
				ProjectLibraryControllerMock controller = new ProjectLibraryControllerMock(m_libraryUserControl, m_model, 
				                                                                                   m_showerMock, m_helpEventMock, m_ats2IniFile, 
					m_instrumentOptions, m_pressToolOptions);
                
				controller.m_strGetGoodItemNameInformation = "GoodName";
                controller.m_bGetGoodItemNameInformation = false;


                // Call
                controller.DuplicateEventHandler();


                // Verify
                NUnit.Framework.Assert.IsTrue(controller.m_bGetGoodItemNameInformationCalled);
                NUnit.Framework.Assert.IsFalse(m_showerMock.m_bPopupDialogAndBlockCalled);
            }


            /// <summary>
            /// The dialog must receive the export filter and the project name. The chosen path and
            /// that project reach the file write, and the list and buttons are refreshed.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestExportEventHandler()
            {
                // Setup
                m_showerMock.m_exportFName = "bogusFileName";
                m_model.m_bIsItemSelectionListSelected = true;


                JobData.Project project = new JobData.Project(false);
                project.StrName = "My Project";
                m_model.m_selectedProject = project;

                m_libraryUserControl.m_arrayListSelectionList = null;



                // Call
                m_controller.ExportEventHandler();



                // Verify
                NUnit.Framework.Assert.AreEqual(m_model.GetFileFilterString(false), m_showerMock.m_exportFileFilter);
                NUnit.Framework.Assert.AreEqual("My Project", m_showerMock.m_exportDefaultFileName);
                NUnit.Framework.Assert.AreSame(project, m_model.m_projectWriteProject);
                NUnit.Framework.Assert.AreEqual("bogusFileName", m_model.m_strWriteProjectFName);
                NUnit.Framework.Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bCreateEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bEditEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bDuplicateEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bDeleteEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bReportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bExportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bImportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bRenameEnabled);


            }

            /// <summary>
            /// A null path means no write and no refresh, so the list stays null and every button
            /// stays disabled.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestExportEventHandlerNullFileName()
            {
                // Setup
                m_showerMock.m_exportFName = null;
                m_model.m_bIsItemSelectionListSelected = true;


                JobData.Project project = new JobData.Project(false);
                project.StrName = "My Project";
                m_model.m_selectedProject = project;

                m_libraryUserControl.m_bCreateEnabled = false;
                m_libraryUserControl.m_bEditEnabled = false;
                m_libraryUserControl.m_bDuplicateEnabled = false;
                m_libraryUserControl.m_bDeleteEnabled = false;
                m_libraryUserControl.m_bReportEnabled = false;
                m_libraryUserControl.m_bExportEnabled = false;
                m_libraryUserControl.m_bImportEnabled = false;
                m_libraryUserControl.m_bRenameEnabled = false;

                m_libraryUserControl.m_arrayListSelectionList = null;

                // Call
                m_controller.ExportEventHandler();




                // Verify
                NUnit.Framework.Assert.AreEqual(m_model.GetFileFilterString(false), m_showerMock.m_exportFileFilter);
                NUnit.Framework.Assert.AreEqual("My Project", m_showerMock.m_exportDefaultFileName);
                NUnit.Framework.Assert.IsNull(m_model.m_projectWriteProject);
                NUnit.Framework.Assert.IsNull(m_libraryUserControl.m_arrayListSelectionList);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bCreateEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bEditEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bDuplicateEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bDeleteEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bReportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bExportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bImportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bRenameEnabled);
            }


            /// <summary>
            /// Without a selection nothing is written and nothing is refreshed; GetSelectedProject
            /// still runs and returns the mock's null project.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestExportEventHandlerNoProjectSelected()
            {
                // Setup
                m_showerMock.m_exportFName = null;
                m_model.m_bIsItemSelectionListSelected = false;

                m_libraryUserControl.m_bCreateEnabled = false;
                m_libraryUserControl.m_bEditEnabled = false;
                m_libraryUserControl.m_bDuplicateEnabled = false;
                m_libraryUserControl.m_bDeleteEnabled = false;
                m_libraryUserControl.m_bReportEnabled = false;
                m_libraryUserControl.m_bExportEnabled = false;
                m_libraryUserControl.m_bImportEnabled = false;
                m_libraryUserControl.m_bRenameEnabled = false;

                m_libraryUserControl.m_arrayListSelectionList = null;

                // Call
                m_controller.ExportEventHandler();




                // Verify
                NUnit.Framework.Assert.IsNull(m_model.m_projectWriteProject);
                NUnit.Framework.Assert.IsNull(m_libraryUserControl.m_arrayListSelectionList);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bCreateEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bEditEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bDuplicateEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bDeleteEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bReportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bExportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bImportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bRenameEnabled);
            }

            /// <summary>
            /// One project in the file with no clash: it is written unchanged and no prompt
            /// appears. ReloadItemNames is counted three times: once at construction, once before
            /// the loop, and once more in the refresh. With no selection, only Create and Import
            /// end up enabled. project2 is built but never added, so it is not imported.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestImportEventHandler1()
            {
                // Setup
                m_model.m_bIsItemSelectionListSelected = false;
                
                JobData.Project project = new JobData.Project(false);
                project.StrName = "validName";
                
				JobData.Project project2 = new JobData.Project(false);
                project2.StrName = "anotherValidName";
                
				m_model.m_projects.Add(project);

                m_showerMock.m_importFName = "goodFileName";
                m_libraryUserControl.m_arrayListSelectionList = null;


                // Call
                m_controller.ImportEventHandler();




                // Verify
                NUnit.Framework.Assert.AreEqual(3, m_model.m_iReloadItemNamesCalled);
                NUnit.Framework.Assert.AreEqual("goodFileName", m_model.m_strFName);
                NUnit.Framework.Assert.AreEqual(1, m_model.m_arrWrittenProjects.Count);
                NUnit.Framework.Assert.AreSame(project, m_model.m_arrWrittenProjects[0]);
                NUnit.Framework.Assert.AreEqual("validName", ((JobData.Project)m_model.m_arrWrittenProjects[0]).StrName);
                NUnit.Framework.Assert.AreEqual(m_model.GetFileFilterString(true), m_showerMock.m_importFileFilter);
                NUnit.Framework.Assert.AreEqual(m_model.GetLibraryType(), m_showerMock.m_importLibraryType);
                NUnit.Framework.Assert.IsFalse(m_showerMock.m_bPopupMessageBoxCalled);
                NUnit.Framework.Assert.IsFalse(m_showerMock.m_bPopupYesNoCancelMessageBoxCalled);
                NUnit.Framework.Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bCreateEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bEditEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bDuplicateEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bDeleteEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bReportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bExportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bImportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bRenameEnabled);
            }


            /// <summary>
            /// Three non-clashing projects are written in file order, each keeping its name.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestImportEventHandler2()
            {
                // Setup
                m_model.m_bIsItemSelectionListSelected = false;
                JobData.Project project = new JobData.Project(false);
                project.StrName = "validName1";
                
				JobData.Project project2 = new JobData.Project(false);
                project2.StrName = "validName2";
                
				JobData.Project project3 = new JobData.Project(false);
                project3.StrName = "validName3";
                
				m_model.m_projects.Add(project);
                m_model.m_projects.Add(project2);
                m_model.m_projects.Add(project3);
                m_showerMock.m_importFName = "goodFileName";
                m_libraryUserControl.m_arrayListSelectionList = null;


                // Call
                m_controller.ImportEventHandler();




                // Verify
                NUnit.Framework.Assert.AreEqual(3, m_model.m_iReloadItemNamesCalled);
                NUnit.Framework.Assert.AreEqual("goodFileName", m_model.m_strFName);
                NUnit.Framework.Assert.AreEqual(3, m_model.m_arrWrittenProjects.Count);
                NUnit.Framework.Assert.AreSame(project, m_model.m_arrWrittenProjects[0]);
                NUnit.Framework.Assert.AreEqual("validName1", ((JobData.Project)m_model.m_arrWrittenProjects[0]).StrName);
                NUnit.Framework.Assert.AreSame(project2, m_model.m_arrWrittenProjects[1]);
                NUnit.Framework.Assert.AreEqual("validName2", ((JobData.Project)m_model.m_arrWrittenProjects[1]).StrName);
                NUnit.Framework.Assert.AreSame(project3, m_model.m_arrWrittenProjects[2]);
                NUnit.Framework.Assert.AreEqual("validName3", ((JobData.Project)m_model.m_arrWrittenProjects[2]).StrName);
                NUnit.Framework.Assert.AreEqual(m_model.GetFileFilterString(true), m_showerMock.m_importFileFilter);
                NUnit.Framework.Assert.AreEqual(m_model.GetLibraryType(), m_showerMock.m_importLibraryType);
                NUnit.Framework.Assert.IsFalse(m_showerMock.m_bPopupMessageBoxCalled);
                NUnit.Framework.Assert.IsFalse(m_showerMock.m_bPopupYesNoCancelMessageBoxCalled);
                NUnit.Framework.Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bCreateEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bEditEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bDuplicateEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bDeleteEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bReportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bExportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bImportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bRenameEnabled);
            }

            /// <summary>
            /// No projects are configured, so GetProjects returns an empty array and the empty-file
            /// exception reaches the inner catch. The test expects the error box, no write, two
            /// ReloadItemNames calls and a refresh.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestImportEventHandler5()
            {
                // Setup
                m_model.m_bIsItemSelectionListSelected = false;
                m_model.m_exGetSelectedProject = new System.Exception("gotcha");
                m_showerMock.m_importFName = "badfilename";
                m_libraryUserControl.m_arrayListSelectionList = null;


                // Call
                m_controller.ImportEventHandler();




                // Verify
                NUnit.Framework.Assert.AreEqual(2, m_model.m_iReloadItemNamesCalled);
                NUnit.Framework.Assert.IsNull(m_model.m_projectWriteProject);
                NUnit.Framework.Assert.AreEqual(m_model.GetFileFilterString(true), m_showerMock.m_importFileFilter);
                NUnit.Framework.Assert.AreEqual(m_model.GetLibraryType(), m_showerMock.m_importLibraryType);
                NUnit.Framework.Assert.IsFalse(m_showerMock.m_bPopupYesNoCancelMessageBoxCalled);
                NUnit.Framework.Assert.IsTrue(m_showerMock.m_bPopupErrorMessageBoxCalled);
                NUnit.Framework.Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bCreateEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bEditEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bDuplicateEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bDeleteEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bReportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bExportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bImportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bRenameEnabled);
            }

            /// <summary>
            /// The single project's name is in the clash list and the answer is Yes. The prompt
            /// appears, and the project is written under its original name.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestImportEventHandler6()
            {
                // Setup
                m_showerMock.m_bYesNoCancelResult = DialogResult.Yes;
                m_model.m_bIsItemSelectionListSelected = false;

                m_model.m_invalidNames.Add("InvalidName");
                
				
				JobData.Project project = new JobData.Project(false);
                project.StrName = "InvalidName";

                m_model.m_projects.Add(project);
                m_showerMock.m_importFName = "goodFileName";
                m_libraryUserControl.m_arrayListSelectionList = null;


                // Call
                m_controller.ImportEventHandler();




                // Verify
                NUnit.Framework.Assert.AreEqual(3, m_model.m_iReloadItemNamesCalled);
                NUnit.Framework.Assert.AreEqual("goodFileName", m_model.m_strFName);
                NUnit.Framework.Assert.AreEqual(1, m_model.m_arrWrittenProjects.Count);
                NUnit.Framework.Assert.AreSame(project, m_model.m_arrWrittenProjects[0]);
                NUnit.Framework.Assert.AreEqual("InvalidName", ((JobData.Project)m_model.m_arrWrittenProjects[0]).StrName);
                NUnit.Framework.Assert.AreEqual(m_model.GetFileFilterString(true), m_showerMock.m_importFileFilter);
                NUnit.Framework.Assert.AreEqual(m_model.GetLibraryType(), m_showerMock.m_importLibraryType);
                NUnit.Framework.Assert.IsFalse(m_showerMock.m_bPopupMessageBoxCalled);
                NUnit.Framework.Assert.IsTrue(m_showerMock.m_bPopupYesNoCancelMessageBoxCalled);
                NUnit.Framework.Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bCreateEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bEditEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bDuplicateEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bDeleteEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bReportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bExportEnabled);
                NUnit.Framework.Assert.IsTrue(m_libraryUserControl.m_bImportEnabled);
                NUnit.Framework.Assert.IsFalse(m_libraryUserControl.m_bRenameEnabled);
            }
        }
    }
}
