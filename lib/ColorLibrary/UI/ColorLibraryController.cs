using System.Collections;
using ColorBar;

namespace ColorLibrary.UI
{
    /// <summary>
    /// Fills a ColorLibraryUserControl from its model with the libraries that hold colours of the
    /// patch type, each with those colours.
    /// </summary>
    public class ColorLibraryController
    {
        public ColorLibraryController(ColorLibraryUserControl userControl, ColorLibraryModel model, EPatchType patchType)
        {
            foreach (string strLibraryName in model.GetLibraryNames())
            {
                ArrayList targetColors = model.GetTargetColors(strLibraryName, patchType);
                if (targetColors.Count > 0)
                {
                    userControl.AddLibrary(strLibraryName, targetColors);
                }
            }
        }
    }
}
