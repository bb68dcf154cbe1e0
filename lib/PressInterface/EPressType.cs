namespace PressInterface
{
    /// <summary>
    /// Kind of printing press; it decides how the ink units split between the two sides.
    /// </summary>
    public enum EPressType
    {
        eStraight,
        ePerfected,
        ePerfectedWeb,
        eRotogravure
    }
}
