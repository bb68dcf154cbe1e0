using System;
using System.Drawing;
using System.Windows.Forms;
using XRite.UI.Scalable.Control;

namespace LibraryUI
{
    /// <summary>
    /// Shows an item name on a button beside the "Name" label. Clicking the button puts an edit
    /// box in its place so the user can type a new name.
    /// </summary>
    public class NameUserControl : ScalablePanel, INameUserControl
    {
        protected Label m_lblName;
        protected Button m_btnEditBoxName;
        private TextBox m_txtName;
        private string m_strItemName;

        public NameUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The name given, or the name typed without leading or trailing blanks.
        /// </summary>
        public string ItemName
        {
            get
            {
                return m_strItemName;
            }
            set
            {
                m_strItemName = value;
                m_txtName.Text = value;
                m_btnEditBoxName.Text = value;
            }
        }

        /// <summary>
        /// Does what a click on the edit button does: the edit box replaces the button, with the
        /// whole name selected.
        /// </summary>
        internal void BeginEdit()
        {
            m_txtName.Bounds = m_btnEditBoxName.Bounds;
            m_btnEditBoxName.Visible = false;
            m_txtName.Visible = true;
            m_txtName.SelectAll();
            m_txtName.Focus();
        }

        internal TextBox NameTextBox
        {
            get
            {
                return m_txtName;
            }
        }

        private void OnEditBoxNameClick(object sender, EventArgs e)
        {
            BeginEdit();
        }

        private void OnNameTextChanged(object sender, EventArgs e)
        {
            // Only typing changes the name; the text put in by ItemName leaves it as it was given.
            if (m_txtName.Text != (m_strItemName ?? ""))
            {
                m_strItemName = m_txtName.Text.Trim();
            }
            m_btnEditBoxName.Text = m_txtName.Text;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // The size comes first, so the anchored controls keep their distance to the right edge.
            Size = new Size(388, 44);

            m_lblName = new Label();
            m_lblName.Name = "m_lblName";
            m_lblName.Text = "Name:";
            m_lblName.TextAlign = ContentAlignment.MiddleLeft;
            m_lblName.SetBounds(8, 8, 68, 28);

            m_btnEditBoxName = new Button();
            m_btnEditBoxName.Name = "m_btnEditBoxName";
            m_btnEditBoxName.TextAlign = ContentAlignment.MiddleLeft;
            m_btnEditBoxName.SetBounds(80, 8, 300, 28);
            m_btnEditBoxName.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            m_btnEditBoxName.Click += new EventHandler(OnEditBoxNameClick);

            m_txtName = new TextBox();
            m_txtName.Name = "m_txtName";
            m_txtName.Visible = false;
            m_txtName.Font = new Font(FontFamily.GenericSansSerif, 11f);
            m_txtName.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            m_txtName.TextChanged += new EventHandler(OnNameTextChanged);

            Controls.Add(m_lblName);
            Controls.Add(m_btnEditBoxName);
            Controls.Add(m_txtName);
            Name = "NameUserControl";
            ResumeLayout(false);
        }
    }
}
