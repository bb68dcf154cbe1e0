using ColorBar;

namespace ColorLibrary.UI
{
    /// <summary>
    /// Fills a ColorLibraryUserControl from its model: the libraries, and the colours of the patch
    /// type in the library the user chooses. The first library is chosen at the start.
    /// </summary>
    public class ColorLibraryController
    {
        private readonly ColorLibraryUserControl m_userControl;
        private readonly ColorLibraryModel m_model;
        private readonly EPatchType m_patchType;

        public ColorLibraryController(ColorLibraryUserControl userControl, ColorLibraryModel model, EPatchType patchType)
        {
            m_userControl = userControl;
            m_model = model;
            m_patchType = patchType;

            m_userControl.eLibrarySelectedEventHandler += LibrarySelectedEventHandler;
            System.Collections.ArrayList libraryNames = m_model.GetLibraryNames();
            m_userControl.SetLibraryNames(libraryNames);
            if (libraryNames.Count > 0)
            {
                m_userControl.SelectLibrary(0);
            }
        }

        private void LibrarySelectedEventHandler(string strLibraryName)
        {
            m_userControl.SetTargetColors(m_model.GetTargetColors(strLibraryName, m_patchType));
        }
    }
}
