using ATSIICore.Jobs;

namespace ATSIICore.UI.ColorBars
{
    /// <summary>
    /// A view that shows on which edge of the sheet the colour bar is.
    /// </summary>
    public interface IGripperTailView
    {
        void SetColorbarLocation(EColorbarLocation location);
    }
}
