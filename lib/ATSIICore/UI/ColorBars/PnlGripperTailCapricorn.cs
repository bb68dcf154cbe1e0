namespace ATSIICore.UI.ColorBars
{
    /// <summary>
    /// The gripper/tail choice as shown for the Capricorn device: the two buttons one above the other.
    /// </summary>
    public class PnlGripperTailCapricorn : PnlColorBarGripperTail
    {
        public PnlGripperTailCapricorn()
        {
            Name = "PnlGripperTailCapricorn";
            Size = new System.Drawing.Size(120, 100);
        }

        protected override bool StackButtons
        {
            get
            {
                return true;
            }
        }
    }
}
