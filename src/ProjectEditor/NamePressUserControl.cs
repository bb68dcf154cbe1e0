/*
 * A scalable panel that shows a name, a density status and an illuminant/observer value as
 * read-only labels, beside a list box of press names. Callers push label text through write-only
 * properties, fill the list through Presses and preselect an entry through PressItem. PressIndex
 * reads the current selection. When the list box reports a selection, the panel re-raises it as
 * ePressSelectedEventHandler with the selected index.
 */
using System;
using System.Resources;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using XRite.UI;
using Color=System.Drawing.Color;
using XRite.UI.Scalable.Control;

namespace ProjectEditor
{
    /// <summary>
    /// Summary description for NamePressUserControl.
    /// </summary>
    public class NamePressUserControl : ScalablePanel
    {
        public delegate void PressSelectedEventHandler(int index);

        public event PressSelectedEventHandler ePressSelectedEventHandler;
        private CtrlScalableListBox m_lbxPress;

        private System.ComponentModel.Container components = null;
        protected ScalableLabel m_lblNameValue;
        protected ScalableLabel m_lblNameLabel;
        protected ScalableLabel m_lblIllumObs;
        protected ScalableLabel m_lblDensityStatus;
        protected ScalableLabel m_lblDensityStatusValue;
        protected ScalableLabel m_lblIllumObsValue;

        /// <param name="bBuildUI">True if subclasses build the UI, false otherwise.</param>
        protected NamePressUserControl(bool bBuildUI)
        {
            // When false, no child controls are created, so the fields stay null and a subclass
            // must build them before any property here is used.
            if (bBuildUI)
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();

                // This replaces the literal "Press" title set inside InitializeComponent with a
                // localized string, so it must run after that call.
                m_lbxPress.ListBoxTitle = ProjectLibrary.ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("PRESS");
            }
        }

        public NamePressUserControl()
            : this(true)
        {
		}
		
		public string ItemName
		{
            set {
                m_lblNameValue.Text=value;
            } 
		}
		public string DensityStatus
		{
            set
            {
                m_lblDensityStatusValue.Text = value;
            } 
		}
		public string IllumObs
		{
            set
            {
                m_lblIllumObsValue.Text = value;
            } 
		}
		
		public String[] Presses
		{
            set{
                // Names are appended without clearing the list, so setting Presses twice adds both
                // sets; a null array throws in foreach.
                foreach(string pressName in value)
                {
                    m_lbxPress.AddItem(pressName,XRite.UI.Enums.EListBoxItemType.Text);
                }
            }
		}

        public int PressIndex
        {
            get { return m_lbxPress.GetSelectedIndex(); }
        }

        /// <summary>
        /// An object of the type selected in the editor combo box.
        /// </summary>
        public object PressItem
        {
            set
            {
                // A non-string value makes the cast throw, and the empty catch swallows that and
                // any search failure, so a failed preselect is silent.
                try
                {
                    // Do a case insensitive search.
                    m_lbxPress.SearchAndDisplayBasedOn((string)value, "", false, false, true);
                }
                catch (System.Exception)
                {
                }
            }
        }
        protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NamePressUserControl));
            this.m_lblNameLabel = new ScalableLabel();
            this.m_lblNameValue = new ScalableLabel();
            this.m_lbxPress = new CtrlScalableListBox();
            this.m_lblIllumObs = new ScalableLabel();
            this.m_lblDensityStatus = new ScalableLabel();
            this.m_lblDensityStatusValue = new ScalableLabel();
            this.m_lblIllumObsValue = new ScalableLabel();
            base.SuspendLayout();
            // 
            // m_lblNameLabel
            // 
            this.m_lblNameLabel.AccessibleDescription = resources.GetString("m_lblNameLabel.AccessibleDescription");
            this.m_lblNameLabel.AccessibleName = resources.GetString("m_lblNameLabel.AccessibleName");
            this.m_lblNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblNameLabel.Anchor")));
            this.m_lblNameLabel.AutoSize = ((bool)(resources.GetObject("m_lblNameLabel.AutoSize")));
            this.m_lblNameLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblNameLabel.BorderColor = System.Drawing.Color.Red;
            this.m_lblNameLabel.CausesValidation = false;
            this.m_lblNameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblNameLabel.Dock")));
            this.m_lblNameLabel.Enabled = ((bool)(resources.GetObject("m_lblNameLabel.Enabled")));
            this.m_lblNameLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_lblNameLabel.Font")));
            this.m_lblNameLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_lblNameLabel.Image")));
            this.m_lblNameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblNameLabel.ImageAlign")));
            this.m_lblNameLabel.ImageIndex = ((int)(resources.GetObject("m_lblNameLabel.ImageIndex")));
            this.m_lblNameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblNameLabel.ImeMode")));
            this.m_lblNameLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_lblNameLabel.Location")));
            this.m_lblNameLabel.Name = "m_lblNameLabel";
            this.m_lblNameLabel.PaintBorder = false;
            this.m_lblNameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblNameLabel.RightToLeft")));
            this.m_lblNameLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_lblNameLabel.Size")));
            this.m_lblNameLabel.TabIndex = ((int)(resources.GetObject("m_lblNameLabel.TabIndex")));
            this.m_lblNameLabel.Text = resources.GetString("m_lblNameLabel.Text");
            this.m_lblNameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblNameLabel.TextAlign")));
            this.m_lblNameLabel.Visible = ((bool)(resources.GetObject("m_lblNameLabel.Visible")));
            this.m_lblNameLabel.XRiteFontSize = XRite.UI.EFontSize.verysmall;
            this.m_lblNameLabel.XRiteFontType = XRite.UI.EFontType.regular;
            // 
            // m_lblNameValue
            // 
            this.m_lblNameValue.AccessibleDescription = resources.GetString("m_lblNameValue.AccessibleDescription");
            this.m_lblNameValue.AccessibleName = resources.GetString("m_lblNameValue.AccessibleName");
            this.m_lblNameValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblNameValue.Anchor")));
            this.m_lblNameValue.AutoSize = ((bool)(resources.GetObject("m_lblNameValue.AutoSize")));
            this.m_lblNameValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblNameValue.BorderColor = System.Drawing.Color.Red;
            this.m_lblNameValue.CausesValidation = false;
            this.m_lblNameValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblNameValue.Dock")));
            this.m_lblNameValue.Enabled = ((bool)(resources.GetObject("m_lblNameValue.Enabled")));
            this.m_lblNameValue.Font = ((System.Drawing.Font)(resources.GetObject("m_lblNameValue.Font")));
            this.m_lblNameValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblNameValue.Image = ((System.Drawing.Image)(resources.GetObject("m_lblNameValue.Image")));
            this.m_lblNameValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblNameValue.ImageAlign")));
            this.m_lblNameValue.ImageIndex = ((int)(resources.GetObject("m_lblNameValue.ImageIndex")));
            this.m_lblNameValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblNameValue.ImeMode")));
            this.m_lblNameValue.Location = ((System.Drawing.Point)(resources.GetObject("m_lblNameValue.Location")));
            this.m_lblNameValue.Name = "m_lblNameValue";
            this.m_lblNameValue.PaintBorder = false;
            this.m_lblNameValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblNameValue.RightToLeft")));
            this.m_lblNameValue.Size = ((System.Drawing.Size)(resources.GetObject("m_lblNameValue.Size")));
            this.m_lblNameValue.TabIndex = ((int)(resources.GetObject("m_lblNameValue.TabIndex")));
            this.m_lblNameValue.Text = resources.GetString("m_lblNameValue.Text");
            this.m_lblNameValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblNameValue.TextAlign")));
            this.m_lblNameValue.Visible = ((bool)(resources.GetObject("m_lblNameValue.Visible")));
            this.m_lblNameValue.XRiteFontSize = XRite.UI.EFontSize.verysmall;
            this.m_lblNameValue.XRiteFontType = XRite.UI.EFontType.regular;
            // 
            // m_lbxPress
            // 
            this.m_lbxPress.AccessibleDescription = resources.GetString("m_lbxPress.AccessibleDescription");
            this.m_lbxPress.AccessibleName = resources.GetString("m_lbxPress.AccessibleName");
            this.m_lbxPress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lbxPress.Anchor")));
            this.m_lbxPress.AutoScroll = ((bool)(resources.GetObject("m_lbxPress.AutoScroll")));
            this.m_lbxPress.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_lbxPress.AutoScrollMargin")));
            this.m_lbxPress.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_lbxPress.AutoScrollMinSize")));
            this.m_lbxPress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lbxPress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_lbxPress.BackgroundImage")));
            this.m_lbxPress.BackGroundImageSelected = null;
            this.m_lbxPress.BackGroundImageUnSelected = null;
            this.m_lbxPress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lbxPress.Dock")));
            this.m_lbxPress.Enabled = ((bool)(resources.GetObject("m_lbxPress.Enabled")));
            this.m_lbxPress.FindComponentsLocation = new System.Drawing.Point(352, 0);
            this.m_lbxPress.Font = ((System.Drawing.Font)(resources.GetObject("m_lbxPress.Font")));
            this.m_lbxPress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lbxPress.ImeMode")));
            this.m_lbxPress.ListBoxTitle = "Press";
            this.m_lbxPress.Location = ((System.Drawing.Point)(resources.GetObject("m_lbxPress.Location")));
            this.m_lbxPress.Name = "m_lbxPress";
            this.m_lbxPress.PageComponentsLocation = new System.Drawing.Point(352, 99);
            this.m_lbxPress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lbxPress.RightToLeft")));
            this.m_lbxPress.Selected = false;
            this.m_lbxPress.Size = ((System.Drawing.Size)(resources.GetObject("m_lbxPress.Size")));
            this.m_lbxPress.TabIndex = ((int)(resources.GetObject("m_lbxPress.TabIndex")));
            this.m_lbxPress.Visible = ((bool)(resources.GetObject("m_lbxPress.Visible")));
            this.m_lbxPress.VisibleItems = 3;
            this.m_lbxPress.ListBoxItemSelected += new CtrlScalableListBox.ListBoxItemSelectedDelegate(SelectedPressIndexChangedEventHandler);
            // 
            // m_lblIllumObs
            // 
            this.m_lblIllumObs.AccessibleDescription = resources.GetString("m_lblIllumObs.AccessibleDescription");
            this.m_lblIllumObs.AccessibleName = resources.GetString("m_lblIllumObs.AccessibleName");
            this.m_lblIllumObs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblIllumObs.Anchor")));
            this.m_lblIllumObs.AutoSize = ((bool)(resources.GetObject("m_lblIllumObs.AutoSize")));
            this.m_lblIllumObs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblIllumObs.BorderColor = System.Drawing.Color.Red;
            this.m_lblIllumObs.CausesValidation = false;
            this.m_lblIllumObs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblIllumObs.Dock")));
            this.m_lblIllumObs.Enabled = ((bool)(resources.GetObject("m_lblIllumObs.Enabled")));
            this.m_lblIllumObs.Font = ((System.Drawing.Font)(resources.GetObject("m_lblIllumObs.Font")));
            this.m_lblIllumObs.Image = ((System.Drawing.Image)(resources.GetObject("m_lblIllumObs.Image")));
            this.m_lblIllumObs.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblIllumObs.ImageAlign")));
            this.m_lblIllumObs.ImageIndex = ((int)(resources.GetObject("m_lblIllumObs.ImageIndex")));
            this.m_lblIllumObs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblIllumObs.ImeMode")));
            this.m_lblIllumObs.Location = ((System.Drawing.Point)(resources.GetObject("m_lblIllumObs.Location")));
            this.m_lblIllumObs.Name = "m_lblIllumObs";
            this.m_lblIllumObs.PaintBorder = false;
            this.m_lblIllumObs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblIllumObs.RightToLeft")));
            this.m_lblIllumObs.Size = ((System.Drawing.Size)(resources.GetObject("m_lblIllumObs.Size")));
            this.m_lblIllumObs.TabIndex = ((int)(resources.GetObject("m_lblIllumObs.TabIndex")));
            this.m_lblIllumObs.Text = resources.GetString("m_lblIllumObs.Text");
            this.m_lblIllumObs.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblIllumObs.TextAlign")));
            this.m_lblIllumObs.Visible = ((bool)(resources.GetObject("m_lblIllumObs.Visible")));
            this.m_lblIllumObs.XRiteFontSize = XRite.UI.EFontSize.verysmall;
            this.m_lblIllumObs.XRiteFontType = XRite.UI.EFontType.regular;
            // 
            // m_lblDensityStatus
            // 
            this.m_lblDensityStatus.AccessibleDescription = resources.GetString("m_lblDensityStatus.AccessibleDescription");
            this.m_lblDensityStatus.AccessibleName = resources.GetString("m_lblDensityStatus.AccessibleName");
            this.m_lblDensityStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblDensityStatus.Anchor")));
            this.m_lblDensityStatus.AutoSize = ((bool)(resources.GetObject("m_lblDensityStatus.AutoSize")));
            this.m_lblDensityStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblDensityStatus.BorderColor = System.Drawing.Color.Red;
            this.m_lblDensityStatus.CausesValidation = false;
            this.m_lblDensityStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblDensityStatus.Dock")));
            this.m_lblDensityStatus.Enabled = ((bool)(resources.GetObject("m_lblDensityStatus.Enabled")));
            this.m_lblDensityStatus.Font = ((System.Drawing.Font)(resources.GetObject("m_lblDensityStatus.Font")));
            this.m_lblDensityStatus.Image = ((System.Drawing.Image)(resources.GetObject("m_lblDensityStatus.Image")));
            this.m_lblDensityStatus.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblDensityStatus.ImageAlign")));
            this.m_lblDensityStatus.ImageIndex = ((int)(resources.GetObject("m_lblDensityStatus.ImageIndex")));
            this.m_lblDensityStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblDensityStatus.ImeMode")));
            this.m_lblDensityStatus.Location = ((System.Drawing.Point)(resources.GetObject("m_lblDensityStatus.Location")));
            this.m_lblDensityStatus.Name = "m_lblDensityStatus";
            this.m_lblDensityStatus.PaintBorder = false;
            this.m_lblDensityStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblDensityStatus.RightToLeft")));
            this.m_lblDensityStatus.Size = ((System.Drawing.Size)(resources.GetObject("m_lblDensityStatus.Size")));
            this.m_lblDensityStatus.TabIndex = ((int)(resources.GetObject("m_lblDensityStatus.TabIndex")));
            this.m_lblDensityStatus.Text = resources.GetString("m_lblDensityStatus.Text");
            this.m_lblDensityStatus.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblDensityStatus.TextAlign")));
            this.m_lblDensityStatus.Visible = ((bool)(resources.GetObject("m_lblDensityStatus.Visible")));
            this.m_lblDensityStatus.XRiteFontSize = XRite.UI.EFontSize.verysmall;
            this.m_lblDensityStatus.XRiteFontType = XRite.UI.EFontType.regular;
            // 
            // m_lblDensityStatusValue
            // 
            this.m_lblDensityStatusValue.AccessibleDescription = resources.GetString("m_lblDensityStatusValue.AccessibleDescription");
            this.m_lblDensityStatusValue.AccessibleName = resources.GetString("m_lblDensityStatusValue.AccessibleName");
            this.m_lblDensityStatusValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblDensityStatusValue.Anchor")));
            this.m_lblDensityStatusValue.AutoSize = ((bool)(resources.GetObject("m_lblDensityStatusValue.AutoSize")));
            this.m_lblDensityStatusValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblDensityStatusValue.BorderColor = System.Drawing.Color.Red;
            this.m_lblDensityStatusValue.CausesValidation = false;
            this.m_lblDensityStatusValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblDensityStatusValue.Dock")));
            this.m_lblDensityStatusValue.Enabled = ((bool)(resources.GetObject("m_lblDensityStatusValue.Enabled")));
            this.m_lblDensityStatusValue.Font = ((System.Drawing.Font)(resources.GetObject("m_lblDensityStatusValue.Font")));
            this.m_lblDensityStatusValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblDensityStatusValue.Image = ((System.Drawing.Image)(resources.GetObject("m_lblDensityStatusValue.Image")));
            this.m_lblDensityStatusValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblDensityStatusValue.ImageAlign")));
            this.m_lblDensityStatusValue.ImageIndex = ((int)(resources.GetObject("m_lblDensityStatusValue.ImageIndex")));
            this.m_lblDensityStatusValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblDensityStatusValue.ImeMode")));
            this.m_lblDensityStatusValue.Location = ((System.Drawing.Point)(resources.GetObject("m_lblDensityStatusValue.Location")));
            this.m_lblDensityStatusValue.Name = "m_lblDensityStatusValue";
            this.m_lblDensityStatusValue.PaintBorder = false;
            this.m_lblDensityStatusValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblDensityStatusValue.RightToLeft")));
            this.m_lblDensityStatusValue.Size = ((System.Drawing.Size)(resources.GetObject("m_lblDensityStatusValue.Size")));
            this.m_lblDensityStatusValue.TabIndex = ((int)(resources.GetObject("m_lblDensityStatusValue.TabIndex")));
            this.m_lblDensityStatusValue.Text = resources.GetString("m_lblDensityStatusValue.Text");
            this.m_lblDensityStatusValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblDensityStatusValue.TextAlign")));
            this.m_lblDensityStatusValue.Visible = ((bool)(resources.GetObject("m_lblDensityStatusValue.Visible")));
            this.m_lblDensityStatusValue.XRiteFontSize = XRite.UI.EFontSize.verysmall;
            this.m_lblDensityStatusValue.XRiteFontType = XRite.UI.EFontType.regular;
            // 
            // m_lblIllumObsValue
            // 
            this.m_lblIllumObsValue.AccessibleDescription = resources.GetString("m_lblIllumObsValue.AccessibleDescription");
            this.m_lblIllumObsValue.AccessibleName = resources.GetString("m_lblIllumObsValue.AccessibleName");
            this.m_lblIllumObsValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblIllumObsValue.Anchor")));
            this.m_lblIllumObsValue.AutoSize = ((bool)(resources.GetObject("m_lblIllumObsValue.AutoSize")));
            this.m_lblIllumObsValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblIllumObsValue.BorderColor = System.Drawing.Color.Red;
            this.m_lblIllumObsValue.CausesValidation = false;
            this.m_lblIllumObsValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblIllumObsValue.Dock")));
            this.m_lblIllumObsValue.Enabled = ((bool)(resources.GetObject("m_lblIllumObsValue.Enabled")));
            this.m_lblIllumObsValue.Font = ((System.Drawing.Font)(resources.GetObject("m_lblIllumObsValue.Font")));
            this.m_lblIllumObsValue.ForeColor = System.Drawing.Color.Black;
            this.m_lblIllumObsValue.Image = ((System.Drawing.Image)(resources.GetObject("m_lblIllumObsValue.Image")));
            this.m_lblIllumObsValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblIllumObsValue.ImageAlign")));
            this.m_lblIllumObsValue.ImageIndex = ((int)(resources.GetObject("m_lblIllumObsValue.ImageIndex")));
            this.m_lblIllumObsValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblIllumObsValue.ImeMode")));
            this.m_lblIllumObsValue.Location = ((System.Drawing.Point)(resources.GetObject("m_lblIllumObsValue.Location")));
            this.m_lblIllumObsValue.Name = "m_lblIllumObsValue";
            this.m_lblIllumObsValue.PaintBorder = false;
            this.m_lblIllumObsValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblIllumObsValue.RightToLeft")));
            this.m_lblIllumObsValue.Size = ((System.Drawing.Size)(resources.GetObject("m_lblIllumObsValue.Size")));
            this.m_lblIllumObsValue.TabIndex = ((int)(resources.GetObject("m_lblIllumObsValue.TabIndex")));
            this.m_lblIllumObsValue.Text = resources.GetString("m_lblIllumObsValue.Text");
            this.m_lblIllumObsValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblIllumObsValue.TextAlign")));
            this.m_lblIllumObsValue.Visible = ((bool)(resources.GetObject("m_lblIllumObsValue.Visible")));
            this.m_lblIllumObsValue.XRiteFontSize = XRite.UI.EFontSize.verysmall;
            this.m_lblIllumObsValue.XRiteFontType = XRite.UI.EFontType.regular;
            // 
            // NamePressUserControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_lblIllumObs);
            this.Controls.Add(this.m_lbxPress);
            this.Controls.Add(this.m_lblNameValue);
            this.Controls.Add(this.m_lblNameLabel);
            this.Controls.Add(this.m_lblDensityStatus);
            this.Controls.Add(this.m_lblDensityStatusValue);
            this.Controls.Add(this.m_lblIllumObsValue);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ForeColor = System.Drawing.Color.Black;
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "NamePressUserControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            base.ResumeLayout(false);
        }
		#endregion

        private void SelectedPressIndexChangedEventHandler(object sender, EventArgs e)
        {
            // Copying the delegate first means a subscriber detaching between the null check and
            // the call cannot cause a null invocation.
            PressSelectedEventHandler handler = ePressSelectedEventHandler;
            if (handler != null)
            {
                handler(m_lbxPress.GetSelectedIndex());
            }
        }
    }
}
