using XRite.ColorEnumerations;
using XRite.Localization;

namespace ATSIICore
{
    /// <summary>
    /// The display names of the density statuses, from ResourceBundleEDensityStatus.resx.
    /// </summary>
    public class ResourceBundleEDensityStatus : ResourceBundle
    {
        private const string RESX_LOCATION = "ATSIICore.ResourceBundleEDensityStatus";
        private static ResourceBundleEDensityStatus s_instance;

        /// <summary>
        /// Protected so that instances come only from GetResourceBundle or a subclass.
        /// </summary>
        protected ResourceBundleEDensityStatus() : base()
        {
        }

        public static ResourceBundleEDensityStatus GetResourceBundle()
        {
            // Created on first use and then shared by every caller.
            if (s_instance == null)
            {
                s_instance = new ResourceBundleEDensityStatus();
            }
            return s_instance;
        }

        public string GetString(EDensityStatus densityStatus)
        {
            // The resource key is the member name, e.g. eDS_T, so renaming a member needs the same
            // key renamed in the resx.
            return GetString(densityStatus.ToString());
        }

        protected override string GetResXStringLocation()
        {
            return RESX_LOCATION;
        }
    }
}
