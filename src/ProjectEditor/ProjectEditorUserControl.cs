/*
 * Hosts a name and press sub-control, a notes button and a color bar tab panel, and passes values
 * between them and the code that owns this control. Its write-only properties forward display
 * values such as press, density status, illuminant observer, press list and name to the name and
 * press sub-control. User actions come back out as this control's own events. A press chosen in
 * the sub-control is raised again with its index, and a click on the notes button raises the
 * modify-notes event with no arguments.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ATSIICore;
using JobData;
using PressInterface;
using XRite.UI.Scalable.Control;

namespace ProjectEditor
{
	/// <summary>
	/// A UserControl that is used to edit the notes, name, inks and press information
	/// associated with a job.</summary>
	public class ProjectEditorUserControl : ScalablePanel
	{
		#region Attributes

		private BtnMediumWidth m_btnTags;
		private ScalableTabbedPanel m_pnlColorBarTabbedPanel;
		private NamePressUserControl m_namePressUserControl;

		#endregion

		#region Events

		public delegate void PressSelectionChangedEventHandler(int index);

		public event PressSelectionChangedEventHandler ePressSelectionChangedEventHandler;

		public delegate void ModifyNotesEventHandler();

		public event ModifyNotesEventHandler eModifyNotesEventHandler;
		#endregion

		#region Constructors and Cleanup

		/// <summary>
		/// Passing false creates no child controls and attaches no handlers, so the forwarding
		/// setters then have no sub-control to reach.
		/// </summary>
		protected ProjectEditorUserControl(bool bBuildUI)
		{
			if(bBuildUI)
			{
				InitializeComponent();
				// This subscription has to come after InitializeComponent, because that call is
				// what creates m_namePressUserControl.
				m_namePressUserControl.ePressSelectedEventHandler +=
					new NamePressUserControl.PressSelectedEventHandler(
					PressSelectedEventHandler);
			}
		}

		/// <summary>
		/// Construct a ProjectEditorUserControl</summary>
		public ProjectEditorUserControl() : this(true)
		{
		}

		#endregion

		#region Get and Set Methods

		public virtual ScalableTabbedPanel ColorBarTabbedPanel
		{
			get
			{
				return m_pnlColorBarTabbedPanel;
			}
			set
			{
				m_pnlColorBarTabbedPanel = value;
			}
		}
		/// <summary>
		/// Used to set the press display</summary>
		public virtual object PressItem
		{
			set
			{
				m_namePressUserControl.PressItem = value;
			}
		}

		/// <summary>
		/// This method is used to set the DensityStatus to be displayed.</summary>
		public virtual string DensityStatus
		{
			set
			{
				m_namePressUserControl.DensityStatus = value;
			}
		}

		/// <summary>
		/// This method is used to set the IllumObs to be displayed.</summary>
		public virtual string IllumObs
		{
			set
			{
				m_namePressUserControl.IllumObs = value;
			}
		}
		/// <summary>
		/// The presses to display. Pass in an array of the names of the presses.</summary>
		/// <value>
		/// The presses that are being set. An ArrayList of strings.</value>
		public virtual ArrayList Presses
		{
			set
			{
				// ArrayList.ToArray(typeof(string)) copies the list into a string array, and it
				// throws InvalidCastException if any element is not a string.
				m_namePressUserControl.Presses = (string[])value.ToArray(typeof(string));
			}
		}

		/// <summary>
		/// This method sets the project name.</summary>
		public virtual string ItemName
		{
			set	{ m_namePressUserControl.ItemName = value; }
		}
		#endregion

		#region Methods

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{ if (components != null) {  components.Dispose();  } }
			base.Dispose( disposing );
		}
		#endregion

		#region Designer Components

		/// <summary>
		/// Required designer variable.</summary>
		private Container components = null;

		/// <summary>
		/// This layout method is called by the constructor.</summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProjectEditorUserControl));
			m_btnTags = new BtnMediumWidth();
			m_pnlColorBarTabbedPanel = new ScalableTabbedPanel();
			m_namePressUserControl = new NamePressUserControl();
			SuspendLayout();
			//
			// m_btnTags is responsible for launching the notes dialog.
			//
			m_btnTags.AccessibleDescription = resources.GetString("m_btnTags.AccessibleDescription");
			m_btnTags.AccessibleName = resources.GetString("m_btnTags.AccessibleName");
			m_btnTags.Anchor = (AnchorStyles)resources.GetObject("m_btnTags.Anchor");
			m_btnTags.BackColor = System.Drawing.Color.FromArgb(205, 205, 205);
			m_btnTags.BackgroundImage = (System.Drawing.Image)resources.GetObject("m_btnTags.BackgroundImage");
			m_btnTags.Dock = (DockStyle)resources.GetObject("m_btnTags.Dock");
			m_btnTags.Enabled = (bool)resources.GetObject("m_btnTags.Enabled");
			m_btnTags.Font = (System.Drawing.Font)resources.GetObject("m_btnTags.Font");
			m_btnTags.ForeColor = System.Drawing.Color.Black;
			m_btnTags.ImeMode = (ImeMode)resources.GetObject("m_btnTags.ImeMode");
			m_btnTags.InActive = false;
			m_btnTags.Location = (System.Drawing.Point)resources.GetObject("m_btnTags.Location");
			m_btnTags.Name = "m_btnTags";
			m_btnTags.RightToLeft = (RightToLeft)resources.GetObject("m_btnTags.RightToLeft");
			m_btnTags.Selected = false;
			m_btnTags.Size = (System.Drawing.Size)resources.GetObject("m_btnTags.Size");
			m_btnTags.TabIndex = (int)resources.GetObject("m_btnTags.TabIndex");
			m_btnTags.Text = resources.GetString("m_btnTags.Text");
			m_btnTags.TextCentered = (bool)resources.GetObject("m_btnTags.TextCentered");
			m_btnTags.TextXOffset = (int)resources.GetObject("m_btnTags.TextXOffset");
			m_btnTags.Visible = (bool)resources.GetObject("m_btnTags.Visible");
			m_btnTags.XRiteFontSize = XRite.UI.EFontSize.nXSmallFont;
			m_btnTags.XRiteFontStyle = XRite.UI.EFontStyle.nNormal;
			m_btnTags.XRiteFontType = XRite.UI.EFontType.nNative;
			m_btnTags.Click += new System.EventHandler(TagsButtonClicked);
			//
			// m_pnlColorBarTabbedPanel is a set of tabs in which the color carriers are placed.
			//
			m_pnlColorBarTabbedPanel.AccessibleDescription = resources.GetString("m_pnlColorBarTabbedPanel.AccessibleDescription");
			m_pnlColorBarTabbedPanel.AccessibleName = resources.GetString("m_pnlColorBarTabbedPanel.AccessibleName");
			m_pnlColorBarTabbedPanel.Anchor = (AnchorStyles)resources.GetObject("m_pnlColorBarTabbedPanel.Anchor");
			m_pnlColorBarTabbedPanel.AutoScroll = (bool)resources.GetObject("m_pnlColorBarTabbedPanel.AutoScroll");
			m_pnlColorBarTabbedPanel.AutoScrollMargin = (System.Drawing.Size)resources.GetObject("m_pnlColorBarTabbedPanel.AutoScrollMargin");
			m_pnlColorBarTabbedPanel.AutoScrollMinSize = (System.Drawing.Size)resources.GetObject("m_pnlColorBarTabbedPanel.AutoScrollMinSize");
			m_pnlColorBarTabbedPanel.BackColor = System.Drawing.Color.FromArgb(205, 205, 205);
			m_pnlColorBarTabbedPanel.BackgroundImage = (System.Drawing.Image)resources.GetObject("m_pnlColorBarTabbedPanel.BackgroundImage");
			m_pnlColorBarTabbedPanel.BackGroundImageSelected = null;
			m_pnlColorBarTabbedPanel.BackGroundImageUnSelected = null;
			m_pnlColorBarTabbedPanel.Dock = (DockStyle)resources.GetObject("m_pnlColorBarTabbedPanel.Dock");
			m_pnlColorBarTabbedPanel.Enabled = (bool)resources.GetObject("m_pnlColorBarTabbedPanel.Enabled");
			m_pnlColorBarTabbedPanel.Font = (System.Drawing.Font)resources.GetObject("m_pnlColorBarTabbedPanel.Font");
			m_pnlColorBarTabbedPanel.ForeColor = System.Drawing.Color.Black;
			m_pnlColorBarTabbedPanel.ImeMode = (ImeMode)resources.GetObject("m_pnlColorBarTabbedPanel.ImeMode");
			m_pnlColorBarTabbedPanel.Location = (System.Drawing.Point)resources.GetObject("m_pnlColorBarTabbedPanel.Location");
			m_pnlColorBarTabbedPanel.Name = "m_pnlColorBarTabbedPanel";
			m_pnlColorBarTabbedPanel.PanelBackColor = System.Drawing.Color.Transparent;
			m_pnlColorBarTabbedPanel.RightToLeft = (RightToLeft)resources.GetObject("m_pnlColorBarTabbedPanel.RightToLeft");
			m_pnlColorBarTabbedPanel.Selected = false;
			m_pnlColorBarTabbedPanel.Size = (System.Drawing.Size)resources.GetObject("m_pnlColorBarTabbedPanel.Size");
			m_pnlColorBarTabbedPanel.TabIndex = (int)resources.GetObject("m_pnlColorBarTabbedPanel.TabIndex");
			m_pnlColorBarTabbedPanel.Visible = (bool)resources.GetObject("m_pnlColorBarTabbedPanel.Visible");
			//
			// m_namePressUserControl handles the display and input of the name, and press.
			//
			m_namePressUserControl.AccessibleDescription = resources.GetString("m_namePressUserControl.AccessibleDescription");
			m_namePressUserControl.AccessibleName = resources.GetString("m_namePressUserControl.AccessibleName");
			m_namePressUserControl.Anchor = (AnchorStyles)resources.GetObject("m_namePressUserControl.Anchor");
			m_namePressUserControl.AutoScroll = (bool)resources.GetObject("m_namePressUserControl.AutoScroll");
			m_namePressUserControl.AutoScrollMargin = (System.Drawing.Size)resources.GetObject("m_namePressUserControl.AutoScrollMargin");
			m_namePressUserControl.AutoScrollMinSize = (System.Drawing.Size)resources.GetObject("m_namePressUserControl.AutoScrollMinSize");
			m_namePressUserControl.BackColor = System.Drawing.Color.FromArgb(205, 205, 205);
			m_namePressUserControl.BackgroundImage = (System.Drawing.Image)resources.GetObject("m_namePressUserControl.BackgroundImage");
			m_namePressUserControl.BackGroundImageSelected = null;
			m_namePressUserControl.BackGroundImageUnSelected = null;
			m_namePressUserControl.Dock = (DockStyle)resources.GetObject("m_namePressUserControl.Dock");
			m_namePressUserControl.Enabled = (bool)resources.GetObject("m_namePressUserControl.Enabled");
			m_namePressUserControl.Font = (System.Drawing.Font)resources.GetObject("m_namePressUserControl.Font");
			m_namePressUserControl.ForeColor = System.Drawing.Color.Black;
			m_namePressUserControl.ImeMode = (ImeMode)resources.GetObject("m_namePressUserControl.ImeMode");
			m_namePressUserControl.Location = (System.Drawing.Point)resources.GetObject("m_namePressUserControl.Location");
			m_namePressUserControl.Name = "m_namePressUserControl";
			m_namePressUserControl.RightToLeft = (RightToLeft)resources.GetObject("m_namePressUserControl.RightToLeft");
			m_namePressUserControl.Selected = false;
			m_namePressUserControl.Size = (System.Drawing.Size)resources.GetObject("m_namePressUserControl.Size");
			m_namePressUserControl.TabIndex = (int)resources.GetObject("m_namePressUserControl.TabIndex");
			m_namePressUserControl.Visible = (bool)resources.GetObject("m_namePressUserControl.Visible");
			//
			// ProjectEditorUserControl
			//
			AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			AccessibleName = resources.GetString("$this.AccessibleName");
			AutoScroll = (bool)resources.GetObject("$this.AutoScroll");
			AutoScrollMargin = (System.Drawing.Size)resources.GetObject("$this.AutoScrollMargin");
			AutoScrollMinSize = (System.Drawing.Size)resources.GetObject("$this.AutoScrollMinSize");
			BackColor = System.Drawing.Color.FromArgb(205, 205, 205);
			BackgroundImage = (System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
			Controls.Add(m_namePressUserControl);
			Controls.Add(m_pnlColorBarTabbedPanel);
			Controls.Add(m_btnTags);
			Enabled = (bool)resources.GetObject("$this.Enabled");
			Font = (System.Drawing.Font)resources.GetObject("$this.Font");
			ForeColor = System.Drawing.Color.Black;
			ImeMode = (ImeMode)resources.GetObject("$this.ImeMode");
			Location = (System.Drawing.Point)resources.GetObject("$this.Location");
			Name = "ProjectEditorUserControl";
			RightToLeft = (RightToLeft)resources.GetObject("$this.RightToLeft");
			Size = (System.Drawing.Size)resources.GetObject("$this.Size");
			ResumeLayout(false);
		}

		/// <summary>
		/// Action taken when the press is selected by the user.</summary>
		/// <param name="index">The index of the selected press.</param>
		private void PressSelectedEventHandler(int index)
		{
			// The event field is null when nobody has subscribed, so the check stops a
			// NullReferenceException from a press selection no one listens for.
			if(ePressSelectionChangedEventHandler != null)
			{
				ePressSelectionChangedEventHandler(index);
			}
		}

		/// <summary>
		/// Action taken when the 'Modify Notes' button is clicked</summary>
		private void TagsButtonClicked(object sender, EventArgs e)
		{
			// This is the same null guard, so a notes click with no subscriber does nothing.
			if(eModifyNotesEventHandler != null)
			{
				eModifyNotesEventHandler();
			}
		}
		#endregion
	}
}
