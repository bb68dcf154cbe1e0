/*
 * A Windows Forms user control that shows two touch-screen scroll lists side by side, a source
 * list of available notes and a destination list of the job's notes, with add and remove buttons.
 * It holds no note logic itself. The owner fills both lists through SourceData and DestData, reads
 * selections through SelectedIndexSource and SelectedIndexDest, and enables or disables the
 * buttons. Button clicks and selection changes in either list are passed on as events with no
 * arguments, so a subscriber must read the index properties to learn the current state.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;

using System.Windows.Forms;

	
namespace ProjectEditor
{
	/// <summary>
	/// UserControlJobNotes is a class which implements the job notes screen, where notes are
	/// added to or removed from a job.
	/// </summary>
	public class UserControlJobNotes : System.Windows.Forms.UserControl
	{
        //Define all custom events.
        public delegate void AddNoteButtonClickedEventHandler();
        /// <summary>
        /// Raised when the add button is clicked. No data is passed with it.
        /// </summary>
        public event AddNoteButtonClickedEventHandler eAddNoteButtonClickedEventHandler;

        public delegate void RemoveNoteButtonClickedEventHandler();
        public event RemoveNoteButtonClickedEventHandler eRemoveNoteButtonClickedEventHandler;

        public delegate void ItemSelectionChangedEventHandler();
        /// <summary>
        /// Raised for a selection in either list. It carries no index and does not say which list
        /// changed.
        /// </summary>
        public event ItemSelectionChangedEventHandler eItemSelectionChangedEventHandler;

        //Class member variables.
        private GenericGUI.ListBox.ListBoxTouchScreenScrollUserControl m_listBoxTouchScreenScrollUserControlSource = null;
        private GenericGUI.ListBox.ListBoxTouchScreenScrollUserControl m_listBoxTouchScreenScrollUserControlDest = null;
        private System.Windows.Forms.Label m_lblSourceNotes;
        private System.Windows.Forms.Label m_lblDestNotes;
        private System.Windows.Forms.Button m_btnAddNote;
        private System.Windows.Forms.Button m_btnRemoveNote;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Constructer that initializes all local variables and adds event handlers.
        /// </summary>
        ///
        /// <param name="bBuildUI">
        ///        Boolean dictating weather or not to build the UI.
        /// </param>
        protected UserControlJobNotes( Boolean bBuildUI )
        {
            // When false, no child control is created or wired. A derived class passing false gets
            // no labels, buttons or lists, so the accessors below have nothing to reach.
            if (bBuildUI == true)
            {

                InitializeComponent();

                // InitializeComponent does not create either list box, so on this path both are
                // created here.
                if (m_listBoxTouchScreenScrollUserControlSource == null)
                {
                    m_listBoxTouchScreenScrollUserControlSource = new GenericGUI.ListBox.ListBoxTouchScreenScrollUserControl();
                }

                if (m_listBoxTouchScreenScrollUserControlDest == null)
                {
                    m_listBoxTouchScreenScrollUserControlDest = new GenericGUI.ListBox.ListBoxTouchScreenScrollUserControl();
                }
                // This must run after InitializeComponent, because the label positions come from
                // resources loaded there. Each list sits 4 pixels under its label at a fixed 250
                // by 300 size. For example, a label with Bottom 40 puts its list's top at 44.
                m_listBoxTouchScreenScrollUserControlSource.SetBounds(m_lblSourceNotes.Left, m_lblSourceNotes.Bottom + 4, 250, 300);
                m_listBoxTouchScreenScrollUserControlDest.SetBounds(m_lblDestNotes.Left, m_lblDestNotes.Bottom + 4, 250, 300);
                // The lists are added after the designer-created labels and buttons.
                Controls.Add(m_listBoxTouchScreenScrollUserControlSource);
                Controls.Add(m_listBoxTouchScreenScrollUserControlDest);

                // Both lists feed one handler, which is why the selection event cannot tell source
                // from destination.
                m_listBoxTouchScreenScrollUserControlSource.eSelectedEventHandler += new GenericGUI.ListBox.ListBoxTouchScreenUserControl.SelectedEventHandler(SelectedEventHandler);
                m_listBoxTouchScreenScrollUserControlDest.eSelectedEventHandler += new GenericGUI.ListBox.ListBoxTouchScreenUserControl.SelectedEventHandler(SelectedEventHandler);
            }
        }

        /// <summary>
        /// The parameterless constructor always builds the full UI.
        /// </summary>
        public UserControlJobNotes()
            : this(true)
        {
        }


        /// <summary>
        /// Function which disposes this class.
        /// </summary>
        ///
        /// <param name="disposing">
        ///        Boolean determining if we are disposing.
        /// </param>
		protected override void Dispose( bool disposing )
		{
            // Required for Windows Form Designer support
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}
        #region Form Designer generated code

        /// <summary>
        /// Required method for Designer support
        /// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserControlJobNotes));
            this.m_lblSourceNotes = new System.Windows.Forms.Label();
            this.m_lblDestNotes = new System.Windows.Forms.Label();
            this.m_btnAddNote = new System.Windows.Forms.Button();
            this.m_btnRemoveNote = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lblSourceNotes
            // 
            this.m_lblSourceNotes.AccessibleDescription = resources.GetString("m_lblSourceNotes.AccessibleDescription");
            this.m_lblSourceNotes.AccessibleName = resources.GetString("m_lblSourceNotes.AccessibleName");
            this.m_lblSourceNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblSourceNotes.Anchor")));
            this.m_lblSourceNotes.AutoSize = ((bool)(resources.GetObject("m_lblSourceNotes.AutoSize")));
            this.m_lblSourceNotes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblSourceNotes.Dock")));
            this.m_lblSourceNotes.Enabled = ((bool)(resources.GetObject("m_lblSourceNotes.Enabled")));
            this.m_lblSourceNotes.Font = ((System.Drawing.Font)(resources.GetObject("m_lblSourceNotes.Font")));
            this.m_lblSourceNotes.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSourceNotes.Image")));
            this.m_lblSourceNotes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblSourceNotes.ImageAlign")));
            this.m_lblSourceNotes.ImageIndex = ((int)(resources.GetObject("m_lblSourceNotes.ImageIndex")));
            this.m_lblSourceNotes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblSourceNotes.ImeMode")));
            this.m_lblSourceNotes.Location = ((System.Drawing.Point)(resources.GetObject("m_lblSourceNotes.Location")));
            this.m_lblSourceNotes.Name = "m_lblSourceNotes";
            this.m_lblSourceNotes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblSourceNotes.RightToLeft")));
            this.m_lblSourceNotes.Size = ((System.Drawing.Size)(resources.GetObject("m_lblSourceNotes.Size")));
            this.m_lblSourceNotes.TabIndex = ((int)(resources.GetObject("m_lblSourceNotes.TabIndex")));
            this.m_lblSourceNotes.Text = resources.GetString("m_lblSourceNotes.Text");
            this.m_lblSourceNotes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblSourceNotes.TextAlign")));
            this.m_lblSourceNotes.Visible = ((bool)(resources.GetObject("m_lblSourceNotes.Visible")));
            // 
            // m_lblDestNotes
            // 
            this.m_lblDestNotes.AccessibleDescription = resources.GetString("m_lblDestNotes.AccessibleDescription");
            this.m_lblDestNotes.AccessibleName = resources.GetString("m_lblDestNotes.AccessibleName");
            this.m_lblDestNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblDestNotes.Anchor")));
            this.m_lblDestNotes.AutoSize = ((bool)(resources.GetObject("m_lblDestNotes.AutoSize")));
            this.m_lblDestNotes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblDestNotes.Dock")));
            this.m_lblDestNotes.Enabled = ((bool)(resources.GetObject("m_lblDestNotes.Enabled")));
            this.m_lblDestNotes.Font = ((System.Drawing.Font)(resources.GetObject("m_lblDestNotes.Font")));
            this.m_lblDestNotes.Image = ((System.Drawing.Image)(resources.GetObject("m_lblDestNotes.Image")));
            this.m_lblDestNotes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblDestNotes.ImageAlign")));
            this.m_lblDestNotes.ImageIndex = ((int)(resources.GetObject("m_lblDestNotes.ImageIndex")));
            this.m_lblDestNotes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblDestNotes.ImeMode")));
            this.m_lblDestNotes.Location = ((System.Drawing.Point)(resources.GetObject("m_lblDestNotes.Location")));
            this.m_lblDestNotes.Name = "m_lblDestNotes";
            this.m_lblDestNotes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblDestNotes.RightToLeft")));
            this.m_lblDestNotes.Size = ((System.Drawing.Size)(resources.GetObject("m_lblDestNotes.Size")));
            this.m_lblDestNotes.TabIndex = ((int)(resources.GetObject("m_lblDestNotes.TabIndex")));
            this.m_lblDestNotes.Text = resources.GetString("m_lblDestNotes.Text");
            this.m_lblDestNotes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblDestNotes.TextAlign")));
            this.m_lblDestNotes.Visible = ((bool)(resources.GetObject("m_lblDestNotes.Visible")));
            // 
            // m_btnAddNote
            // 
            this.m_btnAddNote.AccessibleDescription = resources.GetString("m_btnAddNote.AccessibleDescription");
            this.m_btnAddNote.AccessibleName = resources.GetString("m_btnAddNote.AccessibleName");
            this.m_btnAddNote.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnAddNote.Anchor")));
            this.m_btnAddNote.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnAddNote.BackgroundImage")));
            this.m_btnAddNote.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnAddNote.Dock")));
            this.m_btnAddNote.Enabled = ((bool)(resources.GetObject("m_btnAddNote.Enabled")));
            this.m_btnAddNote.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_btnAddNote.FlatStyle")));
            this.m_btnAddNote.Font = ((System.Drawing.Font)(resources.GetObject("m_btnAddNote.Font")));
            this.m_btnAddNote.Image = ((System.Drawing.Image)(resources.GetObject("m_btnAddNote.Image")));
            this.m_btnAddNote.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnAddNote.ImageAlign")));
            this.m_btnAddNote.ImageIndex = ((int)(resources.GetObject("m_btnAddNote.ImageIndex")));
            this.m_btnAddNote.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnAddNote.ImeMode")));
            this.m_btnAddNote.Location = ((System.Drawing.Point)(resources.GetObject("m_btnAddNote.Location")));
            this.m_btnAddNote.Name = "m_btnAddNote";
            this.m_btnAddNote.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnAddNote.RightToLeft")));
            this.m_btnAddNote.Size = ((System.Drawing.Size)(resources.GetObject("m_btnAddNote.Size")));
            this.m_btnAddNote.TabIndex = ((int)(resources.GetObject("m_btnAddNote.TabIndex")));
            this.m_btnAddNote.Text = resources.GetString("m_btnAddNote.Text");
            this.m_btnAddNote.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnAddNote.TextAlign")));
            this.m_btnAddNote.Visible = ((bool)(resources.GetObject("m_btnAddNote.Visible")));
            this.m_btnAddNote.Click += new System.EventHandler(this.m_btnAddNote_Click);
            // 
            // m_btnRemoveNote
            // 
            this.m_btnRemoveNote.AccessibleDescription = resources.GetString("m_btnRemoveNote.AccessibleDescription");
            this.m_btnRemoveNote.AccessibleName = resources.GetString("m_btnRemoveNote.AccessibleName");
            this.m_btnRemoveNote.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnRemoveNote.Anchor")));
            this.m_btnRemoveNote.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnRemoveNote.BackgroundImage")));
            this.m_btnRemoveNote.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnRemoveNote.Dock")));
            this.m_btnRemoveNote.Enabled = ((bool)(resources.GetObject("m_btnRemoveNote.Enabled")));
            this.m_btnRemoveNote.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_btnRemoveNote.FlatStyle")));
            this.m_btnRemoveNote.Font = ((System.Drawing.Font)(resources.GetObject("m_btnRemoveNote.Font")));
            this.m_btnRemoveNote.Image = ((System.Drawing.Image)(resources.GetObject("m_btnRemoveNote.Image")));
            this.m_btnRemoveNote.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnRemoveNote.ImageAlign")));
            this.m_btnRemoveNote.ImageIndex = ((int)(resources.GetObject("m_btnRemoveNote.ImageIndex")));
            this.m_btnRemoveNote.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnRemoveNote.ImeMode")));
            this.m_btnRemoveNote.Location = ((System.Drawing.Point)(resources.GetObject("m_btnRemoveNote.Location")));
            this.m_btnRemoveNote.Name = "m_btnRemoveNote";
            this.m_btnRemoveNote.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnRemoveNote.RightToLeft")));
            this.m_btnRemoveNote.Size = ((System.Drawing.Size)(resources.GetObject("m_btnRemoveNote.Size")));
            this.m_btnRemoveNote.TabIndex = ((int)(resources.GetObject("m_btnRemoveNote.TabIndex")));
            this.m_btnRemoveNote.Text = resources.GetString("m_btnRemoveNote.Text");
            this.m_btnRemoveNote.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnRemoveNote.TextAlign")));
            this.m_btnRemoveNote.Visible = ((bool)(resources.GetObject("m_btnRemoveNote.Visible")));
            this.m_btnRemoveNote.Click += new System.EventHandler(this.m_btnRemove_Click);
            // 
            // UserControlJobNotes
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_btnRemoveNote);
            this.Controls.Add(this.m_btnAddNote);
            this.Controls.Add(this.m_lblDestNotes);
            this.Controls.Add(this.m_lblSourceNotes);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "UserControlJobNotes";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
		#endregion
        /// <summary>
        /// Select index accessor to get the selected index in the left hand list box.
        /// </summary>
        public virtual int SelectedIndexSource
        {
            get
            {
                // Returns whatever the source list control reports. The value for "nothing
                // selected" is set by that control, not here.
                return m_listBoxTouchScreenScrollUserControlSource.SelectedIndex;
            }

        }

        /// <summary>
        /// Select index accessor to get the selected index in the right hand list box.
        /// </summary>
        public virtual int SelectedIndexDest
        {
            get
            {
                // Same as SelectedIndexSource but for the destination list.
                return m_listBoxTouchScreenScrollUserControlDest.SelectedIndex;
            }

        }
        /// <summary>
        /// Assessor to enable or disable the add button.
        /// </summary>
        public virtual bool AddButtonEnabled
        {
            get
            {
                return m_btnAddNote.Enabled;
            }

            set
            {
                // Writes straight through to the button. A disabled button does not raise Click,
                // so no add event reaches subscribers.
                m_btnAddNote.Enabled = value;
            }
        }

        /// <summary>
        /// Assessor to enable or disable the remove button.
        /// </summary>
        public virtual bool RemoveButtonEnabled
        {
            get
            {
                return m_btnRemoveNote.Enabled;
            }

            set
            {
                // Mirrors AddButtonEnabled for the remove button and its event.
                m_btnRemoveNote.Enabled = value;
            }
        }

        /// <summary>
        /// Accessor to set the data source for the left hand list box where the available notes are displayed.
        /// </summary>
        public virtual ArrayList SourceData
        {
            get
            {
                return m_listBoxTouchScreenScrollUserControlSource.DataSource;
            }

            set
            {
                // Hands the ArrayList to the source list control. The getter returns what that
                // control holds.
                m_listBoxTouchScreenScrollUserControlSource.DataSource = value;
            }

        }

        /// <summary>
        /// Accessor to set the data source for the right hand list box where the job notes are displayed.
        /// </summary>
        public virtual ArrayList DestData
        {
            get
            {
                return m_listBoxTouchScreenScrollUserControlDest.DataSource;
            }

            set
            {
                // Same as SourceData, for the list of notes already on the job.
                m_listBoxTouchScreenScrollUserControlDest.DataSource = value;
            }

        }

        /// <summary>
        /// Event handler for the add note button.
        /// </summary>
        ///
        /// <param name="sender">
        ///        Object containing the sender info.
        /// </param>
        /// <param name="e">
        ///        EventArgs
        /// </param>
        private void m_btnAddNote_Click(object sender, System.EventArgs e)
        {
            // With no subscriber the event field is null, and invoking it would throw, so the call
            // is guarded.
            if (eAddNoteButtonClickedEventHandler != null)
            {
                eAddNoteButtonClickedEventHandler();
            }
        }

        /// <summary>
        /// Event handler for the remove note button.
        /// </summary>
        ///
        /// <param name="sender">
        ///        Object containing the sender info.
        /// </param>
        /// <param name="e">
        ///        EventArgs
        /// </param>
        private void m_btnRemove_Click(object sender, System.EventArgs e)
        {
            // Guarded for the same reason as the add event.
            if (eRemoveNoteButtonClickedEventHandler != null)
            {
                eRemoveNoteButtonClickedEventHandler();
            }
        }

        /// <summary>
        /// Event handler for a selection change in either list box.
        /// </summary>
        ///
        /// <param name="index">
        ///        Index of the selected item.
        /// </param>
        private void SelectedEventHandler(int index)
        {
            // The index from the list is dropped, and subscribers must query SelectedIndexSource
            // or SelectedIndexDest instead.
            if (eItemSelectionChangedEventHandler != null)
            {
                eItemSelectionChangedEventHandler();
            }
        }
    }
}
