// Small working replacement of the maker's shared library XRite.Utility.IniFile (INI file on disk).
using System.IO;
using System.Text;

namespace XRite.Utility.IniFile
{
    /// <summary>
    /// An INI text file on disk: read when opened, written again at once on every change.
    /// </summary>
    internal class DiskIniFile : MemoryIniFile
    {
        private readonly string m_path;

        public DiskIniFile(string path)
        {
            m_path = path;
            if (File.Exists(m_path))
            {
                Parse(File.ReadAllText(m_path));
            }
        }

        public override void WriteString(string section, string key, string value)
        {
            base.WriteString(section, key, value);
            string folder = Path.GetDirectoryName(m_path);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            File.WriteAllText(m_path, Format(), Encoding.UTF8);
        }
    }
}
