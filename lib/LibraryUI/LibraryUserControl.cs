/*
 * Builds a panel with a name ListBox filling the space and a column of nine buttons docked on the
 * right. Each button click forwards to the matching Fire method of a LibraryEventHandler that this
 * control creates itself. Controllers get that handler object through GetLibraryEventHandler to
 * add their handlers, and drive the screen through the Enabled setters and ReloadSelectionList.
 * While a reload runs, m_bReloading suppresses the selection changes it causes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using XRite.UI.Scalable.Control;

namespace LibraryUI
{
    /// <summary>
    /// A library screen: the list of item names and the Create, Edit, Duplicate, Rename, Delete,
    /// Report, Export, Import and Close buttons. Clicks and selections go to the handler lists of
    /// its LibraryEventHandler.
    /// </summary>
    public class LibraryUserControl : ScalablePanel, ILibraryUserControl
    {
        /// <summary>
        /// With BUTTON_GAP, each button row takes 44 + 6 = 50 pixels.
        /// </summary>
        private const int BUTTON_HEIGHT = 44;
        private const int BUTTON_GAP = 6;

        private readonly LibraryEventHandler m_libraryEventHandler;
        private System.Windows.Forms.ListBox m_lstNames;
        private Panel m_pnlButtons;
        private Button m_btnCreate;
        private Button m_btnEdit;
        private Button m_btnDuplicate;
        private Button m_btnRename;
        private Button m_btnDelete;
        private Button m_btnReport;
        private Button m_btnExport;
        private Button m_btnImport;
        private Button m_btnClose;
        /// <summary>
        /// True only inside ReloadSelectionList; OnSelectedIndexChanged checks it.
        /// </summary>
        private bool m_bReloading;

        public LibraryUserControl()
        {
            m_libraryEventHandler = new LibraryEventHandler();
            InitializeComponent();
        }

        /// <summary>
        /// Returns the same instance on every call, created in the constructor.
        /// </summary>
        public LibraryEventHandler GetLibraryEventHandler()
        {
            return m_libraryEventHandler;
        }

        public virtual bool CreateEnabled { set { m_btnCreate.Enabled = value; } }
        public virtual bool EditEnabled { set { m_btnEdit.Enabled = value; } }
        public virtual bool DuplicateEnabled { set { m_btnDuplicate.Enabled = value; } }
        public virtual bool RenameEnabled { set { m_btnRename.Enabled = value; } }
        public virtual bool DeleteEnabled { set { m_btnDelete.Enabled = value; } }
        public virtual bool ReportEnabled { set { m_btnReport.Enabled = value; } }
        public virtual bool ExportEnabled { set { m_btnExport.Enabled = value; } }
        public virtual bool ImportEnabled { set { m_btnImport.Enabled = value; } }

        public virtual void ReloadSelectionList(ArrayList list, int iIndexToSelect)
        {
            m_bReloading = true;
            try
            {
                m_lstNames.BeginUpdate();
                m_lstNames.Items.Clear();
                foreach (object name in list)
                {
                    m_lstNames.Items.Add(name);
                }
                // Only an index at or past the count becomes -1; for example, 5 with 3 names
                // leaves nothing selected.
                m_lstNames.SelectedIndex = (iIndexToSelect < m_lstNames.Items.Count) ? iIndexToSelect : -1;
                m_lstNames.EndUpdate();
            }
            finally
            {
                // The finally clears the flag even if loading throws; otherwise later user
                // selections would never be reported.
                m_bReloading = false;
            }
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bReloading)
            {
                m_libraryEventHandler.FireSelectionChanged(m_lstNames.SelectedIndex);
            }
        }

        private void OnButtonsLayout(object sender, LayoutEventArgs e)
        {
            // The lowest top Close may take is the ninth row: 6 + 8 * 50 = 406, just below Import.
            int iLowestTop = BUTTON_GAP + 8 * (BUTTON_HEIGHT + BUTTON_GAP);
            // In a panel 600 pixels high, Close moves to 600 - 44 - 6 = 550; at 300 pixels high it
            // stays at 406.
            m_btnClose.Top = Math.Max(iLowestTop, m_pnlButtons.ClientSize.Height - BUTTON_HEIGHT - BUTTON_GAP);
        }

        private Button CreateButton(string strText, int iRow, EventHandler onClick)
        {
            Button button = new Button();
            button.Text = strText;
            // The name comes from the caption, for example m_btnCreate.
            button.Name = "m_btn" + strText;
            // Row 2 gets top 6 + 2 * 50 = 106; a width of 150 plus two gaps gives the panel's
            // width.
            button.SetBounds(BUTTON_GAP, BUTTON_GAP + iRow * (BUTTON_HEIGHT + BUTTON_GAP), 150, BUTTON_HEIGHT);
            button.Click += onClick;
            m_pnlButtons.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// The starting height, 9 * 50 + 6 = 456, fits all nine rows without moving Close.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            m_lstNames = new System.Windows.Forms.ListBox();
            m_lstNames.Name = "m_lstNames";
            m_lstNames.Dock = DockStyle.Fill;
            m_lstNames.IntegralHeight = false;
            m_lstNames.Font = new Font(FontFamily.GenericSansSerif, 12f);
            m_lstNames.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);

            m_pnlButtons = new Panel();
            m_pnlButtons.Name = "m_pnlButtons";
            m_pnlButtons.Dock = DockStyle.Right;
            m_pnlButtons.Width = 150 + 2 * BUTTON_GAP;

            m_btnCreate = CreateButton("Create", 0, delegate { m_libraryEventHandler.FireCreate(); });
            m_btnEdit = CreateButton("Edit", 1, delegate { m_libraryEventHandler.FireEdit(); });
            m_btnDuplicate = CreateButton("Duplicate", 2, delegate { m_libraryEventHandler.FireDuplicate(); });
            m_btnRename = CreateButton("Rename", 3, delegate { m_libraryEventHandler.FireRename(); });
            m_btnDelete = CreateButton("Delete", 4, delegate { m_libraryEventHandler.FireDelete(); });
            m_btnReport = CreateButton("Report", 5, delegate { m_libraryEventHandler.FireReport(); });
            m_btnExport = CreateButton("Export", 6, delegate { m_libraryEventHandler.FireExport(); });
            m_btnImport = CreateButton("Import", 7, delegate { m_libraryEventHandler.FireImport(); });
            m_btnClose = CreateButton("Close", 8, delegate { m_libraryEventHandler.FireClose(); });
            // Close stays at the bottom of the column whatever the height.
            m_pnlButtons.Layout += new LayoutEventHandler(OnButtonsLayout);

            Controls.Add(m_lstNames);
            Controls.Add(m_pnlButtons);
            m_lstNames.BringToFront();
            Name = "LibraryUserControl";
            Size = new Size(560, 9 * (BUTTON_HEIGHT + BUTTON_GAP) + BUTTON_GAP);
            ResumeLayout(false);
        }
    }
}
