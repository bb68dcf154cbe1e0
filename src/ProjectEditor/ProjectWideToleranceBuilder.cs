using ATSIICore.WideTolerance;
using JobData;

namespace ProjectEditor
{
	/// <summary>
	/// This class builds the wide tolerance arrow user controls.
	/// </summary>
	public class ProjectWideToleranceBuilder
	{
		/// <summary>
		/// Build the wide tolerance user controls (left and right)
		/// </summary>
		public virtual void Build(IWideToleranceView frontView, IWideToleranceView backView, Project jt)
		{
			// true binds this factor to the front side.
			ProjectWideToleranceFactor frontFactor = new ProjectWideToleranceFactor(jt, true);
			new WideTolerancePresenter(frontView, new WideToleranceModel(frontFactor));

			// false binds this factor to the back side.
			ProjectWideToleranceFactor backFactor = new ProjectWideToleranceFactor(jt, false);
			new WideTolerancePresenter(backView, new WideToleranceModel(backFactor));
		}
	}
}
