namespace ATSIICore.Jobs
{
    /// <summary>
    /// A job made from a project template; only a return type here.
    /// </summary>
    public class Job
    {
    }
}
