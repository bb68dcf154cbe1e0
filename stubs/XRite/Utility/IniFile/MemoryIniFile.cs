// Small working replacement of the maker's shared library XRite.Utility.IniFile (INI contents in memory).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace XRite.Utility.IniFile
{
    /// <summary>
    /// The sections and keys of one INI file, kept in memory; parses and writes the plain
    /// "[section]" / "key=value" text form. Section and key names are case-insensitive.
    /// </summary>
    internal class MemoryIniFile : IIniFile
    {
        private readonly List<string> m_sectionOrder = new List<string>();
        private readonly Dictionary<string, List<KeyValuePair<string, string>>> m_sections =
            new Dictionary<string, List<KeyValuePair<string, string>>>(StringComparer.OrdinalIgnoreCase);

        public virtual string ReadString(string section, string key, string defaultValue)
        {
            List<KeyValuePair<string, string>> entries;
            if (m_sections.TryGetValue(section, out entries))
            {
                int index = FindKey(entries, key);
                if (index >= 0)
                {
                    return entries[index].Value;
                }
            }
            return defaultValue;
        }

        public virtual void WriteString(string section, string key, string value)
        {
            List<KeyValuePair<string, string>> entries;
            if (!m_sections.TryGetValue(section, out entries))
            {
                entries = new List<KeyValuePair<string, string>>();
                m_sections[section] = entries;
                m_sectionOrder.Add(section);
            }
            int index = FindKey(entries, key);
            KeyValuePair<string, string> entry = new KeyValuePair<string, string>(key, value ?? "");
            if (index >= 0)
            {
                entries[index] = entry;
            }
            else
            {
                entries.Add(entry);
            }
        }

        protected void Parse(string text)
        {
            string section = "";
            using (StringReader reader = new StringReader(text))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                    {
                        continue;
                    }
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        section = line.Substring(1, line.Length - 2).Trim();
                        continue;
                    }
                    int equals = line.IndexOf('=');
                    if (equals > 0)
                    {
                        WriteString(section, line.Substring(0, equals).Trim(), line.Substring(equals + 1).Trim());
                    }
                }
            }
        }

        protected string Format()
        {
            StringBuilder text = new StringBuilder();
            foreach (string section in m_sectionOrder)
            {
                text.Append('[').Append(section).Append(']').AppendLine();
                foreach (KeyValuePair<string, string> entry in m_sections[section])
                {
                    text.Append(entry.Key).Append('=').Append(entry.Value).AppendLine();
                }
                text.AppendLine();
            }
            return text.ToString();
        }

        private static int FindKey(List<KeyValuePair<string, string>> entries, string key)
        {
            for (int i = 0; i < entries.Count; i++)
            {
                if (string.Equals(entries[i].Key, key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
