using XRite.ColorEnumerations;

namespace ATSIICore.Targets
{
    /// <summary>
    /// The measured data of a colour: either CIE Lab values, or spectral reflectances (from which
    /// the Lab values are computed), with the illuminant/observer and density status they were
    /// measured under.
    /// </summary>
    public class ColorData
    {
        private readonly ColorStructs.CIELABCOORD m_lab;
        private readonly double[] m_arrRefls;
        private readonly EIllumObs m_eIllumObs;
        private readonly EDensityStatus m_eDensityStatus;

        public ColorData(ColorStructs.CIELABCOORD lab, EIllumObs illumObs, EDensityStatus densityStatus)
        {
            m_lab = lab;
            m_arrRefls = null;
            m_eIllumObs = illumObs;
            m_eDensityStatus = densityStatus;
        }

        /// <summary>
        /// Reflectances (0..1) from 380 nm to 730 nm in 10 nm steps (36 values).
        /// </summary>
        public ColorData(double[] refls, EIllumObs illumObs, EDensityStatus densityStatus)
        {
            m_arrRefls = (double[])refls.Clone();
            m_lab = ColorConversion.ReflectancesToLab(m_arrRefls);
            m_eIllumObs = illumObs;
            m_eDensityStatus = densityStatus;
        }

        public bool IsReflsAvailable()
        {
            return m_arrRefls != null;
        }

        public EIllumObs GetIllumOBS()
        {
            return m_eIllumObs;
        }

        public EDensityStatus GetDensityStatus()
        {
            return m_eDensityStatus;
        }

        /// <summary>
        /// The Lab values (D50); for reflectance data, computed under D50 and the 2 degree observer.
        /// </summary>
        public ColorStructs.CIELABCOORD GetLab()
        {
            return m_lab;
        }
    }
}
