/*
 * Wraps a project-template editing control in a dialog with Profiling and Done buttons, and turns
 * their clicks and the dialog's cancel into parameterless events that the owner subscribes to. The
 * public constructor builds the controls, loads the localized title and adapts the form to the
 * screen resolution. It then uses the application options to decide whether profiling is shown,
 * disabled or hidden. Subclasses can pass false to the protected constructor to skip all of that.
 * The properties at the end read and write the two buttons directly, so they need the controls to
 * have been built.
 */
using System;
using System.Text;
using System.Windows.Forms;

using XRite.UI;
using XRite.UI.Scalable.Control;
using XRite.UI.Scalable.Form;
using ProjectLibrary;
using ATSIICore;
using System.Drawing;

namespace ProjectEditor
{
    public class FrmProjectEditor : DlgTemplate
    {
        private ProjectEditorUserControl m_projectEditorUserControl;
        private XRite.UI.Scalable.Control.BtnProfiling m_btnProfiling;
        private XRite.UI.Scalable.Control.BtnMediumWidth m_btnDone;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Defines the event we use to signal to the outside world that the
        /// Save button has been clicked.
        /// </summary>
        public event SaveButtonClickedEventHandler eSaveButtonClickedEventHandler;
        public delegate void SaveButtonClickedEventHandler();

        public event CancelButtonClickedEventHandler eCancelButtonClickedEventHander;
        public delegate void CancelButtonClickedEventHandler();

        /// <summary>
        /// Defines the event we use to signal to the outside world that the
        /// Profiling button has been clicked.
        /// </summary>
        public event ProfilingButtonClickedEventHandler eProfilingButtonClicked;
        public delegate void ProfilingButtonClickedEventHandler();

        /// <summary>
        /// With bBuildUI false no controls are created and the button fields stay null, so a
        /// derived class must build its own UI before using the profiling or save properties.
        /// </summary>
        protected FrmProjectEditor(bool bBuildUI)
        {
            if (bBuildUI)
            {
                InitializeComponent();
                // Set after InitializeComponent so the localized title replaces the fixed one the
                // designer code assigns.
                TitleText = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("EDIT PROJECT TEMPLATE");
                AdjustFormToUsersResolution();
                // Must follow InitializeComponent, since it reads and changes m_btnProfiling.
                InitProfilingButton();
            }
        }

        public FrmProjectEditor()
            : this(true)
        {
        }

        public ProjectEditorUserControl ProjectEditorUserControl
        {
            get { return this.m_projectEditorUserControl; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the button is hidden for any Capricorn device,
        /// or for one that is both density-only and Komori; a density-only device that is not
        /// Komori keeps the button and falls through to the profiling-option check.
        /// </summary>
        protected void InitProfilingButton()
        {
            // Profiling isn't currently working in Capricorn so don't even show the
            // buttons if it's a Capricorn device.

            // And if the Options.htm file does not have the correct setting then don't let people click it.
            if (ApplicationOptions.IsCapricorn() ||
                ApplicationOptions.IsDensityOnly() && ApplicationOptions.IsKomori())
            {
                m_btnProfiling.Visible = false;
            }
            else
            {
                if (!ApplicationOptions.IsProfilingAUIEnable())
                {
                    // A disabled profiling button is shown with white text.
                    this.ProfileButtonTextColor = Color.White;
                    this.ProfileButtonEnabled = false;
                }
            }

        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmProjectEditor));
            this.m_projectEditorUserControl = new ProjectEditorUserControl();
            this.m_btnProfiling = new XRite.UI.Scalable.Control.BtnProfiling();
            this.m_btnDone = new XRite.UI.Scalable.Control.BtnMediumWidth();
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
            // m_projectEditorUserControl
            // 
            this.m_projectEditorUserControl.AccessibleDescription = resources.GetString("m_projectEditorUserControl.AccessibleDescription");
            this.m_projectEditorUserControl.AccessibleName = resources.GetString("m_projectEditorUserControl.AccessibleName");
            this.m_projectEditorUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_projectEditorUserControl.Anchor")));
            this.m_projectEditorUserControl.AutoScroll = ((bool)(resources.GetObject("m_projectEditorUserControl.AutoScroll")));
            this.m_projectEditorUserControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_projectEditorUserControl.AutoScrollMargin")));
            this.m_projectEditorUserControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_projectEditorUserControl.AutoScrollMinSize")));
            this.m_projectEditorUserControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_projectEditorUserControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_projectEditorUserControl.BackgroundImage")));
            this.m_projectEditorUserControl.BackGroundImageSelected = null;
            this.m_projectEditorUserControl.BackGroundImageUnSelected = null;
            this.m_projectEditorUserControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_projectEditorUserControl.Dock")));
            this.m_projectEditorUserControl.Enabled = ((bool)(resources.GetObject("m_projectEditorUserControl.Enabled")));
            this.m_projectEditorUserControl.Font = ((System.Drawing.Font)(resources.GetObject("m_projectEditorUserControl.Font")));
            this.m_projectEditorUserControl.ForeColor = System.Drawing.Color.Black;
            this.m_projectEditorUserControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_projectEditorUserControl.ImeMode")));
            this.m_projectEditorUserControl.Location = ((System.Drawing.Point)(resources.GetObject("m_projectEditorUserControl.Location")));
            this.m_projectEditorUserControl.Name = "m_projectEditorUserControl";
            this.m_projectEditorUserControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_projectEditorUserControl.RightToLeft")));
            this.m_projectEditorUserControl.Selected = false;
            this.m_projectEditorUserControl.Size = ((System.Drawing.Size)(resources.GetObject("m_projectEditorUserControl.Size")));
            this.m_projectEditorUserControl.TabIndex = ((int)(resources.GetObject("m_projectEditorUserControl.TabIndex")));
            this.m_projectEditorUserControl.Visible = ((bool)(resources.GetObject("m_projectEditorUserControl.Visible")));
            // 
            // m_btnProfiling
            // 
            this.m_btnProfiling.AccessibleDescription = resources.GetString("m_btnProfiling.AccessibleDescription");
            this.m_btnProfiling.AccessibleName = resources.GetString("m_btnProfiling.AccessibleName");
            this.m_btnProfiling.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnProfiling.Anchor")));
            this.m_btnProfiling.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_btnProfiling.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnProfiling.BackgroundImage")));
            this.m_btnProfiling.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnProfiling.Dock")));
            this.m_btnProfiling.Enabled = ((bool)(resources.GetObject("m_btnProfiling.Enabled")));
            this.m_btnProfiling.Font = ((System.Drawing.Font)(resources.GetObject("m_btnProfiling.Font")));
            this.m_btnProfiling.ForeColor = System.Drawing.Color.Black;
            this.m_btnProfiling.Icon = null;
            this.m_btnProfiling.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnProfiling.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnProfiling.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnProfiling.ImeMode")));
            this.m_btnProfiling.InActive = false;
            this.m_btnProfiling.Location = ((System.Drawing.Point)(resources.GetObject("m_btnProfiling.Location")));
            this.m_btnProfiling.Name = "m_btnProfiling";
            this.m_btnProfiling.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnProfiling.RightToLeft")));
            this.m_btnProfiling.Selected = false;
            this.m_btnProfiling.Size = ((System.Drawing.Size)(resources.GetObject("m_btnProfiling.Size")));
            this.m_btnProfiling.TabIndex = ((int)(resources.GetObject("m_btnProfiling.TabIndex")));
            this.m_btnProfiling.Text = resources.GetString("m_btnProfiling.Text");
            this.m_btnProfiling.TextCentered = ((bool)(resources.GetObject("m_btnProfiling.TextCentered")));
            this.m_btnProfiling.TextXOffset = ((int)(resources.GetObject("m_btnProfiling.TextXOffset")));
            this.m_btnProfiling.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnProfiling.Visible = ((bool)(resources.GetObject("m_btnProfiling.Visible")));
            this.m_btnProfiling.XRiteFontSize = XRite.UI.EFontSize.Normal20;
            this.m_btnProfiling.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
            this.m_btnProfiling.XRiteFontType = XRite.UI.EFontType.Liberation;
            this.m_btnProfiling.Click += new System.EventHandler(this.OnProfilingButtonClicked);
            // 
            // m_btnDone
            // 
            this.m_btnDone.AccessibleDescription = resources.GetString("m_btnDone.AccessibleDescription");
            this.m_btnDone.AccessibleName = resources.GetString("m_btnDone.AccessibleName");
            this.m_btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnDone.Anchor")));
            this.m_btnDone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_btnDone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnDone.BackgroundImage")));
            this.m_btnDone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnDone.Dock")));
            this.m_btnDone.Enabled = ((bool)(resources.GetObject("m_btnDone.Enabled")));
            this.m_btnDone.Font = ((System.Drawing.Font)(resources.GetObject("m_btnDone.Font")));
            this.m_btnDone.Icon = null;
            this.m_btnDone.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnDone.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnDone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnDone.ImeMode")));
            this.m_btnDone.InActive = false;
            this.m_btnDone.Location = ((System.Drawing.Point)(resources.GetObject("m_btnDone.Location")));
            this.m_btnDone.Name = "m_btnDone";
            this.m_btnDone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnDone.RightToLeft")));
            this.m_btnDone.Selected = false;
            this.m_btnDone.Size = ((System.Drawing.Size)(resources.GetObject("m_btnDone.Size")));
            this.m_btnDone.TabIndex = ((int)(resources.GetObject("m_btnDone.TabIndex")));
            this.m_btnDone.Text = resources.GetString("m_btnDone.Text");
            this.m_btnDone.TextCentered = ((bool)(resources.GetObject("m_btnDone.TextCentered")));
            this.m_btnDone.TextXOffset = ((int)(resources.GetObject("m_btnDone.TextXOffset")));
            this.m_btnDone.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnDone.Visible = ((bool)(resources.GetObject("m_btnDone.Visible")));
            this.m_btnDone.XRiteFontSize = XRite.UI.EFontSize.Normal20;
            this.m_btnDone.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
            this.m_btnDone.XRiteFontType = XRite.UI.EFontType.Liberation;
            this.m_btnDone.Click += new System.EventHandler(this.OnDoneButtonClicked);
            // 
            // $this
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelMode = true;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.CloseMode = false;
            this.ControlBox = false;
            this.Controls.Add(this.m_btnDone);
            this.Controls.Add(this.m_btnProfiling);
            this.Controls.Add(this.m_projectEditorUserControl);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "FrmProjectEditor";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowHelpButton = true;
            this.SizeOfDialog = new System.Drawing.Size(712, 960);
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.TitleText = "PROJECT TEMPLATE EDITOR";
            this.eOnCancelEvent += new DlgTemplate.OnCancelEvent(this.OnCancelButtonClicked);
            this.Controls.SetChildIndex(this.m_btnClose, 0);
            this.Controls.SetChildIndex(this.m_lblClose, 0);
            this.Controls.SetChildIndex(this.m_projectEditorUserControl, 0);
            this.Controls.SetChildIndex(this.m_btnProfiling, 0);
            this.Controls.SetChildIndex(this.m_btnDone, 0);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Done is reported as the save event; with no subscribers the click does nothing.
        /// </summary>
        private void OnDoneButtonClicked(object sender, EventArgs e)
        {
            // Fire this button clicked event.
            if (null != this.eSaveButtonClickedEventHandler)
            {
                this.eSaveButtonClickedEventHandler();
            }
        }

        /// <summary>
        /// Routes the base dialog's cancel handling into the public cancel event.
        /// </summary>
        protected override void OnCancel(object sender, EventArgs e)
        {
            OnCancelButtonClicked();
        }

        /// <summary>
        /// Virtual so a subclass can change what cancel does; the base only raises
        /// eCancelButtonClickedEventHander when someone is subscribed.
        /// </summary>
        public virtual void OnCancelButtonClicked()
        {
            // Fire this button clicked event.
            if (null != this.eCancelButtonClickedEventHander)
            {
                this.eCancelButtonClickedEventHander();
            }
        }

        private void OnProfilingButtonClicked(object sender, EventArgs e)
        {
            // Fire this button clicked event.
            if (null != this.eProfilingButtonClicked)
            {
                this.eProfilingButtonClicked();
            }
        }

        public virtual bool ProfileButtonEnabled
        {
            get
            {
                return m_btnProfiling.Enabled;
            }

            set
            {
                m_btnProfiling.Enabled = value;
            }
        }

        public virtual Color ProfileButtonTextColor
        {
            get
            {
                return m_btnProfiling.ForeColor;
            }

            set
            {
                m_btnProfiling.ForeColor = value;
            }
        }

        /// <summary>
        /// Changes only the Done button's selected look; it does not raise the save event.
        /// </summary>
        public virtual bool SaveButtonSelected
        {
            get
            {
                return m_btnDone.Selected;
            }

            set
            {
                m_btnDone.Selected = value;
            }
        }

    }

   
}
