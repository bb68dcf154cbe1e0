using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

namespace ATSIICore
{
    /// <summary>
    /// The product options of this installation. They are read once from Options.htm beside the
    /// program when that file exists; every option not in the file keeps its default (no
    /// Capricorn device, not density-only, not Komori, no profiling, application type eMobile).
    /// Profiling is a purchased option: no file shipped with the program turns it on.
    ///
    /// Options.htm holds one tag per option, anywhere in the page:
    ///     &lt;option name="Capricorn" value="true"/&gt;
    /// The names are Capricorn, DensityOnly, Komori, ProfilingAUI (true/false) and
    /// ApplicationType (a member name of EApplicationType, e.g. eDesktop).
    /// </summary>
    public class ApplicationOptions
    {
        private const string OPTIONS_FILE_NAME = "Options.htm";

        private static ApplicationOptions s_instance;

        private readonly Hashtable m_options = new Hashtable(StringComparer.OrdinalIgnoreCase);
        private readonly string m_strHelpFileLocation;

        private ApplicationOptions(string programFolder)
        {
            m_strHelpFileLocation = Path.Combine(programFolder, "help") + Path.DirectorySeparatorChar;

            string optionsFile = Path.Combine(programFolder, OPTIONS_FILE_NAME);
            if (File.Exists(optionsFile))
            {
                Regex optionTag = new Regex("<option\\s+name\\s*=\\s*\"([^\"]*)\"\\s+value\\s*=\\s*\"([^\"]*)\"",
                                            RegexOptions.IgnoreCase);
                foreach (Match match in optionTag.Matches(File.ReadAllText(optionsFile)))
                {
                    m_options[match.Groups[1].Value.Trim()] = match.Groups[2].Value.Trim();
                }
            }
        }

        public static ApplicationOptions Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new ApplicationOptions(AppDomain.CurrentDomain.BaseDirectory);
                }
                return s_instance;
            }
        }

        /// <summary>
        /// The folder of the help pages, ending with a directory separator.
        /// </summary>
        public string HelpFileLocation
        {
            get { return m_strHelpFileLocation; }
        }

        public static bool IsCapricorn()
        {
            return Instance.GetBool("Capricorn");
        }

        public static bool IsDensityOnly()
        {
            return Instance.GetBool("DensityOnly");
        }

        public static bool IsKomori()
        {
            return Instance.GetBool("Komori");
        }

        public static bool IsProfilingAUIEnable()
        {
            return Instance.GetBool("ProfilingAUI");
        }

        public static EApplicationType ApplicationType
        {
            get
            {
                string value = (string)Instance.m_options["ApplicationType"];
                if (value == null)
                {
                    return EApplicationType.eMobile;
                }
                return (EApplicationType)Enum.Parse(typeof(EApplicationType), value, true);
            }
        }

        private bool GetBool(string name)
        {
            string value = (string)m_options[name];
            return value != null && value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
