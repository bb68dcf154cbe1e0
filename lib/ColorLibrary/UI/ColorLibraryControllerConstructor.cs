using ColorBar;

namespace ColorLibrary.UI
{
    /// <summary>
    /// Makes the controller that joins a colour library control to its model.
    /// </summary>
    public class ColorLibraryControllerConstructor
    {
        public ColorLibraryController GetColorLibraryController(ColorLibraryUserControl userControl, ColorLibraryModel model, EPatchType patchType)
        {
            return new ColorLibraryController(userControl, model, patchType);
        }
    }
}
