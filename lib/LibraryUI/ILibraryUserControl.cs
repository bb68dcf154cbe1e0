using System.Collections;

namespace LibraryUI
{
    /// <summary>
    /// What a library controller drives on its screen: the name list, the buttons' enabled state,
    /// and the handler lists of the buttons and the list.
    /// </summary>
    public interface ILibraryUserControl
    {
        bool CreateEnabled { set; }
        bool EditEnabled { set; }
        bool DuplicateEnabled { set; }
        bool RenameEnabled { set; }
        bool DeleteEnabled { set; }
        bool ReportEnabled { set; }
        bool ExportEnabled { set; }
        bool ImportEnabled { set; }

        /// <summary>
        /// Shows the names and selects iIndexToSelect (-1 for none) without firing the selection handlers.
        /// </summary>
        void ReloadSelectionList(ArrayList list, int iIndexToSelect);

        LibraryEventHandler GetLibraryEventHandler();
    }
}
