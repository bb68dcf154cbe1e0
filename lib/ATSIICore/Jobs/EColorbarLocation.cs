namespace ATSIICore.Jobs
{
    /// <summary>
    /// Where the colour bar sits on the sheet.
    /// </summary>
    public enum EColorbarLocation
    {
        ColorbarOnGripper,
        ColorbarOnTail
    }
}
