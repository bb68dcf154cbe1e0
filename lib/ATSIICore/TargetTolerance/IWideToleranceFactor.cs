namespace ATSIICore.TargetTolerance
{
    /// <summary>
    /// Holder of a wide tolerance factor (for example one side of a project template).
    /// </summary>
    public interface IWideToleranceFactor
    {
        void SetWideTolerance(double dFactor);
        double GetWideTolerance();
    }
}
