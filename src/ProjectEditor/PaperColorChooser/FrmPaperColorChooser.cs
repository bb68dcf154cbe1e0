/*
 * Modal dialog for choosing a paper color. It hosts a color library control and shows a swatch
 * plus two text labels, which callers fill through the virtual setters. The swatch's starting back
 * color is saved once the designer layout is built, so SetDefaultPaperSwatchColor can put it back
 * later. The library control is exposed read-only, and the OK button ends the dialog with
 * DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using XRite.UI;
using XRite.ColorEnumerations;
using XRite.UI.Scalable.Control;
using XRite.UI.Scalable.Form;
using ATSIICore.Help;
using XRite.Help.UI;
using ColorLibrary.UI;


namespace ProjectEditor.PaperColorChooser
{
	/// <summary>
	/// Summary description for FrmPaperColorChooser.
	/// </summary>
	///<workflow>JTW_PaperColorChooserDlg | UI Element |JTW_BlendTypeChooser |Define this UI Element</workflow>
	///<workflow>JTW_PaperColorChooserDlg | UI Element |EQU_ColorLibraryUserControl |Define this UI Element</workflow>


	public class FrmPaperColorChooser : DlgTemplate
	{
        private ColorLibrary.UI.ColorLibraryUserControl m_colorLibraryUserControl;

		private ScalableLabel m_lblColorSwatch;
		private ScalableLabel m_tbColorSwatch;
		/// <summary>
		/// Set only by the constructor when it builds the UI; if the form is created without
		/// building the UI, this stays default(Color).
		/// </summary>
		private Color m_initialColor;

		private ScalableLabel m_lblPaperColorLibrary;
		private ScalableLabel m_tbPaperColorLibrary;
		private ScalableLabel m_tbPaperColor;
		private ScalableLabel m_lblPaperColor;
		private XRite.UI.Scalable.Control.BtnMediumWidth m_BtnOK;

		#region Private members

		private System.ComponentModel.Container components = null;
		#endregion

		/// <summary>
		/// Passing false skips creating every control, so the fields stay null. In that case the
		/// virtual members here would dereference null unless a subclass overrides them, and
		/// ColorLibraryUserControl returns null.
		/// </summary>
		protected FrmPaperColorChooser( bool bBuildUI )
		{
			if(bBuildUI)
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				//
				// Resize the dialog according to user's resolution
				//
				AdjustFormToUsersResolution();

				//
				// Change button style
				//
				CloseMode = false;
				CancelMode = true;

				// This replaces the literal title assigned in InitializeComponent with the
				// localized string from the project library bundle.
				this.TitleText = ProjectLibrary.ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString( "PAPER PICKER" );


				// save the initial color to restore on default
				m_initialColor = m_tbColorSwatch.BackColor;

				this.m_colorLibraryUserControl.SetColorBoxText( ProjectLibrary.ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString( "Papers" ) );

				// The help page is bound once here, and the base dialog's help event shows it
				// through this handler.
				HelpEvent helpEvent = HelpHelper.CreateHelpEvent( this.GetType(), this, "JTE_Editor_PaperPicker.htm" );
				this.eOnHelpEvent += new DlgTemplate.OnHelpEvent( helpEvent.DisplayHelpDialog );
			}
		}
		
		public FrmPaperColorChooser(): this( true )
		{
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		///<summary>All method for assigning the display the paper swatch color</summary>
		public virtual void SetPaperSwatchColor( Color color )
		{
			// Changes only the displayed swatch, not m_initialColor, so SetDefaultPaperSwatchColor
			// still goes back to the color captured at construction.
			m_tbColorSwatch.BackColor = color;
		}

		///<summary>How to update the display with Color library paper color</summary>
		public virtual string PaperLibraryColorName
		{
			set
			{	
				m_tbPaperColorLibrary.Text = value;
			}
		}

		///<summary>How to update the display with Person set paper color</summary>
		
		public virtual string PaperColorName
		{
			set
			{
				m_tbPaperColor.Text = value;
			}
		}

		///<summary>All method for restoring the display to the default paper swatch color</summary>
		public virtual void SetDefaultPaperSwatchColor()
		{
			// Reverts to the swatch's back color as it was read in the constructor, just after
			// AdjustFormToUsersResolution.
			this.m_tbColorSwatch.BackColor = this.m_initialColor;
		}

		public ColorLibrary.UI.ColorLibraryUserControl ColorLibraryUserControl
		{
			get
			{
				return m_colorLibraryUserControl;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmPaperColorChooser));
			this.m_colorLibraryUserControl = new ColorLibrary.UI.ColorLibraryUserControl();
			this.m_lblColorSwatch = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_tbColorSwatch = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_lblPaperColorLibrary = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_tbPaperColorLibrary = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_tbPaperColor = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_lblPaperColor = new XRite.UI.Scalable.Control.ScalableLabel();
			this.m_BtnOK = new XRite.UI.Scalable.Control.BtnMediumWidth();
			this.SuspendLayout();
			// 
			// m_lblClose
			// 
			this.m_lblClose.Location = ((System.Drawing.Point)(resources.GetObject("m_lblClose.Location")));
			this.m_lblClose.Name = "m_lblClose";
			// 
			// m_btnClose
			// 
			this.m_btnClose.Location = ((System.Drawing.Point)(resources.GetObject("m_btnClose.Location")));
			this.m_btnClose.Name = "m_btnClose";
			// 
			// m_colorLibraryUserControl
			// 
			this.m_colorLibraryUserControl.AccessibleDescription = resources.GetString("m_colorLibraryUserControl.AccessibleDescription");
			this.m_colorLibraryUserControl.AccessibleName = resources.GetString("m_colorLibraryUserControl.AccessibleName");
			this.m_colorLibraryUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_colorLibraryUserControl.Anchor")));
			this.m_colorLibraryUserControl.AutoScroll = ((bool)(resources.GetObject("m_colorLibraryUserControl.AutoScroll")));
			this.m_colorLibraryUserControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_colorLibraryUserControl.AutoScrollMargin")));
			this.m_colorLibraryUserControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_colorLibraryUserControl.AutoScrollMinSize")));
			this.m_colorLibraryUserControl.BackColor = System.Drawing.Color.Transparent;
			this.m_colorLibraryUserControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_colorLibraryUserControl.BackgroundImage")));
			this.m_colorLibraryUserControl.BackGroundImageSelected = null;
			this.m_colorLibraryUserControl.BackGroundImageUnSelected = null;
			this.m_colorLibraryUserControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_colorLibraryUserControl.Dock")));
			this.m_colorLibraryUserControl.Enabled = ((bool)(resources.GetObject("m_colorLibraryUserControl.Enabled")));
			this.m_colorLibraryUserControl.Font = ((System.Drawing.Font)(resources.GetObject("m_colorLibraryUserControl.Font")));
			this.m_colorLibraryUserControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_colorLibraryUserControl.ImeMode")));
			this.m_colorLibraryUserControl.Location = ((System.Drawing.Point)(resources.GetObject("m_colorLibraryUserControl.Location")));
			this.m_colorLibraryUserControl.Name = "m_colorLibraryUserControl";
			this.m_colorLibraryUserControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_colorLibraryUserControl.RightToLeft")));
			this.m_colorLibraryUserControl.Selected = false;
			this.m_colorLibraryUserControl.Size = ((System.Drawing.Size)(resources.GetObject("m_colorLibraryUserControl.Size")));
			this.m_colorLibraryUserControl.TabIndex = ((int)(resources.GetObject("m_colorLibraryUserControl.TabIndex")));
			this.m_colorLibraryUserControl.Visible = ((bool)(resources.GetObject("m_colorLibraryUserControl.Visible")));
			// 
			// m_lblColorSwatch
			// 
			this.m_lblColorSwatch.AccessibleDescription = resources.GetString("m_lblColorSwatch.AccessibleDescription");
			this.m_lblColorSwatch.AccessibleName = resources.GetString("m_lblColorSwatch.AccessibleName");
			this.m_lblColorSwatch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblColorSwatch.Anchor")));
			this.m_lblColorSwatch.AutoSize = ((bool)(resources.GetObject("m_lblColorSwatch.AutoSize")));
			this.m_lblColorSwatch.BackColor = System.Drawing.Color.Transparent;
			this.m_lblColorSwatch.BorderColor = System.Drawing.Color.Red;
			this.m_lblColorSwatch.CausesValidation = false;
			this.m_lblColorSwatch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblColorSwatch.Dock")));
			this.m_lblColorSwatch.Enabled = ((bool)(resources.GetObject("m_lblColorSwatch.Enabled")));
			this.m_lblColorSwatch.Font = ((System.Drawing.Font)(resources.GetObject("m_lblColorSwatch.Font")));
			this.m_lblColorSwatch.ForeColor = System.Drawing.Color.Black;
			this.m_lblColorSwatch.Image = ((System.Drawing.Image)(resources.GetObject("m_lblColorSwatch.Image")));
			this.m_lblColorSwatch.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblColorSwatch.ImageAlign")));
			this.m_lblColorSwatch.ImageIndex = ((int)(resources.GetObject("m_lblColorSwatch.ImageIndex")));
			this.m_lblColorSwatch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblColorSwatch.ImeMode")));
			this.m_lblColorSwatch.Location = ((System.Drawing.Point)(resources.GetObject("m_lblColorSwatch.Location")));
			this.m_lblColorSwatch.Name = "m_lblColorSwatch";
			this.m_lblColorSwatch.PaintBorder = false;
			this.m_lblColorSwatch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblColorSwatch.RightToLeft")));
			this.m_lblColorSwatch.Size = ((System.Drawing.Size)(resources.GetObject("m_lblColorSwatch.Size")));
			this.m_lblColorSwatch.TabIndex = ((int)(resources.GetObject("m_lblColorSwatch.TabIndex")));
			this.m_lblColorSwatch.Text = resources.GetString("m_lblColorSwatch.Text");
			this.m_lblColorSwatch.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblColorSwatch.TextAlign")));
			this.m_lblColorSwatch.Visible = ((bool)(resources.GetObject("m_lblColorSwatch.Visible")));
			this.m_lblColorSwatch.XRiteFontSize = XRite.UI.EFontSize.Medium;
			this.m_lblColorSwatch.XRiteFontType = XRite.UI.EFontType.Regular;
			// 
			// m_tbColorSwatch
			// 
			this.m_tbColorSwatch.AccessibleDescription = resources.GetString("m_tbColorSwatch.AccessibleDescription");
			this.m_tbColorSwatch.AccessibleName = resources.GetString("m_tbColorSwatch.AccessibleName");
			this.m_tbColorSwatch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_tbColorSwatch.Anchor")));
			this.m_tbColorSwatch.AutoSize = ((bool)(resources.GetObject("m_tbColorSwatch.AutoSize")));
			this.m_tbColorSwatch.BackColor = System.Drawing.Color.Transparent;
			this.m_tbColorSwatch.BorderColor = System.Drawing.Color.Red;
			this.m_tbColorSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_tbColorSwatch.CausesValidation = false;
			this.m_tbColorSwatch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_tbColorSwatch.Dock")));
			this.m_tbColorSwatch.Enabled = ((bool)(resources.GetObject("m_tbColorSwatch.Enabled")));
			this.m_tbColorSwatch.Font = ((System.Drawing.Font)(resources.GetObject("m_tbColorSwatch.Font")));
			this.m_tbColorSwatch.Image = ((System.Drawing.Image)(resources.GetObject("m_tbColorSwatch.Image")));
			this.m_tbColorSwatch.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_tbColorSwatch.ImageAlign")));
			this.m_tbColorSwatch.ImageIndex = ((int)(resources.GetObject("m_tbColorSwatch.ImageIndex")));
			this.m_tbColorSwatch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_tbColorSwatch.ImeMode")));
			this.m_tbColorSwatch.Location = ((System.Drawing.Point)(resources.GetObject("m_tbColorSwatch.Location")));
			this.m_tbColorSwatch.Name = "m_tbColorSwatch";
			this.m_tbColorSwatch.PaintBorder = false;
			this.m_tbColorSwatch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_tbColorSwatch.RightToLeft")));
			this.m_tbColorSwatch.Size = ((System.Drawing.Size)(resources.GetObject("m_tbColorSwatch.Size")));
			this.m_tbColorSwatch.TabIndex = ((int)(resources.GetObject("m_tbColorSwatch.TabIndex")));
			this.m_tbColorSwatch.Text = resources.GetString("m_tbColorSwatch.Text");
			this.m_tbColorSwatch.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_tbColorSwatch.TextAlign")));
			this.m_tbColorSwatch.Visible = ((bool)(resources.GetObject("m_tbColorSwatch.Visible")));
			this.m_tbColorSwatch.XRiteFontSize = XRite.UI.EFontSize.Default;
			this.m_tbColorSwatch.XRiteFontType = XRite.UI.EFontType.Regular;
			// 
			// m_lblPaperColorLibrary
			// 
			this.m_lblPaperColorLibrary.AccessibleDescription = resources.GetString("m_lblPaperColorLibrary.AccessibleDescription");
			this.m_lblPaperColorLibrary.AccessibleName = resources.GetString("m_lblPaperColorLibrary.AccessibleName");
			this.m_lblPaperColorLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblPaperColorLibrary.Anchor")));
			this.m_lblPaperColorLibrary.AutoSize = ((bool)(resources.GetObject("m_lblPaperColorLibrary.AutoSize")));
			this.m_lblPaperColorLibrary.BackColor = System.Drawing.Color.Transparent;
			this.m_lblPaperColorLibrary.BorderColor = System.Drawing.Color.Red;
			this.m_lblPaperColorLibrary.CausesValidation = false;
			this.m_lblPaperColorLibrary.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblPaperColorLibrary.Dock")));
			this.m_lblPaperColorLibrary.Enabled = ((bool)(resources.GetObject("m_lblPaperColorLibrary.Enabled")));
			this.m_lblPaperColorLibrary.Font = ((System.Drawing.Font)(resources.GetObject("m_lblPaperColorLibrary.Font")));
			this.m_lblPaperColorLibrary.ForeColor = System.Drawing.Color.Black;
			this.m_lblPaperColorLibrary.Image = ((System.Drawing.Image)(resources.GetObject("m_lblPaperColorLibrary.Image")));
			this.m_lblPaperColorLibrary.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblPaperColorLibrary.ImageAlign")));
			this.m_lblPaperColorLibrary.ImageIndex = ((int)(resources.GetObject("m_lblPaperColorLibrary.ImageIndex")));
			this.m_lblPaperColorLibrary.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblPaperColorLibrary.ImeMode")));
			this.m_lblPaperColorLibrary.Location = ((System.Drawing.Point)(resources.GetObject("m_lblPaperColorLibrary.Location")));
			this.m_lblPaperColorLibrary.Name = "m_lblPaperColorLibrary";
			this.m_lblPaperColorLibrary.PaintBorder = false;
			this.m_lblPaperColorLibrary.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblPaperColorLibrary.RightToLeft")));
			this.m_lblPaperColorLibrary.Size = ((System.Drawing.Size)(resources.GetObject("m_lblPaperColorLibrary.Size")));
			this.m_lblPaperColorLibrary.TabIndex = ((int)(resources.GetObject("m_lblPaperColorLibrary.TabIndex")));
			this.m_lblPaperColorLibrary.Text = resources.GetString("m_lblPaperColorLibrary.Text");
			this.m_lblPaperColorLibrary.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblPaperColorLibrary.TextAlign")));
			this.m_lblPaperColorLibrary.Visible = ((bool)(resources.GetObject("m_lblPaperColorLibrary.Visible")));
			this.m_lblPaperColorLibrary.XRiteFontSize = XRite.UI.EFontSize.Medium;
			this.m_lblPaperColorLibrary.XRiteFontType = XRite.UI.EFontType.Regular;
			// 
			// m_tbPaperColorLibrary
			// 
			this.m_tbPaperColorLibrary.AccessibleDescription = resources.GetString("m_tbPaperColorLibrary.AccessibleDescription");
			this.m_tbPaperColorLibrary.AccessibleName = resources.GetString("m_tbPaperColorLibrary.AccessibleName");
			this.m_tbPaperColorLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_tbPaperColorLibrary.Anchor")));
			this.m_tbPaperColorLibrary.AutoSize = ((bool)(resources.GetObject("m_tbPaperColorLibrary.AutoSize")));
			this.m_tbPaperColorLibrary.BackColor = System.Drawing.Color.Transparent;
			this.m_tbPaperColorLibrary.BorderColor = System.Drawing.Color.Red;
			this.m_tbPaperColorLibrary.CausesValidation = false;
			this.m_tbPaperColorLibrary.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_tbPaperColorLibrary.Dock")));
			this.m_tbPaperColorLibrary.Enabled = ((bool)(resources.GetObject("m_tbPaperColorLibrary.Enabled")));
			this.m_tbPaperColorLibrary.Font = ((System.Drawing.Font)(resources.GetObject("m_tbPaperColorLibrary.Font")));
			this.m_tbPaperColorLibrary.ForeColor = System.Drawing.Color.Black;
			this.m_tbPaperColorLibrary.Image = ((System.Drawing.Image)(resources.GetObject("m_tbPaperColorLibrary.Image")));
			this.m_tbPaperColorLibrary.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_tbPaperColorLibrary.ImageAlign")));
			this.m_tbPaperColorLibrary.ImageIndex = ((int)(resources.GetObject("m_tbPaperColorLibrary.ImageIndex")));
			this.m_tbPaperColorLibrary.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_tbPaperColorLibrary.ImeMode")));
			this.m_tbPaperColorLibrary.Location = ((System.Drawing.Point)(resources.GetObject("m_tbPaperColorLibrary.Location")));
			this.m_tbPaperColorLibrary.Name = "m_tbPaperColorLibrary";
			this.m_tbPaperColorLibrary.PaintBorder = false;
			this.m_tbPaperColorLibrary.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_tbPaperColorLibrary.RightToLeft")));
			this.m_tbPaperColorLibrary.Size = ((System.Drawing.Size)(resources.GetObject("m_tbPaperColorLibrary.Size")));
			this.m_tbPaperColorLibrary.TabIndex = ((int)(resources.GetObject("m_tbPaperColorLibrary.TabIndex")));
			this.m_tbPaperColorLibrary.Text = resources.GetString("m_tbPaperColorLibrary.Text");
			this.m_tbPaperColorLibrary.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_tbPaperColorLibrary.TextAlign")));
			this.m_tbPaperColorLibrary.Visible = ((bool)(resources.GetObject("m_tbPaperColorLibrary.Visible")));
			this.m_tbPaperColorLibrary.XRiteFontSize = XRite.UI.EFontSize.Medium;
			this.m_tbPaperColorLibrary.XRiteFontType = XRite.UI.EFontType.Regular;
			// 
			// m_tbPaperColor
			// 
			this.m_tbPaperColor.AccessibleDescription = resources.GetString("m_tbPaperColor.AccessibleDescription");
			this.m_tbPaperColor.AccessibleName = resources.GetString("m_tbPaperColor.AccessibleName");
			this.m_tbPaperColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_tbPaperColor.Anchor")));
			this.m_tbPaperColor.AutoSize = ((bool)(resources.GetObject("m_tbPaperColor.AutoSize")));
			this.m_tbPaperColor.BackColor = System.Drawing.Color.Transparent;
			this.m_tbPaperColor.BorderColor = System.Drawing.Color.Red;
			this.m_tbPaperColor.CausesValidation = false;
			this.m_tbPaperColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_tbPaperColor.Dock")));
			this.m_tbPaperColor.Enabled = ((bool)(resources.GetObject("m_tbPaperColor.Enabled")));
			this.m_tbPaperColor.Font = ((System.Drawing.Font)(resources.GetObject("m_tbPaperColor.Font")));
			this.m_tbPaperColor.ForeColor = System.Drawing.Color.Black;
			this.m_tbPaperColor.Image = ((System.Drawing.Image)(resources.GetObject("m_tbPaperColor.Image")));
			this.m_tbPaperColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_tbPaperColor.ImageAlign")));
			this.m_tbPaperColor.ImageIndex = ((int)(resources.GetObject("m_tbPaperColor.ImageIndex")));
			this.m_tbPaperColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_tbPaperColor.ImeMode")));
			this.m_tbPaperColor.Location = ((System.Drawing.Point)(resources.GetObject("m_tbPaperColor.Location")));
			this.m_tbPaperColor.Name = "m_tbPaperColor";
			this.m_tbPaperColor.PaintBorder = false;
			this.m_tbPaperColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_tbPaperColor.RightToLeft")));
			this.m_tbPaperColor.Size = ((System.Drawing.Size)(resources.GetObject("m_tbPaperColor.Size")));
			this.m_tbPaperColor.TabIndex = ((int)(resources.GetObject("m_tbPaperColor.TabIndex")));
			this.m_tbPaperColor.Text = resources.GetString("m_tbPaperColor.Text");
			this.m_tbPaperColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_tbPaperColor.TextAlign")));
			this.m_tbPaperColor.Visible = ((bool)(resources.GetObject("m_tbPaperColor.Visible")));
			this.m_tbPaperColor.XRiteFontSize = XRite.UI.EFontSize.Medium;
			this.m_tbPaperColor.XRiteFontType = XRite.UI.EFontType.Regular;
			// 
			// m_lblPaperColor
			// 
			this.m_lblPaperColor.AccessibleDescription = resources.GetString("m_lblPaperColor.AccessibleDescription");
			this.m_lblPaperColor.AccessibleName = resources.GetString("m_lblPaperColor.AccessibleName");
			this.m_lblPaperColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblPaperColor.Anchor")));
			this.m_lblPaperColor.AutoSize = ((bool)(resources.GetObject("m_lblPaperColor.AutoSize")));
			this.m_lblPaperColor.BackColor = System.Drawing.Color.Transparent;
			this.m_lblPaperColor.BorderColor = System.Drawing.Color.Red;
			this.m_lblPaperColor.CausesValidation = false;
			this.m_lblPaperColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblPaperColor.Dock")));
			this.m_lblPaperColor.Enabled = ((bool)(resources.GetObject("m_lblPaperColor.Enabled")));
			this.m_lblPaperColor.Font = ((System.Drawing.Font)(resources.GetObject("m_lblPaperColor.Font")));
			this.m_lblPaperColor.ForeColor = System.Drawing.Color.Black;
			this.m_lblPaperColor.Image = ((System.Drawing.Image)(resources.GetObject("m_lblPaperColor.Image")));
			this.m_lblPaperColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblPaperColor.ImageAlign")));
			this.m_lblPaperColor.ImageIndex = ((int)(resources.GetObject("m_lblPaperColor.ImageIndex")));
			this.m_lblPaperColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblPaperColor.ImeMode")));
			this.m_lblPaperColor.Location = ((System.Drawing.Point)(resources.GetObject("m_lblPaperColor.Location")));
			this.m_lblPaperColor.Name = "m_lblPaperColor";
			this.m_lblPaperColor.PaintBorder = false;
			this.m_lblPaperColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblPaperColor.RightToLeft")));
			this.m_lblPaperColor.Size = ((System.Drawing.Size)(resources.GetObject("m_lblPaperColor.Size")));
			this.m_lblPaperColor.TabIndex = ((int)(resources.GetObject("m_lblPaperColor.TabIndex")));
			this.m_lblPaperColor.Text = resources.GetString("m_lblPaperColor.Text");
			this.m_lblPaperColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblPaperColor.TextAlign")));
			this.m_lblPaperColor.Visible = ((bool)(resources.GetObject("m_lblPaperColor.Visible")));
			this.m_lblPaperColor.XRiteFontSize = XRite.UI.EFontSize.Medium;
			this.m_lblPaperColor.XRiteFontType = XRite.UI.EFontType.Regular;
			// 
			// m_BtnOK
			// 
			this.m_BtnOK.AccessibleDescription = resources.GetString("m_BtnOK.AccessibleDescription");
			this.m_BtnOK.AccessibleName = resources.GetString("m_BtnOK.AccessibleName");
			this.m_BtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_BtnOK.Anchor")));
			this.m_BtnOK.BackColor = System.Drawing.Color.Transparent;
			this.m_BtnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_BtnOK.BackgroundImage")));
			this.m_BtnOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_BtnOK.Dock")));
			this.m_BtnOK.Enabled = ((bool)(resources.GetObject("m_BtnOK.Enabled")));
			this.m_BtnOK.Font = ((System.Drawing.Font)(resources.GetObject("m_BtnOK.Font")));
			this.m_BtnOK.Icon = null;
			this.m_BtnOK.IconLocation = new System.Drawing.Point(0, 0);
			this.m_BtnOK.IconSize = new System.Drawing.Size(0, 0);
			this.m_BtnOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_BtnOK.ImeMode")));
			this.m_BtnOK.InActive = false;
			this.m_BtnOK.Location = ((System.Drawing.Point)(resources.GetObject("m_BtnOK.Location")));
			this.m_BtnOK.Name = "m_BtnOK";
			this.m_BtnOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_BtnOK.RightToLeft")));
			this.m_BtnOK.Selected = false;
			this.m_BtnOK.Size = ((System.Drawing.Size)(resources.GetObject("m_BtnOK.Size")));
			this.m_BtnOK.TabIndex = ((int)(resources.GetObject("m_BtnOK.TabIndex")));
			this.m_BtnOK.Text = resources.GetString("m_BtnOK.Text");
			((XRite.UI.Scalable.Control.ScalableControl)(this.m_BtnOK)).TextCentered = ((bool)(resources.GetObject("m_BtnOK.TextCentered")));
			((XRite.UI.Scalable.Control.ScalableControl)(this.m_BtnOK)).TextXOffset = ((int)(resources.GetObject("m_BtnOK.TextXOffset")));
			this.m_BtnOK.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.m_BtnOK.Visible = ((bool)(resources.GetObject("m_BtnOK.Visible")));
			this.m_BtnOK.XRiteFontSize = XRite.UI.EFontSize.Medium;
			this.m_BtnOK.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
			this.m_BtnOK.XRiteFontType = XRite.UI.EFontType.Regular;
			this.m_BtnOK.Click += new System.EventHandler(this.OnOk);
			// 
			// FrmPaperColorChooser
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.m_BtnOK);
			this.Controls.Add(this.m_tbPaperColor);
			this.Controls.Add(this.m_lblPaperColor);
			this.Controls.Add(this.m_tbPaperColorLibrary);
			this.Controls.Add(this.m_lblPaperColorLibrary);
			this.Controls.Add(this.m_tbColorSwatch);
			this.Controls.Add(this.m_lblColorSwatch);
			this.Controls.Add(this.m_colorLibraryUserControl);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FrmPaperColorChooser";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowHelpButton = true;
			this.SizeOfDialog = new System.Drawing.Size(848, 864);
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.TitleText = "PAPER PICKER";
			this.Controls.SetChildIndex(this.m_btnClose, 0);
			this.Controls.SetChildIndex(this.m_lblClose, 0);
			this.Controls.SetChildIndex(this.m_colorLibraryUserControl, 0);
			this.Controls.SetChildIndex(this.m_lblColorSwatch, 0);
			this.Controls.SetChildIndex(this.m_tbColorSwatch, 0);
			this.Controls.SetChildIndex(this.m_lblPaperColorLibrary, 0);
			this.Controls.SetChildIndex(this.m_tbPaperColorLibrary, 0);
			this.Controls.SetChildIndex(this.m_lblPaperColor, 0);
			this.Controls.SetChildIndex(this.m_tbPaperColor, 0);
			this.Controls.SetChildIndex(this.m_BtnOK, 0);
			this.ResumeLayout(false);

		}
		#endregion

		///<summary>
		///<workflow>LBL_SRS_USER_INT :CR1fViewAndPickOnlyPaperColorsFromMatchPrintLibrary|Set Color Library as Paper Color Library - Button - Handler</workflow>
		///</summary>

		private void OnOk(object sender, EventArgs e)
		{
			// Setting DialogResult ends a ShowDialog call, and Close also ends the form when it is
			// shown modelessly.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
