namespace ATSIICore
{
    /// <summary>
    /// Which flavour of the program is running.
    /// </summary>
    public enum EApplicationType
    {
        eMobile,
        eDesktop
    }
}
