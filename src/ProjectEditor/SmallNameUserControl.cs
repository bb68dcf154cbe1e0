using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LibraryUI;

namespace ProjectEditor
{
	/// <summary>
	/// A smaller modification of the NameUserControl with the edit button disabled.</summary>
	public class SmallNameUserControl : NameUserControl
	{
		#region member attributes
		#endregion//attributes

		#region constructors and cleanup

		/// <summary>
		/// The constructor for SmallNameUserControl.</summary>
	        public SmallNameUserControl()
		{
        				InitializeComponent();
			// Disabled after InitializeComponent so the designer layout cannot turn the edit
			// button back on.
			m_btnEditBoxName.Enabled = false;
		}
		/// <summary>
		/// Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{  if (components != null) {  components.Dispose();  }  }
			base.Dispose( disposing );
		}

		#endregion//constructors and cleanup

		#region designer components
		/// <summary>
		/// Required designer variable.</summary>
		private IContainer components = null;

		#region designer created code

		/// <summary>
		/// Required method for Designer support - do not modify the code inside this method</summary>
		private void InitializeComponent()
		{
			m_btnEditBoxName.Location = new Point(80, 8);
			m_btnEditBoxName.Name = "m_btnEditBox";
			m_lblName.Name = "m_lblName";
			Name = "SmallNameUserControl";
			Size = new Size(256, 40);
		}
		#endregion
		#endregion//designer components
	}
}
