/*
 * Builds a fixed-size dialog with the colour library control above the row of ink wells and an OK
 * button. It only exposes the two controls, so filling them and listening to them is done from
 * outside.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ColorLibrary.UI;
using XRite.UI.Scalable.Form;

namespace ColorBarEditor
{
    /// <summary>
    /// The ink changer dialog: the colour libraries above the ink wells, OK, and the dialog's Cancel.
    /// </summary>
    public class FrmInkColorChanger : DlgTemplate
    {
        private ColorLibraryUserControl m_colorLibraryUserControl;
        private InkWellSelectionUserControl m_inkWellSelectionUserControl;
        private Label m_lblInkWells;
        private Button m_btnOK;

        public FrmInkColorChanger()
        {
            InitializeComponent();
            CloseMode = false;
            CancelMode = true;
            ShowHelpButton = false;
        }

        public ColorLibraryUserControl ColorLibraryUserControl
        {
            get
            {
                return m_colorLibraryUserControl;
            }
        }

        public InkWellSelectionUserControl InkWellSelectionUserControl
        {
            get
            {
                return m_inkWellSelectionUserControl;
            }
        }

        /// <summary>
        /// DialogResult is set before Close so that FormClosed handlers can tell OK from any other
        /// way out; the presenter undoes the ink changes for any other way out.
        /// </summary>
        private void OnOK(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            SizeOfDialog = new Size(900, 660);
            TitleText = "INK PICKER";

            m_colorLibraryUserControl = new ColorLibraryUserControl();
            m_colorLibraryUserControl.Name = "m_colorLibraryUserControl";
            m_colorLibraryUserControl.SetBounds(16, 52, 868, 392);
            m_colorLibraryUserControl.SetColorBoxText("Inks");

            m_lblInkWells = new Label();
            m_lblInkWells.Name = "m_lblInkWells";
            m_lblInkWells.Text = "Ink Wells: select a well, then choose its ink";
            m_lblInkWells.Font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold);
            m_lblInkWells.SetBounds(22, 452, 700, 22);

            m_inkWellSelectionUserControl = new InkWellSelectionUserControl();
            m_inkWellSelectionUserControl.Name = "m_inkWellSelectionUserControl";
            m_inkWellSelectionUserControl.SetBounds(16, 476, 740, 140);

            m_btnOK = new Button();
            m_btnOK.Name = "m_btnOK";
            m_btnOK.Text = "OK";
            m_btnOK.SetBounds(764, 568, 120, 48);
            m_btnOK.Click += new EventHandler(OnOK);

            Controls.Add(m_colorLibraryUserControl);
            Controls.Add(m_lblInkWells);
            Controls.Add(m_inkWellSelectionUserControl);
            Controls.Add(m_btnOK);
            Name = "FrmInkColorChanger";
            ResumeLayout(false);
        }
    }
}
