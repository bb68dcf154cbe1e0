/*
 * Shows a job-notes user control in a dialog with a Close button, and hands that control to a
 * JobNotesController when the form is built. SourceData and DestData pass straight through to the
 * control, so the form keeps no note data of its own.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProjectEditor
{
	public class FrmJobNotes : Form
	{
		private UserControlJobNotes m_userControlJobNotes;
		   

		
		private System.Windows.Forms.Button m_btnClose;
		private JobNotesController m_controller;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmJobNotes()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The controller is created only after InitializeComponent, because that method is
			// what creates the control the controller is given.
			m_controller = new JobNotesController(m_userControlJobNotes);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmJobNotes));
			this.m_userControlJobNotes = new UserControlJobNotes();
			this.m_btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_userControlJobNotes
			// 
			this.m_userControlJobNotes.AccessibleDescription = resources.GetString("m_userControlJobNotes.AccessibleDescription");
			this.m_userControlJobNotes.AccessibleName = resources.GetString("m_userControlJobNotes.AccessibleName");
			this.m_userControlJobNotes.AddButtonEnabled = true;
			this.m_userControlJobNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_userControlJobNotes.Anchor")));
			this.m_userControlJobNotes.AutoScroll = ((bool)(resources.GetObject("m_userControlJobNotes.AutoScroll")));
			this.m_userControlJobNotes.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_userControlJobNotes.AutoScrollMargin")));
			this.m_userControlJobNotes.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_userControlJobNotes.AutoScrollMinSize")));
			this.m_userControlJobNotes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_userControlJobNotes.BackgroundImage")));
			this.m_userControlJobNotes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_userControlJobNotes.Dock")));
			this.m_userControlJobNotes.Enabled = ((bool)(resources.GetObject("m_userControlJobNotes.Enabled")));
			this.m_userControlJobNotes.Font = ((System.Drawing.Font)(resources.GetObject("m_userControlJobNotes.Font")));
			this.m_userControlJobNotes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_userControlJobNotes.ImeMode")));
			this.m_userControlJobNotes.Location = ((System.Drawing.Point)(resources.GetObject("m_userControlJobNotes.Location")));
			this.m_userControlJobNotes.Name = "m_userControlJobNotes";
			this.m_userControlJobNotes.RemoveButtonEnabled = true;
			this.m_userControlJobNotes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_userControlJobNotes.RightToLeft")));
			this.m_userControlJobNotes.Size = ((System.Drawing.Size)(resources.GetObject("m_userControlJobNotes.Size")));
			this.m_userControlJobNotes.TabIndex = ((int)(resources.GetObject("m_userControlJobNotes.TabIndex")));
			this.m_userControlJobNotes.Visible = ((bool)(resources.GetObject("m_userControlJobNotes.Visible")));
			// 
			// m_btnClose
			// 
			this.m_btnClose.AccessibleDescription = resources.GetString("m_btnClose.AccessibleDescription");
			this.m_btnClose.AccessibleName = resources.GetString("m_btnClose.AccessibleName");
			this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnClose.Anchor")));
			this.m_btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnClose.BackgroundImage")));
			this.m_btnClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnClose.Dock")));
			this.m_btnClose.Enabled = ((bool)(resources.GetObject("m_btnClose.Enabled")));
			this.m_btnClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_btnClose.FlatStyle")));
			this.m_btnClose.Font = ((System.Drawing.Font)(resources.GetObject("m_btnClose.Font")));
			this.m_btnClose.Image = ((System.Drawing.Image)(resources.GetObject("m_btnClose.Image")));
			this.m_btnClose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnClose.ImageAlign")));
			this.m_btnClose.ImageIndex = ((int)(resources.GetObject("m_btnClose.ImageIndex")));
			this.m_btnClose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnClose.ImeMode")));
			this.m_btnClose.Location = ((System.Drawing.Point)(resources.GetObject("m_btnClose.Location")));
			this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnClose.RightToLeft")));
			this.m_btnClose.Size = ((System.Drawing.Size)(resources.GetObject("m_btnClose.Size")));
			this.m_btnClose.TabIndex = ((int)(resources.GetObject("m_btnClose.TabIndex")));
			this.m_btnClose.Text = resources.GetString("m_btnClose.Text");
			this.m_btnClose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnClose.TextAlign")));
			this.m_btnClose.Visible = ((bool)(resources.GetObject("m_btnClose.Visible")));
			this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
			// 
			// FrmJobNotes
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
			this.Controls.Add(this.m_btnClose);
			this.Controls.Add(this.m_userControlJobNotes);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FrmJobNotes";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion

		private void m_btnClose_Click(object sender, System.EventArgs e)
		{
			// The form is hidden, not closed or disposed, so the caller can still read DestData
			// from it afterward.
			this.Visible = false;
		}

		#region Properties

		public virtual System.Collections.ArrayList SourceData
		{
			set
			{
				this.m_userControlJobNotes.SourceData = value;
			}
		}



		public virtual ArrayList DestData
		{
			get
			{
				return this.m_userControlJobNotes.DestData;
			}
			set
			{
				this.m_userControlJobNotes.DestData = value;
			}
		}

		#endregion
	}
}
