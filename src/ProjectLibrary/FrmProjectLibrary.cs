/*
 * A window that hosts a LibraryUserControl docked to fill it, with text, icon, sizes and placement
 * read from resources. When the control raises its close event, the form disposes itself.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LibraryUI;

namespace ProjectLibrary
{
	/// <summary>
	/// Form for Project Library
	/// </summary>
	public class FrmProjectLibrary : System.Windows.Forms.Form
	{
		private LibraryUserControl m_libraryUserControl;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="bBuildUI">build the dynamic UI</param>
		protected FrmProjectLibrary(bool bBuildUI)
		{
			// Required for Windows Form Designer support
			if(bBuildUI)
			{
				// With bBuildUI false, neither the control nor the close handler is created, so
				// the LibraryUserControl property returns null.
				InitializeComponent();
				// The handler is registered after InitializeComponent because the control exists
				// only after that call.
				m_libraryUserControl.GetLibraryEventHandler().AddCloseEventHandler(new LibraryEventHandler.CloseEventHandler(CloseButtonClickedEventHander));
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public FrmProjectLibrary()
		:this(true)
		{
		}

		public LibraryUserControl LibraryUserControl
		{
			get
			{
				return m_libraryUserControl;
			}
		}
        
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmProjectLibrary));
			this.m_libraryUserControl = new LibraryUserControl();
			this.m_libraryUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Controls.Add(this.m_libraryUserControl);
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FrmProjectLibrary";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
		}
		#endregion

		/// <summary>
		/// Dispose and Close the Form
		/// </summary>
		private void CloseButtonClickedEventHander()		
		{ 
			// Disposing the form closes it and releases its child controls, including the library
			// control.
			this.Dispose();
		}
	}
}
