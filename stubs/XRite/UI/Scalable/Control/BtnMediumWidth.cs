// Small working replacement of the maker's shared library XRite.UI.Scalable.Control.BtnMediumWidth.
namespace XRite.UI.Scalable.Control
{
    /// <summary>
    /// A button of medium width (Close, Cancel, Done, Help ...).
    /// </summary>
    public class BtnMediumWidth : ScalableControl
    {
    }
}
