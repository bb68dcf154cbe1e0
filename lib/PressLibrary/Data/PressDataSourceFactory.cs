using System.IO;
using ATSIICore;

namespace PressLibrary.Data
{
    /// <summary>
    /// Makes the press data source of the installation (Presses.xml in the data folder).
    /// </summary>
    public class PressDataSourceFactory
    {
        public virtual PressDataSource CreateTemplatePressDataSource()
        {
            return new XMLPressDataSource(Path.Combine(new ConfigurationSettings().DataFolder, "Presses.xml"));
        }
    }
}
