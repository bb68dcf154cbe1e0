// Small working replacement of the maker's shared library XRite.UI.Scalable.Control.BtnInks.
namespace XRite.UI.Scalable.Control
{
    /// <summary>
    /// The button that opens the ink choices of a colour bar.
    /// </summary>
    public class BtnInks : ScalableControl
    {
    }
}
