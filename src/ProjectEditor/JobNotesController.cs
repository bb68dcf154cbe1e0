using System;
using System.Collections.Generic;
using System.Linq;

using GenericGUI;

namespace ProjectEditor
{
    /// <summary>
    /// Moves notes from the source list into the destination list and keeps the Add and Remove
    /// buttons enabled only while the matching list has a selection.
    /// </summary>
    public class JobNotesController
    {
        #region Protected Members

        #region Widgets

            /// <summary>
            /// Handle onto the interface&apos;s user control.
            /// </summary>
            private UserControlJobNotes m_userControl;

            /// <summary>
            /// A GUI object we use in this class to pop up dialog boxes. 
            /// </summary>
            private Shower m_shower;

        #endregion

        #endregion

        #region Construction

            /// <summary>
            /// Construction that associates a user control that is the user interface
            /// that all the logic will work off.
            /// </summary>
            /// <param name="userControl">The user control that is the interface of the job notes.</param>
            public JobNotesController(UserControlJobNotes userControl)
            {
                if (userControl == null)
                {
                    throw new ArgumentNullException("userControl");
                }

                this.m_userControl = userControl;
                // The popup helper is created with a null argument.
                this.m_shower = new Shower(null);
                Initialize();
            }

        #endregion

        #region Protected and Privates

            /// <summary>
            /// Initialize all the interface widgets to their proper states.
            /// </summary>
            private void Initialize()
            {
                // Set up the event handlers required for the controller to do it&apos;s job.
                m_userControl.eAddNoteButtonClickedEventHandler += new
                    UserControlJobNotes.AddNoteButtonClickedEventHandler(AddNoteButtonClickedEventHandler);

                // Remove and selection-change handlers are attached here, once, so each event runs
                // a single handler per controller.
                m_userControl.eRemoveNoteButtonClickedEventHandler += new
                    UserControlJobNotes.RemoveNoteButtonClickedEventHandler(RemoveNoteButtonClickedEventHanlder);

                m_userControl.eItemSelectionChangedEventHandler += new
                    UserControlJobNotes.ItemSelectionChangedEventHandler(ItemSelectionChangedEventHandler);

                // Sets the button states for the initial selection before any event fires.
                RefreshWidgetsEnabled();
            }

            private void AddNoteButtonClickedEventHandler()
            {
                // A bad selected index or any other failure ends up in an error popup instead of
                // escaping the event handler.
                try
                {
                    // Get access to the data objects.
                    object newItem = m_userControl.SourceData[m_userControl.SelectedIndexSource];
                    // Contains uses Equals, so adding a note already in the destination list
                    // leaves it unchanged and only refreshes the buttons.
                    System.Collections.ArrayList destData = m_userControl.DestData;
                    if (!destData.Contains(newItem))
                    {
                        // Add the item to the list.
                        destData.Add(newItem);

                        // Sort the contents; looks good to the user that way.
                        destData.Sort();

                        // Update the interface with the new data.
                        m_userControl.DestData = destData;
                    }

                    // Refresh all the widgets.
                    RefreshWidgetsEnabled();
                }
                catch (System.Exception exception)
                {
                    // The error is shown to the user and the lists stay as they were before the
                    // failing step.
                    m_shower.PopupErrorMessageBox(exception);
                }
            }

            private void RemoveNoteButtonClickedEventHanlder()
            {
                try
                {
                    // Get access to the data objects.
                    Object item = m_userControl.DestData[m_userControl.SelectedIndexDest];
                    // The item is read before the list is fetched again, so removal goes by value:
                    // if equal items were present, Remove drops the first equal one, which need
                    // not be the selected row.
                    System.Collections.ArrayList data = m_userControl.DestData;

                    // We are performing a "TwoWayListBox" type remove of the item.
                    data.Remove(item);

                    // Update the interface with the new data.
                    m_userControl.DestData = data;

                    // Refresh all the widgets.
                    RefreshWidgetsEnabled();
                }
                catch (System.Exception exception)
                {
                    m_shower.PopupErrorMessageBox(exception);
                }
            }

            protected virtual void RefreshWidgetsEnabled()
            {
                // An index of -1 means nothing is selected in the destination list, so there is
                // nothing to remove.
                if (m_userControl.SelectedIndexDest == -1)
                {
                    m_userControl.RemoveButtonEnabled = false;
                }
                else
                {
                    m_userControl.RemoveButtonEnabled = true;
                }

                // In the same way, -1 in the source list leaves nothing to add.
                if (m_userControl.SelectedIndexSource == -1)
                {
                    m_userControl.AddButtonEnabled = false;
                }
                else
                {
                    m_userControl.AddButtonEnabled = true;
                }
            }

            /// <summary>
            /// Any change of selection in either list recalculates both button states.
            /// </summary>
            private void ItemSelectionChangedEventHandler()
            {
                RefreshWidgetsEnabled();
            }

        #endregion
    }
}
