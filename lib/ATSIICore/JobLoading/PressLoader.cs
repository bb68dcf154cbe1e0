namespace ATSIICore.JobLoading
{
    /// <summary>
    /// Loads presses for jobs; only a parameter type here.
    /// </summary>
    public class PressLoader
    {
    }
}
