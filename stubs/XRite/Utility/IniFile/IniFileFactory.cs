// Small working replacement of the maker's shared library XRite.Utility.IniFile (INI files on disk).
using System.IO;

namespace XRite.Utility.IniFile
{
    /// <summary>
    /// Gives INI files kept as plain text files in one folder.
    /// </summary>
    public class IniFileFactory : IIniFileFactory
    {
        private readonly string m_folder;

        public IniFileFactory(string folder)
        {
            m_folder = folder;
        }

        public IIniFile GetIniFile(string fileName)
        {
            return new DiskIniFile(Path.Combine(m_folder, fileName));
        }
    }
}
