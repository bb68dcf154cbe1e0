using XRite.ColorEnumerations;

namespace ATSIICore
{
    /// <summary>
    /// The measuring conditions of the system: new project templates start from them.
    /// </summary>
    public static class ATSIIConstants
    {
        public const EIllumObs ILLUMOBS = EIllumObs.eIllumD50_2;
        public const EDensityStatus EDENSITYSTATUS = EDensityStatus.eDS_T;
    }
}
