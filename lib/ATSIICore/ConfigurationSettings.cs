using System;
using System.IO;

namespace ATSIICore
{
    /// <summary>
    /// Settings of the running program. The data folder is "data" beside the program unless
    /// another folder is given.
    /// </summary>
    public class ConfigurationSettings : IConfigurationSettings
    {
        private readonly string m_strDataFolder;

        public ConfigurationSettings()
            : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"))
        {
        }

        public ConfigurationSettings(string dataFolder)
        {
            m_strDataFolder = dataFolder;
        }

        public string DataFolder
        {
            get { return m_strDataFolder; }
        }
    }
}
