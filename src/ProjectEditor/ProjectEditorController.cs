/*
 * Runs a project editor screen as a controller between a ProjectEditorUserControl view and a
 * ProjectEditorModel. The constructor creates two PnlColorBar panels, one for the top (front) side
 * and one for the bottom (back) side. It subscribes to view and panel events, copies project
 * values into the view, and then loads the panels and tab pages. User actions open modal ink,
 * paper, notes and profiling dialogs through the Shower, and their results are written back into
 * the project held by the model. ValidateData copies the panel selections into the project and
 * checks the press, color bars, paper and inks, throwing ApplicationException on the first
 * failure.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Inks;
using ATSIICore.Jobs;
using ColorBarEditor;
using ColorLibrary.UI;
using GenericGUI;
using JobData;
using ProfileLibraryMPL;
using ProjectEditor.PaperColorChooser;
using ProjectEditor.View.UI;
using ProjectLibrary;
using XRite.UI.Scalable.Control;
using XRite.UI.Scalable.Form;
using XRite.Utility;

namespace ProjectEditor
{
    /// <summary>
    /// Holds the two color bar panels, name snapshots and dialog helpers for one project editor
    /// session. All setup happens in the public constructor, in a fixed order.
    /// </summary>
    public class ProjectEditorController
    {
        /// <summary>
        /// View whose press and notes events this controller handles and whose labels, press list
        /// and tab bar it fills.
        /// </summary>
        private readonly ProjectEditorUserControl m_projectEditorUserControl;
        /// <summary>
        /// Source and sink of all project data. Dialog results and ValidateData write into its
        /// Project object.
        /// </summary>
        private readonly ProjectEditorModel m_projectEditorModel;
        /// <summary>
        /// Opens every modal dialog and error box. PopupDialogAndBlock returns only after the
        /// dialog closes, so the code after each call can read the dialog's final state.
        /// </summary>
        private readonly Shower m_shower;
        /// <summary>
        /// Copy of the model's color bar names taken in the constructor. Selected indexes from the
        /// panels are turned back into names through this list.
        /// </summary>
        private readonly ArrayList m_arrStrColorBarNames;
        /// <summary>
        /// Copy of the model's press names taken in the constructor. The view's press list is bound
        /// to it, so a press index from the view looks up a name here.
        /// </summary>
        private readonly ArrayList m_arrStrPressNames;
        /// <summary>
        /// Reused by every ink color changer dialog this controller opens.
        /// </summary>
        private ColorDataSourceFactory m_colorDataSourceFactory;

        /// <summary>
        /// Front (top side) panel. It is created in CreateAndScaleColorBarTabs and must exist
        /// before the tolerance builder, handlers or data steps run.
        /// </summary>
        private PnlColorBar m_cbTop;
        /// <summary>
        /// Back (bottom side) panel. It is always created but is only added as a tab, and only
        /// validated, when the selected press is a perfecting press.
        /// </summary>
        private PnlColorBar m_cbBottom;

        /// <summary>
        /// Stays null until ProfilingButtonClickedEvenHandler has created it. The SetProfiling
        /// methods do nothing while it is null.
        /// </summary>
        private ProfilerMPLController m_profilingController;
        /// <summary>
        /// Turns color name collections into ink well interfaces and back again. The ink dialog
        /// works on the interface and reads the result back out through this object.
        /// </summary>
        readonly InkWellsInterfaceCreator m_inkWellInterfaceCreator;
        /// <summary>
        /// Stored as given and handed to the ink and paper chooser dialogs.
        /// </summary>
        readonly ATS2IniFile _ats2INIFile;
        /// <summary>
        /// Builds the ProfilingViewer used by the profiling dialog. It is initialized once in the
        /// constructor and asked for a new instance on each profiling click.
        /// </summary>
        private readonly TypeConstructorFactoryCultureSpecific m_typeConstructorFactoryProfilingViewer;
        /// <summary>
        /// When true, LoadData replaces the panels' bar locations with the last locations saved
        /// through the model.
        /// </summary>
        private readonly bool m_bNewProjectTemplate;

        /// <summary>
        /// Leaves every field at its default and runs none of the setup, so no panel, list or
        /// handler exists after this constructor.
        /// </summary>
        protected ProjectEditorController()
        {
        }

        /// <summary>
        /// Checks its arguments, stores them, takes copies of the model's color bar and press name
        /// lists, prepares the profiling viewer factory, and then runs Initialize. The view is
        /// fully filled once the constructor returns.
        /// </summary>
        public ProjectEditorController(ProjectEditorUserControl control,
                                       ProjectEditorModel model,
                                       bool bCreateNewProjectTemplate,
                                       Shower shower,
                                       ProjectWideToleranceBuilder jtWideTolBuilder,
                                       InkWellsInterfaceCreator creator,
                                       ATS2IniFile ats2INIFile)
        {
            // Five of the arguments are checked for null here. ats2INIFile is stored without a
            // check.
            if (control == null)
                throw new ArgumentNullException("control");
            if (model == null)
                throw new ArgumentNullException("model");
            if (shower == null)
                throw new ArgumentNullException("shower");
            if (jtWideTolBuilder == null)
                throw new ArgumentNullException("jtWideTolBuilder");
            if (creator == null)
                throw new ArgumentNullException("creator");

            m_projectEditorUserControl = control;
            m_projectEditorModel = model;
            m_bNewProjectTemplate = bCreateNewProjectTemplate;
            m_shower = shower;

            m_inkWellInterfaceCreator = creator;
            _ats2INIFile = ats2INIFile;

            
            // One factory instance per controller, shared by all ink dialogs opened from it.
            m_colorDataSourceFactory = new ColorDataSourceFactory();

            // The ArrayList constructor copies the elements, so later changes to the model's lists
            // are not seen through these fields.
            m_arrStrColorBarNames = new ArrayList(m_projectEditorModel.ColorBarNames);
            m_arrStrPressNames = new ArrayList(m_projectEditorModel.PressNames);

            // The factory is built for the ProfilingViewer type and must be initialized before
            // GetCreatedType is called in the profiling handler.
            m_typeConstructorFactoryProfilingViewer = new TypeConstructorFactoryCultureSpecific(typeof(ProfilingViewer));
            m_typeConstructorFactoryProfilingViewer.Initialize();

            // Runs last because it uses the model, the name lists and the factory set above.
            Initialize(jtWideTolBuilder);
        }

        /// <summary>
        /// Order matters. The panels must exist before the tolerance builder and the handlers reach
        /// them. InitializeData sets the bar locations from the project, and LoadData then adds
        /// tabs and selections and may overwrite those locations for a new template.
        /// </summary>
        private void Initialize(ProjectWideToleranceBuilder jtWideTolBuilder)
        {
            CreateAndScaleColorBarTabs();
            // Receives both panels and the project, so the back panel is prepared even when the
            // press later turns out not to be a perfecting press.
            jtWideTolBuilder.Build(m_cbTop, m_cbBottom, m_projectEditorModel.Project);

            InitializeHandlers();
            InitializeData();

            LoadData();
        }

        /// <summary>
        /// Returns null until the profiling button handler has run.
        /// </summary>
        public ProfilerMPLController GetProfilingMPLController()
        {
            return m_profilingController;
        }

        /// <summary>
        /// Virtual, so a subclass can supply differently set up panels. Each panel gets the same
        /// three steps: the application type, its current location saved as the original, and then
        /// scaling.
        /// </summary>
        public virtual void CreateAndScaleColorBarTabs()
        {
            m_cbTop = new PnlColorBar();
            m_cbTop.UpdateApplicationType(ApplicationOptions.IsCapricorn());
            // The location is saved before Scale is called, so the pre-scaling position is the one
            // recorded as original.
            m_cbTop.SaveCurrentLocationAsOriginal();
            m_cbTop.Scale();

            m_cbBottom = new PnlColorBar();
            m_cbBottom.UpdateApplicationType(ApplicationOptions.IsCapricorn());
            m_cbBottom.SaveCurrentLocationAsOriginal();
            m_cbBottom.Scale();
        }

        /// <summary>
        /// Subscribes both panels' ink and paper buttons to side-specific handlers, and the view's
        /// press and notes events to this controller.
        /// </summary>
        protected virtual void InitializeHandlers()
        {
            // PressSelectionChangedEventHandler reloads tabs and selections on each press change.
            m_projectEditorUserControl.ePressSelectionChangedEventHandler += PressSelectionChangedEventHandler;
            m_projectEditorUserControl.eModifyNotesEventHandler += ModifyNotesEventHandler;
            m_cbTop.eInksButtonClicked += FrontInksSelectionClickedHandler;
            m_cbTop.ePaperButtonClicked += FrontPaperValuesSelectionClickedEventHandler;
            m_cbBottom.eInksButtonClicked += BackInksSelectionClickedHandler;
            m_cbBottom.ePaperButtonClicked += BackPaperValuesSelectionClickedEventHandler;        
        }

        /// <summary>
        /// Copies project fields into the panels and the view before any tab or color bar selection
        /// is shown.
        /// </summary>
        protected virtual void InitializeData()
        {
            var project = m_projectEditorModel.Project;

            // Both panels are given the model's name list, and the selected indexes they report
            // are read against the snapshot in m_arrStrColorBarNames.
            m_cbTop.ColorBarNames = m_projectEditorModel.ColorBarNames;
            m_cbBottom.ColorBarNames = m_projectEditorModel.ColorBarNames;

            m_cbTop.ColorBarLocation = project.EColorBarLocationFront;
            m_cbBottom.ColorBarLocation = project.EColorBarLocationBack;

            m_projectEditorUserControl.Presses = m_arrStrPressNames;
            m_projectEditorUserControl.ItemName = project.StrName;

            // The density status enum is shown through the resource bundle, while the illuminant
            // and observer value is shown with plain ToString.
            m_projectEditorUserControl.DensityStatus = ResourceBundleEDensityStatus.GetResourceBundle().GetString(project.EDensityStatus);
            m_projectEditorUserControl.IllumObs = project.EIllObs.ToString();

            m_projectEditorUserControl.PressItem = project.StrPress;
            // A project with no press gets model index -1, so IsPressSelected can report no
            // selection and ValidateData rejects it.
            if (project.StrPress == null)
                m_projectEditorModel.SelectedPressIndex = -1;
        }

        /// <summary>
        /// Rebuilds the tab bar from scratch: the top panel always, and the bottom panel only for a
        /// perfecting press. It is called again on each press change through LoadData, so the tabs
        /// follow the current press.
        /// </summary>
        public void InitTabPages(string strPress)
        {
            var projectEditorTabsBar = m_projectEditorUserControl.ColorBarTabbedPanel;
            projectEditorTabsBar.RemoveAllTabs();
            projectEditorTabsBar.AddTabPage(m_cbTop, ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Top Side"));

            // If the perfecting check throws, for example for a null or unknown press, the message
            // is written to the console and only the top tab is shown.
            try
            {
                if (m_projectEditorModel.IsPerfectedPress(strPress))
                {
                    projectEditorTabsBar.AddTabPage(m_cbBottom, ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Bottom Side"));
                }
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(string.Format("There was a suppressed exception {0} during ProjectEditorController::InitTabPages", ex.Message));
            }
        }

        /// <summary>
        /// Shows the tabs and the saved color bar selections for the current press. Each step has
        /// its own try block, so a failure in one still lets the later steps run. It is also called
        /// from the press change handler.
        /// </summary>
        protected virtual void LoadData()
        {
            var project = m_projectEditorModel.Project;
            InitTabPages(project.StrPress);
            try
            {
                // The project's front top and bottom bar names are passed to the front panel in
                // that order.
                m_cbTop.ShowSelectedColorBars(project.StrColorBarFrontTop,
                                              project.StrColorBarFrontBottom);
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(
                    string.Format("There was a suppressed exception {0} during ProjectEditorController::LoadData",
                                  ex.Message));
            }

            try
            {
                if (m_projectEditorModel.IsPerfectedPress(project.StrPress))
                {
                    // Back bars are shown only for a perfecting press. On any other press the back
                    // panel keeps whatever it showed before.
                    m_cbBottom.ShowSelectedColorBars(project.StrColorBarBackTop,
                                                     project.StrColorBarBackBottom);
                }
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(string.Format("There was a suppressed exception {0} during ProjectEditorController::LoadData", ex.Message));
            }

            // For a new template, the locations set from the project in InitializeData are
            // replaced by the last saved locations. Only an exact match with the string
            // "ColorbarOnTail" gives tail. Any other value, including null, gives gripper.
            if (m_bNewProjectTemplate)
            {
                try
                {
                    if (EColorbarLocation.ColorbarOnTail.ToString().Equals(m_projectEditorModel.GetLastColorBarTopLocation()))
                    {
                        m_cbTop.ColorBarLocation = EColorbarLocation.ColorbarOnTail;
                    }
                    else
                    {
                        m_cbTop.ColorBarLocation = EColorbarLocation.ColorbarOnGripper;
                    }
                }
                catch (Exception ex)
                {
                    Console.Out.WriteLine(string.Format("There was a suppressed exception {0} during ProjectEditorController::LoadData", ex.Message));
                }

                try
                {
                    // The bottom location is restored only for a perfecting press, using the same
                    // tail-or-gripper rule as the top.
                    if (m_projectEditorModel.IsPerfectedPress(project.StrPress))
                    {
                        if (EColorbarLocation.ColorbarOnTail.ToString().Equals(m_projectEditorModel.GetLastColorBarBottomLocation()))
                        {
                            m_cbBottom.ColorBarLocation = EColorbarLocation.ColorbarOnTail;
                        }
                        else
                        {
                            m_cbBottom.ColorBarLocation = EColorbarLocation.ColorbarOnGripper;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.Out.WriteLine(string.Format("There was a suppressed exception {0} during ProjectEditorController::LoadData", ex.Message));
                }
            }
        }

        /// <summary>
        /// Builds the ink well interface for the front side from the project's front library and
        /// ink name arrays.
        /// </summary>
        protected virtual InkWellsInterface GetFrontInkWells()
        {
            return GetInkWells(m_projectEditorModel.Project.ArrStrFrontColorLibraryNames,
                               m_projectEditorModel.Project.ArrStrFrontInkColorNames);
        }

        /// <summary>
        /// Saves both panels' current locations as enum name strings. LoadData reads them back for
        /// new templates by comparing with EColorbarLocation.ColorbarOnTail.ToString(). The back
        /// location is saved even when the press is not a perfecting press.
        /// </summary>
        public virtual void SetLastColorBarTopAndBottomLocations()
        {
            m_projectEditorModel.SetLastColorBarTopLocation(m_cbTop.ColorBarLocation.ToString());
            m_projectEditorModel.SetLastColorBarBottomLocation(m_cbBottom.ColorBarLocation.ToString()); 
        }

        /// <summary>
        /// Same as GetFrontInkWells, but built from the project's back library and ink name arrays.
        /// </summary>
        protected virtual InkWellsInterface GetBackInkWells()
        {
            return GetInkWells(m_projectEditorModel.Project.ArrStrBackColorLibraryNames,
                               m_projectEditorModel.Project.ArrStrBackInkColorNames);
        }

        /// <summary>
        /// Note the argument order: AddLists gets the ink names first and the library names second,
        /// the reverse of this method's parameters.
        /// </summary>
        private InkWellsInterface GetInkWells(string[] colorLibNames, string[] colorInkNames)
        {
            ColorNameLibraryCollection ckc = new ColorNameLibraryCollection();
            ckc.AddLists(colorInkNames, colorLibNames);
            InkWellsInterface inkWells = m_inkWellInterfaceCreator.CreateInkWellsInterface(ckc);
            return inkWells;
        }

        /// <summary>
        /// Copies the press and panel selections into the project, then checks in this order:
        /// press, front color bar, front paper, front inks, and for perfecting presses the same
        /// four for the back. The first failure throws ApplicationException with a localized
        /// message. The project keeps any fields already written before that point.
        /// </summary>
        public virtual void ValidateData()
        {
            var project = m_projectEditorModel.Project;

            // Checked first, because SelectedPressName and the perfecting check below depend on a
            // selected press.
            if (m_projectEditorModel.IsPressSelected == false)
                throw new ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No press was selected"));
            
            project.StrPress = m_projectEditorModel.SelectedPressName;

            // Tier 1 maps to the front bottom bar and tier 2 to the front top bar. An index below
            // zero becomes null.
            project.StrColorBarFrontBottom = GetColorBarNameFromIndex(m_cbTop.ColorBarTier1SelectedIndex);
            project.StrColorBarFrontTop = GetColorBarNameFromIndex(m_cbTop.ColorBarTier2SelectedIndex);
            project.EColorBarLocationFront = m_cbTop.ColorBarLocation;
            // Computed once and used to choose between side-specific messages and messages with no
            // side, and to decide whether the back side is validated.
            bool isPerfected = m_projectEditorModel.IsPerfectedPress(project.StrPress);
            // Only the tier 1 (bottom) bar is required. A null top bar passes.
            if (project.StrColorBarFrontBottom == null)
            {
                string errorMessage;
                if (isPerfected)
                {
                    errorMessage = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No top side color bar was selected");
                }
                else
                {
                    errorMessage = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No color bar was selected");
                }
                        
                throw new ApplicationException(errorMessage);
            }

            // Check that paper illum obs and density status match the system's settings.
            // If the paper has a different paper illum obs and density status then select
            // those as the system Illum OBs and density status.
            try
            {
                m_projectEditorModel.ValidateFrontSheetPaperTargetColor();
            }
            catch (Exception ex)
            {
                // A mismatch of illuminant and observer or density status is first handled by
                // trying to switch the project to settings shared by the target colors. On success
                // the view labels are refreshed and validation continues. Any other exception is
                // reported as no paper selected.
                if (ex is ExceptionInvalidIllumObsOrDensityStatus)
                {
                    // The call may change project.EDensityStatus and project.EIllObs, which is why
                    // the labels are rebuilt from the project right after a success.
                    if (TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(isPerfected))
                    {
                        m_projectEditorUserControl.DensityStatus = ResourceBundleEDensityStatus.GetResourceBundle().GetString(project.EDensityStatus);
                        m_projectEditorUserControl.IllumObs = project.EIllObs.ToString();
                    }
                    else
                    {
                        string errorMessage;
                        if (isPerfected)
                        {
                            errorMessage = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Top Paper's Illuminant Observer or Density Status does not match the system settings.");
                        }
                        else
                        {
                            errorMessage = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Paper's Illuminant Observer or Density Status does not match the system settings.");
                        }

                        // The original exception is kept as the inner exception.
                        throw new ApplicationException(errorMessage, ex);
                    }
                }
                else
                {
                    string errorMessage;
                    if (isPerfected)
                    {
                        errorMessage = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No top side paper was selected");
                    }
                    else
                    {
                        errorMessage = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No paper was selected");
                    }
                    throw new ApplicationException(errorMessage, ex);
                }
            }
             

            // Check that if the selected paper has paper illum obs and density status that
            // they match the system's settings. If the selected paper has a different paper illum obs 
            // and density status then select those as the system Illum OBs and density status.
            if (m_projectEditorModel.AreFrontInksEmpty())
            {
                string errorMessage;
                if (isPerfected)
                {
                    errorMessage = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No top side ink was selected");
                }
                else
                {
                    errorMessage = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No ink was selected");
                }
                
                throw new ApplicationException(errorMessage);
            }

            try
            {
                m_projectEditorModel.ValidateFrontInks();
            }
            catch (Exception ex)
            {
                // Same recovery as for the paper. If the settings cannot be changed, the message
                // names the ink color and its library, taken from the exception's ColorName and
                // ColorGroup.
                if (ex is ExceptionInvalidIllumObsOrDensityStatus)
                {
                    if (TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(isPerfected))
                    {
                        m_projectEditorUserControl.DensityStatus = ResourceBundleEDensityStatus.GetResourceBundle().GetString(project.EDensityStatus);
                        m_projectEditorUserControl.IllumObs = project.EIllObs.ToString();
                    }
                    else
                    {
                        var message = string.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Illuminant Observer or Density Status for Color [{0}] in Color Library [{1}] is invalid for system settings."), (ex as ExceptionInvalidIllumObsOrDensityStatus).ColorName, (ex as ExceptionInvalidIllumObsOrDensityStatus).ColorGroup);

                        throw new ApplicationException(message);
                    }
                }
                else
                {
                    // Exceptions of any other type are replaced by a generic message, and the
                    // original exception is not attached.
                    throw new ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Failed loading a selected ink"));
                }
            }

            // The back side goes through the same steps as the front: color bar names from the
            // bottom panel, paper, empty ink check, then ink validation. The back messages always
            // name the bottom side.
            if (isPerfected)
            {
                // As on the front, tier 1 becomes the back bottom bar and tier 2 the back top bar,
                // and only the bottom bar is required.
                project.StrColorBarBackBottom = GetColorBarNameFromIndex(m_cbBottom.ColorBarTier1SelectedIndex);
                project.StrColorBarBackTop = GetColorBarNameFromIndex(m_cbBottom.ColorBarTier2SelectedIndex);
                project.EColorBarLocationBack = m_cbBottom.ColorBarLocation;
                if (project.StrColorBarBackBottom == null)
                    throw new ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No bottom side color bar was selected"));

                // Check that paper illum obs and density status match the system's settings.
                // If the paper has a different paper illum obs and density status then select
                // those as the system Illum OBs and density status.
                try
                {
                    m_projectEditorModel.ValidateBackSheetPaperTargetColor();
                }
                catch (Exception ex)
                {
                    if (ex is ExceptionInvalidIllumObsOrDensityStatus)
                    {
                        if(TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(isPerfected))
                        {
                            m_projectEditorUserControl.DensityStatus = ResourceBundleEDensityStatus.GetResourceBundle().GetString(project.EDensityStatus);
                            m_projectEditorUserControl.IllumObs = project.EIllObs.ToString();
                        }
                        else
                        {
                            throw new ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Bottom Paper's Illuminant Observer or Density Status does not match the system settings."), ex);
                        }
                    }
                    else
                    {
                        throw new ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No bottom side paper was selected"), ex);
                    }
                }

                if (m_projectEditorModel.AreBackInksEmpty())
                    throw new ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No bottom side ink was selected"));
             
               // Check that if the selected paper has paper illum obs and density status that
                // they match the system's settings. If the selected paper has a different paper illum obs 
                // and density status then select those as the system Illum OBs and density status.
                try
                {
                    m_projectEditorModel.ValidateBackInks();
                }
                catch (Exception ex)
                {
                    if (ex is ExceptionInvalidIllumObsOrDensityStatus)
                    {
                        if (TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(isPerfected))
                        {
                            m_projectEditorUserControl.DensityStatus = ResourceBundleEDensityStatus.GetResourceBundle().GetString(project.EDensityStatus);
                            m_projectEditorUserControl.IllumObs = project.EIllObs.ToString();
                        }
                        else
                        {
                            var message = string.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Illuminant Observer or Density Status for Color [{0}] in Color Library [{1}] is invalid for system settings."), (ex as ExceptionInvalidIllumObsOrDensityStatus).ColorName, (ex as ExceptionInvalidIllumObsOrDensityStatus).ColorGroup);

                            throw new ApplicationException(message);
                        }
                    }
                    else
                    {
                        throw new ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Failed loading a selected ink"));
                    }
                }
            }
        }

        /// <summary>
        /// Passes straight to the model. True means the project's density status and illuminant and
        /// observer were changed to settings the target colors share.
        /// </summary>
        private bool TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(bool perfectingJob)
        {
           return m_projectEditorModel.TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(perfectingJob);
        }

        /// <summary>
        /// Maps a panel's selected index to a color bar name from the constructor snapshot. A
        /// negative index, such as -1 for no selection, gives null. An index past the end makes
        /// ArrayList throw ArgumentOutOfRangeException.
        /// </summary>
        protected virtual string GetColorBarNameFromIndex(int index)
        {
            if (index >= 0)
            {
                // Invariance
                return (string)m_arrStrColorBarNames[index];
            }
            return null;
        }

        /// <summary>
        /// Shared by both sides. It opens the ink color changer on the given ink wells and, on OK,
        /// writes the chosen names back into the two output arrays. The callers pass the project's
        /// own arrays, so the project is changed in place. On cancel or any other result the arrays
        /// are left untouched.
        /// </summary>
        private void InksSelectionClickedHandler(InkWellsInterface iw, string[] arrStrInkUnitLabel, string[] arrStrInkColorNameOut, string[] arrStrColorLibraryNamesOut)
        {
            FrmInkColorChanger frmInkColorChanger = new FrmInkColorChanger();
            // Used to remove handler generating exception
            frmInkColorChanger.eOnCancelEvent += InkColorChooserCloseEvent;

            // The model is given the project's current illuminant and observer and density status,
            // so the dialog offers colors for those settings.
            var inkColorChangerModel = new InkColorChangerModel(iw,
                                                                m_projectEditorModel.Project.EIllObs,
                                                                m_projectEditorModel.Project.EDensityStatus,
                                                                ApplicationOptions.ApplicationType);

            // Create instance of InkColorChanger presenter so that things can be hooked up
            new InkColorChangerPresenter(frmInkColorChanger, inkColorChangerModel, m_colorDataSourceFactory, new ColorLibraryControllerConstructor(), _ats2INIFile);

            // need to hide process color access - it will create too many problems
            frmInkColorChanger.ColorLibraryUserControl.ProcessColorsVisible = false;

            // With a press selected, the number of visible ink wells and the model's well size
            // both equal the number of ink unit labels. For example, four labels show four wells
            // labelled with them.
            if (m_projectEditorModel.IsPressSelected)
            {
                int numberInks = arrStrInkUnitLabel.Length;
                frmInkColorChanger.InkWellSelectionUserControl.VisibleInkWells = numberInks;
                inkColorChangerModel.InkWellSize = numberInks;
                frmInkColorChanger.InkWellSelectionUserControl.Labels = arrStrInkUnitLabel;
            }

            // Blocks until the dialog closes. The dialog works on iw, which is read back below.
            m_shower.PopupDialogAndBlock(frmInkColorChanger);

            // Used to remove handler generating exception
            frmInkColorChanger.eOnCancelEvent -= InkColorChooserCloseEvent;

            if (frmInkColorChanger.DialogResult == DialogResult.OK)
            {
                // Reads the edited ink wells back as a name and library list. Entry i goes to
                // index i of both output arrays, so each array must have at least ckc.Count slots
                // or the loop throws.
                var ckc = m_inkWellInterfaceCreator.CreateColorKeyCollection(iw);

                for (int i = 0; i < ckc.Count; i++)
                {
                    arrStrInkColorNameOut[i] = ckc.GetName(i);
                    arrStrColorLibraryNamesOut[i] = ckc.GetLibraryName(i);
                }
            }
        }

        /// <summary>
        /// Opens the ink dialog for the front inks, using the front ink unit labels of the selected
        /// press. Any exception, including one from the write-back, is shown in an error box
        /// instead of reaching the panel's event.
        /// </summary>
        private void FrontInksSelectionClickedHandler()
        {
            try
            {
                InksSelectionClickedHandler(GetFrontInkWells(),
                                            m_projectEditorModel.FrontInkUnitLabels(m_projectEditorModel.SelectedPressName),
                                            m_projectEditorModel.Project.ArrStrFrontInkColorNames,
                                            m_projectEditorModel.Project.ArrStrFrontColorLibraryNames);
            }
            catch (Exception e)
            {
                m_shower.PopupErrorMessageBox(e);
            }
        }

        /// <summary>
        /// Back-side counterpart of FrontInksSelectionClickedHandler, using the back labels and the
        /// project's back arrays.
        /// </summary>
        private void BackInksSelectionClickedHandler()
        {
            try
            {
                InksSelectionClickedHandler(GetBackInkWells(),
                                            m_projectEditorModel.BackInkUnitLabels(m_projectEditorModel.SelectedPressName),
                                            m_projectEditorModel.Project.ArrStrBackInkColorNames,
                                            m_projectEditorModel.Project.ArrStrBackColorLibraryNames);
            }
            catch (Exception e)
            {
                m_shower.PopupErrorMessageBox(e);
            }
        }

        /// <summary>
        /// If reading the current back paper fails, the dialog opens with a null starting color.
        /// The model is updated only when the dialog ends with OK.
        /// </summary>
        private void BackPaperValuesSelectionClickedEventHandler()
        {
            ATSIICore.Targets.TargetColor targetColor = null;
            try
            {
                targetColor = m_projectEditorModel.GetBackSheetPaperTargetColor();
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(string.Format("There was a suppressed exception {0} during ProjectEditorController::BackPaperValuesSelectionClickedEventHandler", ex.Message));
            }

            bool doSaveValue = false;
            ATSIICore.Targets.TargetColor newTargetColor 
                = PaperValuesSelectionClickedEventHandler(targetColor, out doSaveValue);
            if (doSaveValue)
            {
                m_projectEditorModel.SetBackSheetPaperTargetColor(newTargetColor);
            }
        }

        /// <summary>
        /// Opens the paper color chooser with initColor as its starting value and the project's
        /// current settings. It returns the controller's color whatever the result, and bSaveValue
        /// tells the caller whether to keep it.
        /// </summary>
        private ATSIICore.Targets.TargetColor PaperValuesSelectionClickedEventHandler(ATSIICore.Targets.TargetColor initColor, out bool bSaveValue)
        {
            FrmPaperColorChooser frmPaperColorChooser = new FrmPaperColorChooser();
            // Subscribed only while the dialog is open and removed after it closes, so the panels'
            // paper buttons are reset on cancel.
            frmPaperColorChooser.eOnCancelEvent += PaperColorChooserCloseEvent;

            var paperColorChooserController
                = new PaperColorChooserController(frmPaperColorChooser,
                                                  m_projectEditorModel.ColorDataSourceFactory,
                                                  m_projectEditorModel.Project.EIllObs,
                                                  m_projectEditorModel.Project.EDensityStatus,
                                                  new ColorLibraryControllerConstructor(),
                                                  ApplicationOptions.ApplicationType,
                                                  _ats2INIFile);
            paperColorChooserController.CurrentTargetColor = initColor;

            // Return modified target color
            DialogResult dialogResult = m_shower.PopupDialogAndBlock(frmPaperColorChooser);
            frmPaperColorChooser.eOnCancelEvent -= PaperColorChooserCloseEvent;

            // Only OK counts as a save. Cancel or closing the window leaves bSaveValue false.
            bSaveValue = (dialogResult == DialogResult.OK);
            return paperColorChooserController.CurrentTargetColor;
        }

        /// <summary>
        /// Front-side counterpart of BackPaperValuesSelectionClickedEventHandler, using the model's
        /// front sheet paper getter and setter.
        /// </summary>
        private void FrontPaperValuesSelectionClickedEventHandler()
        {
            ATSIICore.Targets.TargetColor targetColor = null;
            try
            {
                targetColor = m_projectEditorModel.GetFrontSheetPaperTargetColor();
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(string.Format("There was a suppressed exception {0} during ProjectEditorController::FrontPaperValuesSelectionClickedEventHandler", ex.Message));
            }

            bool doSaveValue = false;
            ATSIICore.Targets.TargetColor newTargetColor
                = PaperValuesSelectionClickedEventHandler(targetColor, out doSaveValue);
            if (doSaveValue)
            {
                m_projectEditorModel.SetFrontSheetPaperTargetColor(newTargetColor);
            }
        }

        /// <summary>
        /// Stores the index in the model first, then for a valid index copies the press name from
        /// the snapshot into the project and reloads tabs and selections. A negative index is still
        /// stored in the model before the ArgumentException is thrown.
        /// </summary>
        private void PressSelectionChangedEventHandler(int index)
        {
            m_projectEditorModel.SelectedPressIndex = index;
            if (index >= 0)
            {
                // Invariance
                m_projectEditorModel.Project.StrPress = (string)m_arrStrPressNames[index];
                LoadData();
            }
            else
                throw new ArgumentException("Invalid index for press", "index");
        }

        /// <summary>
        /// Each call builds a new viewer and a new ProfilerMPLController for the current project ID
        /// and replaces the stored controller. The controller is assigned before InitProfileWindow
        /// runs, so it stays stored even if that call throws and the error box is shown.
        /// </summary>
        public void ProfilingButtonClickedEvenHandler()
        {
            try
            {
                // The factory must have been initialized in the constructor, and the instance it
                // returns is cast to ProfilingViewer.
                ProfilingViewer pProfilingView = (ProfilingViewer)m_typeConstructorFactoryProfilingViewer.GetCreatedType();

                pProfilingView.SetShower(m_shower);

                m_profilingController = new ProfilerMPLController(m_projectEditorModel.GetProfilingModel(),
                                                                   pProfilingView, m_shower);
                m_profilingController.InitProfileWindow(m_projectEditorModel.Project.iProjectID);
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Shows the job notes as source and the project notes as editable destination. Whatever
        /// DestData holds when the dialog closes is written back to the project, whatever the
        /// dialog result.
        /// </summary>
        private void ModifyNotesEventHandler()
        {
            FrmJobNotes textForm = new FrmJobNotes();
            try
            {
                textForm.SourceData = m_projectEditorModel.GetJobNotes();
                textForm.DestData = m_projectEditorModel.GetProjectNotes();
                m_shower.PopupDialogAndBlock(textForm);
                m_projectEditorModel.SetProjectNotes(textForm.DestData);
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Resets the inks button on both panels, whichever side opened the dialog.
        /// </summary>
        private void InkColorChooserCloseEvent()
        {
            m_cbTop.DeselectInksButton();
            m_cbBottom.DeselectInksButton();
        }

        /// <summary>
        /// Resets the paper button on both panels, whichever side opened the dialog.
        /// </summary>
        private void PaperColorChooserCloseEvent()
        {
            m_cbTop.DeselectPaperButton();
            m_cbBottom.DeselectPaperButton();
        }

        /// <summary>
        /// Passes the project to the profiling controller to sync the target ID. It does nothing
        /// until the profiling dialog has been opened once.
        /// </summary>
        public void SetProfilingTarget(JobData.Project project)
        {
            if (m_profilingController != null)
            {
                m_profilingController.SyncProfilingTargetID(project);
            }
        }

        /// <summary>
        /// Passes the project to the profiling controller to sync the environment. It does nothing
        /// while no profiling controller exists.
        /// </summary>
        public void SetProfilingEnvironment(JobData.Project project)
        {
            if (m_profilingController != null)
            {
                m_profilingController.SyncProfilingEnvironment(project);
            }
        }

        /// <summary>
        /// Passes the project to the profiling controller to sync the options. It does nothing
        /// while no profiling controller exists.
        /// </summary>
        public void SetProfilingOptions(JobData.Project project)
        {
            if (m_profilingController != null)
            {
                m_profilingController.SyncProfilingOptions(project);
            }
        }
    }
}
