namespace ColorBar
{
    /// <summary>
    /// The layout of a colour bar; only a parameter and return type here.
    /// </summary>
    public class ColorBarDefinition
    {
    }
}
