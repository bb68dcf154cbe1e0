using XRite.Utility;

namespace ATSIICore.WideTolerance
{
    /// <summary>
    /// A view of a wide tolerance factor that the user can change within a range.
    /// </summary>
    public interface IWideToleranceView
    {
        event GenericEventHandler ValueUpdated;

        void SetMinValue(double d);
        void SetMaxValue(double d);
        void SetValue(double d);
        double GetValue();
    }
}
