// Small working replacement of the maker's shared library XRite.UI.Scalable.Form.DlgTemplate.
using System;
using System.Drawing;
using System.Windows.Forms;
using XRite.UI.Scalable.Control;

namespace XRite.UI.Scalable.Form
{
    /// <summary>
    /// The frame of the program's dialogs: a title strip TitleStripHeight pixels high with the title on
    /// the left and, on the right, an optional Help button and the close button m_btnClose (which says
    /// Close or Cancel) with the divider label m_lblClose beside it. Subclasses place their own controls
    /// below the strip.
    /// </summary>
    public class DlgTemplate : System.Windows.Forms.Form
    {
        public delegate void OnCancelEvent();

        public delegate void OnHelpEvent();

        public event OnCancelEvent eOnCancelEvent;

        public event OnHelpEvent eOnHelpEvent;

        protected const int TitleStripHeight = 40;

        private static readonly Color TitleStripColor = Color.FromArgb(64, 64, 64);
        private static readonly Size CloseButtonSize = new Size(100, 32);

        protected BtnMediumWidth m_btnClose;
        protected ScalableLabel m_lblClose;
        private BtnMediumWidth m_btnHelp;
        private string m_titleText = "";
        private bool m_bCancelMode;

        public DlgTemplate()
        {
            SuspendLayout();
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.FromArgb(205, 205, 205);
            ClientSize = new Size(400, 300);

            m_btnClose = new BtnMediumWidth();
            m_btnClose.Size = CloseButtonSize;
            m_btnClose.BackColor = Color.FromArgb(205, 205, 205);
            m_btnClose.ForeColor = Color.Black;
            m_btnClose.Click += OnCloseButtonClicked;

            // A thin divider between the title and the close button.
            m_lblClose = new ScalableLabel();
            m_lblClose.Size = new Size(2, CloseButtonSize.Height);
            m_lblClose.BackColor = Color.Silver;

            m_btnHelp = new BtnMediumWidth();
            m_btnHelp.Size = CloseButtonSize;
            m_btnHelp.BackColor = Color.FromArgb(205, 205, 205);
            m_btnHelp.ForeColor = Color.Black;
            m_btnHelp.Text = "Help";
            m_btnHelp.Visible = false;
            m_btnHelp.Click += OnHelpButtonClicked;

            PlaceTitleStripControls();
            UpdateCloseButtonText();
            Controls.Add(m_btnClose);
            Controls.Add(m_lblClose);
            Controls.Add(m_btnHelp);
            ResumeLayout(false);
        }

        /// <summary>The title drawn in the title strip.</summary>
        public string TitleText
        {
            get { return m_titleText; }
            set
            {
                m_titleText = value ?? "";
                Invalidate(new Rectangle(0, 0, ClientSize.Width, TitleStripHeight));
            }
        }

        /// <summary>True: the close button says Cancel and calls OnCancel.</summary>
        public bool CancelMode
        {
            get { return m_bCancelMode; }
            set { m_bCancelMode = value; UpdateCloseButtonText(); }
        }

        /// <summary>True: the close button says Close and just closes the dialog.</summary>
        public bool CloseMode
        {
            get { return !m_bCancelMode; }
            set { m_bCancelMode = !value; UpdateCloseButtonText(); }
        }

        /// <summary>Shows the Help button, which raises eOnHelpEvent.</summary>
        public bool ShowHelpButton
        {
            get { return m_btnHelp.Visible; }
            set { m_btnHelp.Visible = value; }
        }

        /// <summary>
        /// The client size of the dialog. The title strip buttons follow the right edge unless they were
        /// placed elsewhere.
        /// </summary>
        public Size SizeOfDialog
        {
            get { return ClientSize; }
            set
            {
                bool bCloseAtDefault = m_btnClose.Location == DefaultCloseButtonLocation();
                bool bLabelAtDefault = m_lblClose.Location == DefaultCloseLabelLocation();
                ClientSize = value;
                if (bCloseAtDefault)
                {
                    m_btnClose.Location = DefaultCloseButtonLocation();
                }
                if (bLabelAtDefault)
                {
                    m_lblClose.Location = DefaultCloseLabelLocation();
                }
                m_btnHelp.Location = DefaultHelpButtonLocation();
            }
        }

        /// <summary>
        /// Keeps the dialog within the working area of its screen: shrinks it (scrolling its contents)
        /// when it is larger and moves it inside.
        /// </summary>
        public void AdjustFormToUsersResolution()
        {
            Rectangle area = Screen.FromControl(this).WorkingArea;
            if (Width > area.Width || Height > area.Height)
            {
                AutoScroll = true;
                Size = new Size(Math.Min(Width, area.Width), Math.Min(Height, area.Height));
            }
            if (StartPosition == FormStartPosition.Manual)
            {
                int x = Math.Max(area.Left, Math.Min(Left, area.Right - Width));
                int y = Math.Max(area.Top, Math.Min(Top, area.Bottom - Height));
                Location = new Point(x, y);
            }
        }

        /// <summary>
        /// The cancel path: raises eOnCancelEvent, then closes the dialog with DialogResult.Cancel.
        /// </summary>
        protected virtual void OnCancel(object sender, EventArgs e)
        {
            OnCancelEvent handler = eOnCancelEvent;
            if (handler != null)
            {
                handler();
            }
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle strip = new Rectangle(0, 0, ClientSize.Width, TitleStripHeight);
            using (Brush brush = new SolidBrush(TitleStripColor))
            {
                e.Graphics.FillRectangle(brush, strip);
            }
            Rectangle titleBounds = new Rectangle(12, 0, Math.Max(0, m_lblClose.Left - 12), TitleStripHeight);
            if (m_btnHelp.Visible)
            {
                titleBounds.Width = Math.Max(0, m_btnHelp.Left - 12);
            }
            using (Font titleFont = new Font(Font.FontFamily, 12f, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, m_titleText, titleFont, titleBounds, Color.White,
                                      TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            if (FormBorderStyle == FormBorderStyle.None)
            {
                e.Graphics.DrawRectangle(Pens.Black, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        private void OnCloseButtonClicked(object sender, EventArgs e)
        {
            if (m_bCancelMode)
            {
                OnCancel(sender, e);
            }
            else
            {
                if (DialogResult == DialogResult.None)
                {
                    DialogResult = DialogResult.Cancel;
                }
                Close();
            }
        }

        private void OnHelpButtonClicked(object sender, EventArgs e)
        {
            OnHelpEvent handler = eOnHelpEvent;
            if (handler != null)
            {
                handler();
            }
        }

        private void UpdateCloseButtonText()
        {
            m_btnClose.Text = m_bCancelMode ? "Cancel" : "Close";
        }

        private void PlaceTitleStripControls()
        {
            m_btnClose.Location = DefaultCloseButtonLocation();
            m_lblClose.Location = DefaultCloseLabelLocation();
            m_btnHelp.Location = DefaultHelpButtonLocation();
        }

        private Point DefaultCloseButtonLocation()
        {
            return new Point(ClientSize.Width - CloseButtonSize.Width - 4, (TitleStripHeight - CloseButtonSize.Height) / 2);
        }

        /// <summary>
        /// In the title strip, left of where the close button sits by default, even when a dialog
        /// places its close button elsewhere (the editor and the paper picker put it at the bottom).
        /// </summary>
        private Point DefaultHelpButtonLocation()
        {
            return new Point(DefaultCloseLabelLocation().X - 8 - CloseButtonSize.Width, (TitleStripHeight - CloseButtonSize.Height) / 2);
        }

        private Point DefaultCloseLabelLocation()
        {
            return new Point(ClientSize.Width - CloseButtonSize.Width - 10, (TitleStripHeight - CloseButtonSize.Height) / 2);
        }
    }
}
