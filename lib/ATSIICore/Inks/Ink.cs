namespace ATSIICore.Inks
{
    /// <summary>
    /// An ink of a colour library; only a parameter and return type here.
    /// </summary>
    public class Ink
    {
    }
}
