/*
 * Keeps one multicast delegate for each button of a library screen and one for list selection.
 * Each Add method chains a handler with +=, so every added handler runs in the order it was added,
 * and a handler added twice runs twice. No method removes a handler. The Fire methods are
 * internal, so only code in this assembly, such as LibraryUserControl, raises them. Each Fire
 * method does nothing when no handler was added.
 */
namespace LibraryUI
{
    /// <summary>
    /// The handler lists of a library screen's buttons and name list. The user control fires them;
    /// the form and the controller add their handlers.
    /// </summary>
    public class LibraryEventHandler
    {
        /// <summary>
        /// Close has its own delegate type, but its signature is the same empty one the buttons
        /// use.
        /// </summary>
        public delegate void CloseEventHandler();
        public delegate void ButtonEventHandler();
        /// <summary>
        /// index is the list's SelectedIndex, which is -1 when nothing is selected.
        /// </summary>
        public delegate void SelectionChangedEventHandler(int index);

        private CloseEventHandler m_close;
        private ButtonEventHandler m_create;
        private ButtonEventHandler m_edit;
        private ButtonEventHandler m_duplicate;
        private ButtonEventHandler m_rename;
        private ButtonEventHandler m_delete;
        private ButtonEventHandler m_report;
        private ButtonEventHandler m_export;
        private ButtonEventHandler m_import;
        private SelectionChangedEventHandler m_selectionChanged;

        public void AddCloseEventHandler(CloseEventHandler handler) { m_close += handler; }
        public void AddCreateEventHandler(ButtonEventHandler handler) { m_create += handler; }
        public void AddEditEventHandler(ButtonEventHandler handler) { m_edit += handler; }
        public void AddDuplicateEventHandler(ButtonEventHandler handler) { m_duplicate += handler; }
        public void AddRenameEventHandler(ButtonEventHandler handler) { m_rename += handler; }
        public void AddDeleteEventHandler(ButtonEventHandler handler) { m_delete += handler; }
        public void AddReportEventHandler(ButtonEventHandler handler) { m_report += handler; }
        public void AddExportEventHandler(ButtonEventHandler handler) { m_export += handler; }
        public void AddImportEventHandler(ButtonEventHandler handler) { m_import += handler; }
        public void AddSelectionChangedEventHandler(SelectionChangedEventHandler handler) { m_selectionChanged += handler; }

        /// <summary>
        /// Same null check that Fire makes, written inline because the delegate type differs.
        /// </summary>
        internal void FireClose() { if (m_close != null) m_close(); }
        internal void FireCreate() { Fire(m_create); }
        internal void FireEdit() { Fire(m_edit); }
        internal void FireDuplicate() { Fire(m_duplicate); }
        internal void FireRename() { Fire(m_rename); }
        internal void FireDelete() { Fire(m_delete); }
        internal void FireReport() { Fire(m_report); }
        internal void FireExport() { Fire(m_export); }
        internal void FireImport() { Fire(m_import); }

        internal void FireSelectionChanged(int index)
        {
            if (m_selectionChanged != null)
            {
                m_selectionChanged(index);
            }
        }

        /// <summary>
        /// Shared null check for the eight button lists; invoking a null delegate would throw
        /// NullReferenceException.
        /// </summary>
        private static void Fire(ButtonEventHandler handler)
        {
            if (handler != null)
            {
                handler();
            }
        }
    }
}
