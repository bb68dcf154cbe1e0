/*
 * Connects a paper color chooser form to a color library. The constructor builds a
 * ColorLibraryModel, passes it with the form's library control to a controller factory for paper
 * color libraries, and subscribes to the control's color selection event. A selection from the
 * control and a value set through CurrentTargetColor both go through one handler, which stores the
 * color and updates the form's swatch and names.
 */
namespace ProjectEditor.PaperColorChooser
{
    using ATSIICore;
    using ATSIICore.ColorLibrary;
    using ATSIICore.Targets;
    using ColorBar;
    using ColorLibrary.UI;
    using XRite.UI;

    /// <summary>
    /// Controller for selecting paper colors
    /// </summary>
    public class PaperColorChooserController
    {
        #region Fields

        private readonly FrmPaperColorChooser m_frmPaperColorChooser;

        private readonly ColorLibraryModel m_colorLibraryModel;

        /// <summary>
        /// Last selected color, or null when none is selected.
        /// </summary>
        private TargetColor m_tc;

        #endregion

        #region Constructors and destructors

        public PaperColorChooserController(FrmPaperColorChooser frmPaperColorChooser, ColorDataSourceFactory colorDataSourceFactory, XRite.ColorEnumerations.EIllumObs illumObs, XRite.ColorEnumerations.EDensityStatus densityStatus, ColorLibraryControllerConstructor colorLibraryControllerConstructor, EApplicationType applicationType, ATS2IniFile ats2INIFile)
        {
            m_frmPaperColorChooser = frmPaperColorChooser;

            ColorLibraryUserControl colorLibraryUserControl = m_frmPaperColorChooser.ColorLibraryUserControl;
            m_colorLibraryModel = new ColorLibraryModel(colorDataSourceFactory, illumObs, densityStatus, applicationType, ats2INIFile);
            colorLibraryControllerConstructor.GetColorLibraryController(colorLibraryUserControl, m_colorLibraryModel, EPatchType.PaperColorLibrary);

            // Each color selected in the library control is passed here and refreshes the form.
            colorLibraryUserControl.eTargetColorSelectedEventHandler += TargetColorSelectedEventHandler;
        }

        #endregion

        private void TargetColorSelectedEventHandler(TargetColor tc)
        {
            m_tc = tc;
            // A null color resets the form to the default swatch with empty library and color
            // names.
            if (m_tc != null)
            {
                m_frmPaperColorChooser.SetPaperSwatchColor(tc.GetColor());
                m_frmPaperColorChooser.PaperLibraryColorName = tc.ColorGroupName;
                m_frmPaperColorChooser.PaperColorName = tc.ColorName;
            }
            else
            {
                m_frmPaperColorChooser.SetDefaultPaperSwatchColor();
                m_frmPaperColorChooser.PaperLibraryColorName = "";
                m_frmPaperColorChooser.PaperColorName = "";
            }
        }

        #region Public Methods and Operators

        public TargetColor CurrentTargetColor
        {
            get
            {
                return m_tc;
            }

            // Setting runs the same handler as a user selection, so the form is updated as well as
            // the stored value.
            set
            {
                TargetColorSelectedEventHandler(value);
            }
        }

        #endregion
    }
}
