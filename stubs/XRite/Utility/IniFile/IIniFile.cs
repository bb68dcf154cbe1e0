// Small working replacement of the maker's shared library XRite.Utility.IniFile (INI file interface).
namespace XRite.Utility.IniFile
{
    public interface IIniFile
    {
        string ReadString(string section, string key, string defaultValue);
        void WriteString(string section, string key, string value);
    }
}
