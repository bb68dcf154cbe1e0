namespace ATSIICore.Targets
{
    /// <summary>
    /// Loads a target colour by name from a colour library.
    /// </summary>
    public interface ITargetColorLoader
    {
        TargetColor LoadTargetColor(string strColorName, string strColorLibraryName);
    }
}
