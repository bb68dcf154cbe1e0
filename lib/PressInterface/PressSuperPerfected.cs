namespace PressInterface
{
    /// <summary>
    /// A press that prints both sides of the sheet in one pass.
    /// </summary>
    public class PressSuperPerfected : Press
    {
        public PressSuperPerfected(string name, EPressType pressType, int inkUnits)
            : base(name, pressType, inkUnits)
        {
        }
    }
}
