/*
 * Supplies the project library's localized strings through one lazily created bundle that reads
 * from a fixed resource location.
 */
using XRite.Localization;

namespace ProjectLibrary
{
	public class ResourceBundleProjectLibrary : ResourceBundle	{
		private static ResourceBundleProjectLibrary m_resourceBundle;
		
		/// <summary>
		/// GetResXStringLocation returns this value, which tells the base bundle where to look up
		/// strings.
		/// </summary>
		private const string RESX_LOCATION = "JobTypeLibrary.LocalizedStrings";

		private ResourceBundleProjectLibrary() : base() {}

		internal static ResourceBundle GetResourceBundleProjectLibrary() {
			if (m_resourceBundle == null) {
				m_resourceBundle = new ResourceBundleProjectLibrary();
			}
			return m_resourceBundle;
		}



		protected override string GetResXStringLocation()
		{
			return RESX_LOCATION;
		}
	}
}
