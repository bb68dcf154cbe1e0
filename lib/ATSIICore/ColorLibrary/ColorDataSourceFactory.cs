using System.IO;
using XRite.ColorEnumerations;

namespace ATSIICore.ColorLibrary
{
    /// <summary>
    /// Makes the colour data source of the installation (ColorLibraries.xml in the data folder).
    /// </summary>
    public class ColorDataSourceFactory
    {
        /// <summary>
        /// The colour libraries as seen by a project measured under the given conditions. The
        /// colours keep their own conditions; callers compare them with the project's.
        /// </summary>
        public virtual ColorDataSource CreateTemplateColorDataSource(EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType)
        {
            return new XMLColorDataSource(Path.Combine(new ConfigurationSettings().DataFolder, "ColorLibraries.xml"));
        }
    }
}
