/*
 * Links one Project to the wide tolerance interface, reading and writing either the front or the
 * back wide tolerance factor. The flag given to the constructor fixes which side it is, and it
 * cannot change afterwards.
 */
using ATSIICore.TargetTolerance;
using JobData;

namespace ProjectEditor
{
	public class ProjectWideToleranceFactor : IWideToleranceFactor
	{
		private bool m_bIsFront;
		private Project m_jt;

		public ProjectWideToleranceFactor(Project jt, bool bIsFront)
		{
			m_jt = jt;
			m_bIsFront = bIsFront;
		}

		public void SetWideTolerance(double dFactor)
		{
			if (m_bIsFront)
			{
				m_jt.dWideToleranceFactorFront = dFactor;
			}
			else
			{
				m_jt.dWideToleranceFactorBack = dFactor;
			}
		}

		public double GetWideTolerance()
		{
			if (m_bIsFront)
			{
				return m_jt.dWideToleranceFactorFront;
			}
			else
			{
				return m_jt.dWideToleranceFactorBack;

			}
		}

	}
}
