using System;
using System.Collections;
using System.Windows.Forms;
using ATSIICore.Library.Model;
using GenericGUI;
using LibraryUI;
using XRite.Help.UI;

namespace ATSIICore.Library
{
    /// <summary>
    /// Runs a library screen: wires the user control's buttons and name list to the handlers,
    /// keeps the list and the buttons in step with the model, renames items, and asks for names.
    /// </summary>
    public abstract class LibraryController
    {
        protected LibraryModel m_model;
        protected Shower m_shower;
        protected ILibraryUserControl m_userControl;
        protected HelpEvent m_helpEvent;
        protected ATS2IniFile _ats2INIFile;
        protected InstrumentOptions m_instrumentOptions;

        /// <summary>
        /// Loads the names once, shows them and sets the buttons.
        /// </summary>
        protected LibraryController(ILibraryUserControl userControl, LibraryModel model, Shower shower, HelpEvent helpEvent,
                                    ATS2IniFile ats2INIFile, InstrumentOptions instrumentOptions)
        {
            m_userControl = userControl;
            m_model = model;
            m_shower = shower;
            m_helpEvent = helpEvent;
            _ats2INIFile = ats2INIFile;
            m_instrumentOptions = instrumentOptions;

            LibraryEventHandler eventHandler = m_userControl.GetLibraryEventHandler();
            eventHandler.AddCreateEventHandler(new LibraryEventHandler.ButtonEventHandler(CreateButtonClicked));
            eventHandler.AddEditEventHandler(new LibraryEventHandler.ButtonEventHandler(EditEventHandler));
            eventHandler.AddDuplicateEventHandler(new LibraryEventHandler.ButtonEventHandler(DuplicateEventHandler));
            eventHandler.AddRenameEventHandler(new LibraryEventHandler.ButtonEventHandler(RenameEventHandler));
            eventHandler.AddDeleteEventHandler(new LibraryEventHandler.ButtonEventHandler(DeleteEventHandler));
            eventHandler.AddReportEventHandler(new LibraryEventHandler.ButtonEventHandler(ReportEventHandler));
            eventHandler.AddExportEventHandler(new LibraryEventHandler.ButtonEventHandler(ExportEventHandler));
            eventHandler.AddImportEventHandler(new LibraryEventHandler.ButtonEventHandler(ImportEventHandler));
            eventHandler.AddSelectionChangedEventHandler(new LibraryEventHandler.SelectionChangedEventHandler(SelectionChangedEventHandler));

            ReloadSelectionList();
            RefreshWidgetsEnabled();
        }

        /// <summary>
        /// Returns the name of the item created, or an empty string when the list needs no new selection.
        /// </summary>
        protected abstract string CreateEventHandler();
        protected abstract void EditEventHandler();
        protected abstract void DuplicateEventHandler();
        protected abstract void DeleteEventHandler();
        protected abstract void ReportEventHandler();
        protected abstract void ExportEventHandler();
        protected abstract void ImportEventHandler();

        /// <summary>
        /// Asks a new name for the selected item and renames it.
        /// </summary>
        protected virtual void RenameEventHandler()
        {
            if (!m_model.IsItemSelectionListSelected)
            {
                return;
            }

            string strCurrentName = (string)m_model.GetItemNames()[m_model.ItemListIndex];
            using (FrmChangeName form = new FrmChangeName())
            {
                form.TitleText = "Rename " + m_model.GetLibraryType();
                form.NameUserControl.ItemName = strCurrentName;
                form.Load += delegate { form.FireEditBoxClick(); };

                if (GetGoodItemNameInformation(form.NameUserControl))
                {
                    string strNewName = form.NameUserControl.ItemName;
                    try
                    {
                        m_model.RenameLibraryItem(strCurrentName, strNewName);
                    }
                    catch (Exception ex)
                    {
                        m_shower.PopupErrorMessageBox(ex);
                        strNewName = strCurrentName;
                    }
                    ReloadSelectionList(strNewName);
                    RefreshWidgetsEnabled();
                }
            }
        }

        /// <summary>
        /// Shows the FrmChangeName that holds nameControl until the user cancels (false) or
        /// confirms a name that is neither empty nor already in the library (true). Each refused
        /// name is explained in a message.
        /// </summary>
        protected virtual bool GetGoodItemNameInformation(INameUserControl nameControl)
        {
            Form form = ((Control)nameControl).FindForm();
            while (m_shower.PopupDialogAndBlock(form) == DialogResult.OK)
            {
                string strName = nameControl.ItemName;
                if (String.IsNullOrEmpty(strName))
                {
                    m_shower.PopupMessageBox("Please enter a name.");
                }
                else if (m_model.IsInvalidItemName(strName))
                {
                    m_shower.PopupMessageBox(String.Format("{0} [{1}] already exists. Please enter another name.", m_model.GetLibraryType(), strName));
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reloads the names from the library and shows them, keeping the selected name selected
        /// when it is still there.
        /// </summary>
        protected void ReloadSelectionList()
        {
            ArrayList names = m_model.GetItemNames();
            int index = m_model.ItemListIndex;
            string strSelectedName = (index >= 0 && index < names.Count) ? names[index] as string : null;
            ReloadSelectionList(strSelectedName);
        }

        /// <summary>
        /// Create and Import are always possible; the other buttons need a selected item.
        /// </summary>
        protected void RefreshWidgetsEnabled()
        {
            bool bSelected = m_model.IsItemSelectionListSelected;
            m_userControl.CreateEnabled = true;
            m_userControl.ImportEnabled = true;
            m_userControl.EditEnabled = bSelected;
            m_userControl.DuplicateEnabled = bSelected;
            m_userControl.RenameEnabled = bSelected;
            m_userControl.DeleteEnabled = bSelected;
            m_userControl.ReportEnabled = bSelected;
            m_userControl.ExportEnabled = bSelected;
        }

        private void ReloadSelectionList(string strNameToSelect)
        {
            int iPreviousIndex = m_model.ItemListIndex;
            m_model.ReloadItemNames();
            ArrayList names = m_model.GetItemNames();

            int index = (strNameToSelect == null) ? -1 : names.IndexOf(strNameToSelect);
            if (index < 0)
            {
                // The selected name is gone: keep the place in the list.
                index = Math.Min(iPreviousIndex, names.Count - 1);
            }
            m_model.ItemListIndex = index;
            m_userControl.ReloadSelectionList(names, index);
        }

        private void CreateButtonClicked()
        {
            string strName = CreateEventHandler();
            if (!String.IsNullOrEmpty(strName))
            {
                ReloadSelectionList(strName);
                RefreshWidgetsEnabled();
            }
        }

        private void SelectionChangedEventHandler(int index)
        {
            m_model.ItemListIndex = index;
            RefreshWidgetsEnabled();
        }
    }
}
