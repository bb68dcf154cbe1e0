// Small working replacement of the maker's shared library XRite.Utility (generic event delegate).
namespace XRite.Utility
{
    public delegate void GenericEventHandler();
}
