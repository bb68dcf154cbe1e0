// Small working replacement of the maker's shared library XRite.Utility.IniFile (factory interface).
namespace XRite.Utility.IniFile
{
    public interface IIniFileFactory
    {
        IIniFile GetIniFile(string fileName);
    }
}
