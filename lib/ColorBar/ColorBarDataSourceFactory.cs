using System.IO;
using ATSIICore;

namespace ColorBar
{
    /// <summary>
    /// Makes the colour bar data source of the installation (ColorBars.xml in the data folder).
    /// </summary>
    public class ColorBarDataSourceFactory
    {
        public virtual ColorBarDataSource CreateTemplateColorBarDataSource()
        {
            return new XMLColorBarDataSource(Path.Combine(new ConfigurationSettings().DataFolder, "ColorBars.xml"));
        }
    }
}
