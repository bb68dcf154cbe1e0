using System.Globalization;
using System.IO;
using System.Xml;
using ATSIICore.Util;

namespace ATSIICore.Profiling
{
    /// <summary>
    /// Profiling targets, environments and options read from Profiling.xml in the data folder:
    /// &lt;Profiling&gt;&lt;Target id="1" name="..."/&gt;&lt;Environment id="1" name="..."/&gt;&lt;Options id="1" name="..."/&gt;&lt;/Profiling&gt;
    /// </summary>
    public class ProfilingDataSource : IProfilingTargetDataSource, IProfilingEnvironmentDataSource, IProfilingOptionsDataSource
    {
        private readonly ProfilingTargetItem[] m_targets;
        private readonly ProfilingEnvironmentItem[] m_environments;
        private readonly ProfilingOptionsItem[] m_options;

        public ProfilingDataSource(IConfigurationSettings configurationSettings)
        {
            // The file is read once, here; later changes to Profiling.xml are seen only by a new
            // instance.
            XmlElement root = XmlDataFile.LoadRoot(Path.Combine(configurationSettings.DataFolder, "Profiling.xml"), "Profiling");

            XmlNodeList targets = root.SelectNodes("Target");
            m_targets = new ProfilingTargetItem[targets.Count];
            for (int i = 0; i < targets.Count; i++)
            {
                // Items keep file order. Ids are not checked for uniqueness, so two items may
                // share one.
                m_targets[i] = new ProfilingTargetItem(GetID((XmlElement)targets[i]), ((XmlElement)targets[i]).GetAttribute("name"));
            }

            XmlNodeList environments = root.SelectNodes("Environment");
            m_environments = new ProfilingEnvironmentItem[environments.Count];
            for (int i = 0; i < environments.Count; i++)
            {
                m_environments[i] = new ProfilingEnvironmentItem(GetID((XmlElement)environments[i]), ((XmlElement)environments[i]).GetAttribute("name"));
            }

            XmlNodeList options = root.SelectNodes("Options");
            m_options = new ProfilingOptionsItem[options.Count];
            for (int i = 0; i < options.Count; i++)
            {
                m_options[i] = new ProfilingOptionsItem(GetID((XmlElement)options[i]), ((XmlElement)options[i]).GetAttribute("name"));
            }
        }

        private static int GetID(XmlElement element)
        {
            // A missing or non-numeric id throws FormatException, and the constructor fails with
            // it. The invariant culture keeps "1" parsing the same in every locale.
            return int.Parse(element.GetAttribute("id"), CultureInfo.InvariantCulture);
        }

        public ProfilingTargetItem[] ListTargets()
        {
            // The copy lets callers sort or replace entries without changing this source's list.
            // The items themselves are shared.
            return (ProfilingTargetItem[])m_targets.Clone();
        }

        public ProfilingEnvironmentItem[] ListEnvironments()
        {
            return (ProfilingEnvironmentItem[])m_environments.Clone();
        }

        public ProfilingOptionsItem[] ListOptions()
        {
            return (ProfilingOptionsItem[])m_options.Clone();
        }
    }
}
