using XRite.ColorEnumerations;

namespace ATSIICore.Targets
{
    /// <summary>
    /// Tells whether a target colour can be used under a project's measuring conditions.
    /// </summary>
    public static class DensityStatusAndIllumObsValidator
    {
        /// <summary>
        /// Reflectance data fits any conditions; Lab data only the illuminant/observer and density
        /// status it was measured under.
        /// </summary>
        public static bool IsTargetColorValid(TargetColor tc, EIllumObs illumObs, EDensityStatus densityStatus)
        {
            ColorData colorData = tc.ColorData;
            if (colorData.IsReflsAvailable())
            {
                return true;
            }
            return colorData.GetIllumOBS() == illumObs && colorData.GetDensityStatus() == densityStatus;
        }
    }
}
