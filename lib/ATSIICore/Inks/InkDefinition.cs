namespace ATSIICore.Inks
{
    /// <summary>
    /// The definition of an ink; only a parameter and return type here.
    /// </summary>
    public class InkDefinition
    {
    }
}
