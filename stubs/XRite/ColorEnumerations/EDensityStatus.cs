// Small working replacement of the maker's shared library XRite.ColorEnumerations (density status).
namespace XRite.ColorEnumerations
{
    public enum EDensityStatus
    {
        eDS_NoStatus = -1,
        eDS_None = 0,
        eDS_I,
        eDS_T,
        eDS_E,
        DINT
    }
}
