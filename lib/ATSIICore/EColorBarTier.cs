namespace ATSIICore
{
    /// <summary>
    /// Tier of a colour bar; only a parameter type of ColorBarDataSource here.
    /// </summary>
    public enum EColorBarTier
    {
    }
}
