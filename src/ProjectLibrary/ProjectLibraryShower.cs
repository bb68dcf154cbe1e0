/*
 * A shower for the project library that only passes the parent form to the base class.
 */
using GenericGUI;

namespace ProjectLibrary
{
	public class ProjectLibraryShower : Shower
	{

		public ProjectLibraryShower(System.Windows.Forms.Form frmParent) : base(frmParent)
		{
		}

	}
}
