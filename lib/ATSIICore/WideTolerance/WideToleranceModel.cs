using System;
using ATSIICore.TargetTolerance;

namespace ATSIICore.WideTolerance
{
    /// <summary>
    /// A wide tolerance factor kept between MinValue and MaxValue and written straight to its owner.
    /// </summary>
    public class WideToleranceModel
    {
        private readonly IWideToleranceFactor m_factor;

        public WideToleranceModel(IWideToleranceFactor factor)
        {
            m_factor = factor;
        }

        public double MinValue
        {
            get
            {
                return 1.0;
            }
        }

        public double MaxValue
        {
            get
            {
                return 3.0;
            }
        }

        /// <summary>
        /// A value outside the range is stored as the nearest end of the range.
        /// </summary>
        public double Value
        {
            get
            {
                return m_factor.GetWideTolerance();
            }
            set
            {
                m_factor.SetWideTolerance(Math.Max(MinValue, Math.Min(MaxValue, value)));
            }
        }
    }
}
