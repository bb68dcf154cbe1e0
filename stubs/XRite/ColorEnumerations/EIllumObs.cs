// Small working replacement of the maker's shared library XRite.ColorEnumerations (illuminant/observer).
namespace XRite.ColorEnumerations
{
    public enum EIllumObs
    {
        eIllum_NULL = -1,
        eIllumA = 0,
        eIllumC,
        eIllumD50_2,
        eIllumD65_10,
        OBS10
    }
}
