using System;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Targets;
using ColorBar;
using ColorLibrary.UI;

namespace ColorBarEditor
{
    /// <summary>
    /// Runs the ink changer: the colour library shows the inks (solids), a chosen ink goes into
    /// the selected well, and the wells show their inks. When the dialog closes without OK the
    /// wells get back the inks they had.
    /// </summary>
    public class InkColorChangerPresenter
    {
        private readonly FrmInkColorChanger m_frmInkColorChanger;
        private readonly InkColorChangerModel m_model;

        public InkColorChangerPresenter(FrmInkColorChanger frmInkColorChanger, InkColorChangerModel model,
                                        ColorDataSourceFactory colorDataSourceFactory,
                                        ColorLibraryControllerConstructor colorLibraryControllerConstructor,
                                        ATS2IniFile ats2INIFile)
        {
            m_frmInkColorChanger = frmInkColorChanger;
            m_model = model;

            ColorLibraryUserControl colorLibraryUserControl = m_frmInkColorChanger.ColorLibraryUserControl;
            ColorLibraryModel colorLibraryModel = new ColorLibraryModel(colorDataSourceFactory, m_model.IllumObs, m_model.DensityStatus,
                                                                        m_model.ApplicationType, ats2INIFile);
            colorLibraryControllerConstructor.GetColorLibraryController(colorLibraryUserControl, colorLibraryModel, EPatchType.Solid);
            colorLibraryUserControl.eTargetColorSelectedEventHandler += TargetColorSelectedEventHandler;

            m_frmInkColorChanger.InkWellSelectionUserControl.eInkWellSelectedEventHandler += InkWellSelectedEventHandler;
            for (int i = 0; i < m_model.Count; i++)
            {
                ShowInkWell(i);
            }
            m_frmInkColorChanger.InkWellSelectionUserControl.SelectedInkWell = m_model.SelectedInkWell;

            m_frmInkColorChanger.Shown += new EventHandler(OnShown);
            m_frmInkColorChanger.FormClosed += new FormClosedEventHandler(OnFormClosed);
        }

        private void ShowInkWell(int index)
        {
            TargetColor targetColor = m_model.GetTargetColor(index);
            Color swatchColor = (targetColor != null) ? targetColor.GetColor() : Color.Empty;
            m_frmInkColorChanger.InkWellSelectionUserControl.SetInkWell(index, m_model.GetInkName(index), swatchColor);
        }

        private void TargetColorSelectedEventHandler(TargetColor targetColor)
        {
            int index = m_model.SelectedInkWell;
            if (index >= 0)
            {
                m_model.SetInk(index, targetColor);
                ShowInkWell(index);
                // The same ink can then be chosen for the next well.
                m_frmInkColorChanger.ColorLibraryUserControl.ClearColorSelection();
            }
        }

        private void InkWellSelectedEventHandler(int index)
        {
            m_model.SelectedInkWell = index;
            // A well the press does not use stays unselected.
            m_frmInkColorChanger.InkWellSelectionUserControl.SelectedInkWell = m_model.SelectedInkWell;
        }

        /// <summary>
        /// The ink well count may have been set after this presenter was made.
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            m_frmInkColorChanger.InkWellSelectionUserControl.SelectedInkWell = m_model.SelectedInkWell;
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_frmInkColorChanger.DialogResult != DialogResult.OK)
            {
                m_model.RestoreInkWells();
            }
        }
    }
}
