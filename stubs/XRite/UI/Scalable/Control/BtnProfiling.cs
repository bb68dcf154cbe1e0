// Small working replacement of the maker's shared library XRite.UI.Scalable.Control.BtnProfiling.
namespace XRite.UI.Scalable.Control
{
    /// <summary>
    /// The button that opens the profiling choices.
    /// </summary>
    public class BtnProfiling : ScalableControl
    {
    }
}
