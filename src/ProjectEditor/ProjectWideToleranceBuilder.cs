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
		public virtual void Build(IWideToleranceView view1, IWideToleranceView view2, Project jt)
		{
			// true binds this factor to the front side, and the first view is the front one.
			ProjectWideToleranceFactor model1 = new ProjectWideToleranceFactor(jt, true);
			new WideTolerancePresenter(view1, new WideToleranceModel(model1));

			// false binds this factor to the back side.
			ProjectWideToleranceFactor model2 = new ProjectWideToleranceFactor(jt, false);
			new WideTolerancePresenter(view2, new WideToleranceModel(model2));
		}
	}
}
