// Small working replacement of the maker's shared library XRite.UI.Scalable.Control.BtnPaper.
namespace XRite.UI.Scalable.Control
{
    /// <summary>
    /// The button that opens the paper choice of a colour bar.
    /// </summary>
    public class BtnPaper : ScalableControl
    {
    }
}
