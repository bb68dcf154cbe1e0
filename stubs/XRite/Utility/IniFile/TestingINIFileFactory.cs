// Small working replacement of the maker's shared library XRite.Utility.IniFile (INI files in memory, for tests).
using System;
using System.Collections.Generic;

namespace XRite.Utility.IniFile
{
    /// <summary>
    /// Gives INI files kept in memory only; the same name gives the same file for the factory's life.
    /// </summary>
    public class TestingINIFileFactory : IIniFileFactory
    {
        private readonly Dictionary<string, MemoryIniFile> m_files =
            new Dictionary<string, MemoryIniFile>(StringComparer.OrdinalIgnoreCase);

        public IIniFile GetIniFile(string fileName)
        {
            MemoryIniFile file;
            if (!m_files.TryGetValue(fileName, out file))
            {
                file = new MemoryIniFile();
                m_files[fileName] = file;
            }
            return file;
        }
    }
}
