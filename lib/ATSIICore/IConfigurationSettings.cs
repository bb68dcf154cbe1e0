namespace ATSIICore
{
    /// <summary>
    /// The program's settings that the data sources need: where the data files live.
    /// </summary>
    public interface IConfigurationSettings
    {
        string DataFolder { get; }
    }
}
