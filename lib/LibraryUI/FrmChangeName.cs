/*
 * Builds a fixed-size dialog with one NameUserControl and an OK button. OK is also the accept
 * button, so Enter triggers it too. Callers read or set the name through the NameUserControl
 * property, and can call FireEditBoxClick to open the edit box at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using XRite.UI.Scalable.Form;

namespace LibraryUI
{
    /// <summary>
    /// Asks for an item name: a NameUserControl with OK, and the dialog's Cancel.
    /// </summary>
    public class FrmChangeName : DlgTemplate
    {
        private NameUserControl m_nameUserControl;
        private Button m_btnOK;

        public FrmChangeName()
        {
            InitializeComponent();
            CloseMode = false;
            CancelMode = true;
            ShowHelpButton = false;
        }

        public NameUserControl NameUserControl
        {
            get
            {
                return m_nameUserControl;
            }
        }

        /// <summary>
        /// Clicks the name's edit button, so the edit box is ready for typing.
        /// </summary>
        public void FireEditBoxClick()
        {
            m_nameUserControl.BeginEdit();
            // Makes the text box the form's active control, so focus lands on it rather than on
            // the OK button.
            ActiveControl = m_nameUserControl.NameTextBox;
        }

        private void OnOK(object sender, EventArgs e)
        {
            // The dialog reports OK only through this handler.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            SizeOfDialog = new Size(480, 170);
            TitleText = "NAME";

            m_nameUserControl = new NameUserControl();
            m_nameUserControl.Name = "m_nameUserControl";
            m_nameUserControl.Location = new Point(16, 56);
            m_nameUserControl.Width = 448;

            m_btnOK = new Button();
            m_btnOK.Name = "m_btnOK";
            m_btnOK.Text = "OK";
            m_btnOK.SetBounds(344, 112, 120, 40);
            m_btnOK.Click += new EventHandler(OnOK);

            Controls.Add(m_nameUserControl);
            Controls.Add(m_btnOK);
            AcceptButton = m_btnOK;
            Name = "FrmChangeName";
            ResumeLayout(false);
        }
    }
}
