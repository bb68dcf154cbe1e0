/*
 * Drives the template editor's ink changer, paper picker and job notes dialog from the library
 * screen, then reads the template back from disk to check what was saved. Each test goes through
 * EditThenDone, which queues the editor's drive and ends it with Done. Inside the drive, Queue
 * puts an answer for the next dialog into the answering shower before the button that pops that
 * dialog up is clicked. Order matters because the shower hands out answers in the order they were
 * queued. Values seen inside dialogs are copied into locals and asserted only once the editor has
 * closed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ColorBarEditor;
using JobData;
using NUnit.Framework;
using ProjectEditor;
using ProjectEditor.PaperColorChooser;

namespace Tests
{
    /// <summary>
    /// The editor's pickers (inks, paper, job notes), opened from the library screen's Edit as a
    /// user opens them, on the shipped data in a temporary folder.
    /// </summary>
    [TestFixture]
    public class PickerJobsTests : LibraryScreenTest
    {
        /// <summary>
        /// Template names in the shipped library. Only the perfector one is driven on its bottom
        /// side, where the back wells and back paper matter.
        /// </summary>
        private const string STRAIGHT = "Coated 4-Colour";
        private const string PERFECTOR = "Perfector 5/3 with Spots";

        [Test]
        public void InksOfTheBottomSideArePickedIntoTheBackUnitsWellsAndSaved()
        {
            // Filled inside the dialog's answer and checked after EditThenDone returns, so the
            // assertions run once the editor and its dialogs have closed.
            List<string> libraries = null;
            List<string> labels = new List<string>();
            List<string> inks = new List<string>();
            EditThenDone(PERFECTOR, editor =>
            {
                Queue(editor, (FrmInkColorChanger changer) =>
                {
                    ColorLibrary.UI.ColorLibraryUserControl colorLibrary = changer.ColorLibraryUserControl;
                    libraries = UI.Items(Named(colorLibrary, "m_lstLibraries"));
                    // Only wells the changer shows are counted. Visible reads false while any
                    // parent is hidden, so this relies on Queue having shown the form first. In
                    // each well, child 1 holds the number label and child 2 the ink name.
                    foreach (Control well in changer.InkWellSelectionUserControl.Controls)
                    {
                        if (well.Visible)
                        {
                            labels.Add(well.Controls[1].Text);
                            inks.Add(well.Controls[2].Text);
                        }
                    }
                    // Selects the third child of the well control. The assertions show this is the
                    // well labelled 8, the third back ink, which becomes Warm Red.
                    UI.Click(changer.InkWellSelectionUserControl.Controls[2]);
                    Editor.ChooseColor(colorLibrary, "Spot Inks", "Warm Red");
                    UI.Click(UI.Find<Button>(changer, b => b.Text == "OK"));
                });
                // Side 1 is the bottom colour bar page. Its Inks button pops up the changer, which
                // takes the answer queued just above.
                UI.Click(UI.Field<Control>(Editor.Side(editor, 1), "m_btnInks"));
            });

            // The bottom side shows three wells, labelled 6 to 8, with the inks they held before
            // the change.
            CollectionAssert.AreEqual(new[] { "6", "7", "8" }, labels);
            CollectionAssert.AreEqual(new[] { "Black", "Reflex Blue", "Green" }, inks);
            CollectionAssert.AreEqual(new[] { "Spot Inks" }, libraries, "process colours are not offered");
            // Load reads the library file afresh, so these checks see what Done wrote rather than
            // the editor's project in memory.
            Project saved = m_screen.Load(PERFECTOR);
            // Only the first three back slots are compared. Wells 6 and 7 keep their inks and
            // libraries, while the third takes both the new ink and Spot Inks.
            CollectionAssert.AreEqual(new[] { "Black", "Reflex Blue", "Warm Red" }, First(saved.ArrStrBackInkColorNames, 3));
            CollectionAssert.AreEqual(new[] { "Process Inks", "Spot Inks", "Spot Inks" }, First(saved.ArrStrBackColorLibraryNames, 3));
            Assert.AreEqual("Warm Red", saved.ArrStrFrontInkColorNames[4]);
        }

        [Test]
        public void PaperOfTheTopSideIsPickedFromThePaperColoursAndSaved()
        {
            string strCaption = null;
            List<string> libraries = null;
            string[] shownAtStart = null;
            string[] shownAfterChoice = null;
            System.Drawing.Color swatch = System.Drawing.Color.Empty;
            System.Drawing.Color chosenColor = System.Drawing.Color.Empty;
            EditThenDone(STRAIGHT, editor =>
            {
                Queue(editor, (FrmPaperColorChooser chooser) =>
                {
                    strCaption = UI.Find<Label>(chooser.ColorLibraryUserControl, l => l.Name == "m_lblColors").Text;
                    libraries = UI.Items(Named(chooser.ColorLibraryUserControl, "m_lstLibraries"));
                    // PaperNames reads the text boxes naming the paper's library and colour. The
                    // first read shows the template's current paper; the second shows the new
                    // choice before OK.
                    shownAtStart = PaperNames(chooser);
                    // ChooseColor returns the selected TargetColor. Its colour is kept to compare
                    // with the swatch the picker paints.
                    chosenColor = Editor.ChooseColor(chooser.ColorLibraryUserControl, "Papers", "Uncoated Natural").GetColor();
                    shownAfterChoice = PaperNames(chooser);
                    swatch = UI.Field<Control>(chooser, "m_tbColorSwatch").BackColor;
                    UI.Click(UI.Field<Control>(chooser, "m_BtnOK"));
                });
                // Side 0 is the top page. Its Paper button pops up the chooser, which takes the
                // answer queued above.
                UI.Click(UI.Field<Control>(Editor.Side(editor, 0), "m_btnPaper"));
            });

            Assert.AreEqual("Papers", strCaption);
            CollectionAssert.AreEqual(new[] { "Papers" }, libraries, "paper colours only");
            CollectionAssert.AreEqual(new[] { "Papers", "Gloss Bright White" }, shownAtStart);
            CollectionAssert.AreEqual(new[] { "Papers", "Uncoated Natural" }, shownAfterChoice);
            Assert.AreEqual(chosenColor, swatch);
            Assert.AreEqual("Uncoated Natural", m_screen.Load(STRAIGHT).StrPaperReflColName);
        }

        [Test]
        public void CancelInTheInkChangerOrThePaperPickerLeavesTheTemplate()
        {
            EditThenDone(PERFECTOR, editor =>
            {
                Queue(editor, (FrmInkColorChanger changer) =>
                {
                    // Top well 0 gets Green, and then Close is clicked instead of OK. The editor's
                    // Done below still saves, so the stored values show whether the dialog's
                    // choice was dropped.
                    UI.Click(changer.InkWellSelectionUserControl.Controls[0]);
                    Editor.ChooseColor(changer.ColorLibraryUserControl, "Spot Inks", "Green");
                    UI.Click(UI.Field<Control>(changer, "m_btnClose"));
                });
                UI.Click(UI.Field<Control>(Editor.Side(editor, 0), "m_btnInks"));
                // This answer is queued only after the first dialog has come and gone, so the
                // shower's queue holds one answer at a time.
                Queue(editor, (FrmPaperColorChooser chooser) =>
                {
                    Editor.ChooseColor(chooser.ColorLibraryUserControl, "Papers", "Gloss Bright White");
                    UI.Click(UI.Field<Control>(chooser, "m_btnClose"));
                });
                UI.Click(UI.Field<Control>(Editor.Side(editor, 1), "m_btnPaper"));
            });

            Project saved = m_screen.Load(PERFECTOR);
            Assert.AreEqual("Black", saved.ArrStrFrontInkColorNames[0]);
            Assert.AreEqual("Process Inks", saved.ArrStrFrontColorLibraryNames[0]);
            Assert.AreEqual("Coated White", saved.StrBackPaperReflColName);
        }

        [Test]
        public void JobNotesAreAddedOnceKeptSortedRemovedAndSaved()
        {
            List<string> source = null;
            List<string> atStart = null;
            List<string> afterAdds = null;
            // Index 0 holds a button's state when the dialog opens; index 1 holds its state after
            // an item is selected in the matching list.
            bool[] addEnabled = new bool[2];
            bool[] removeEnabled = new bool[2];
            bool listsOnDialog = false;
            EditThenDone(STRAIGHT, editor =>
            {
                Queue(editor, (FrmJobNotes notes) =>
                {
                    // Each list box sits inside a scroll control of the job notes control, so it
                    // is reached by field names and then searched for its ListBox.
                    ListBox left = UI.Find<ListBox>(UI.Field<Control>(UI.Field<Control>(notes, "m_userControlJobNotes"), "m_listBoxTouchScreenScrollUserControlSource"));
                    ListBox right = UI.Find<ListBox>(UI.Field<Control>(UI.Field<Control>(notes, "m_userControlJobNotes"), "m_listBoxTouchScreenScrollUserControlDest"));
                    Control add = UI.Find<Button>(notes, b => b.Name == "m_btnAddNote");
                    Control remove = UI.Find<Button>(notes, b => b.Name == "m_btnRemoveNote");
                    listsOnDialog = left.FindForm() == notes && right.FindForm() == notes;
                    source = UI.Items(left);
                    atStart = UI.Items(right);
                    addEnabled[0] = add.Enabled;
                    removeEnabled[0] = remove.Enabled;
                    // SelectedItem must be set to the very object held in Items, so FindItem looks
                    // that object up by its shown text.
                    left.SelectedItem = FindItem(left, "Rush job");
                    addEnabled[1] = add.Enabled;
                    UI.Click(add);
                    left.SelectedItem = FindItem(left, "Customer approval on press");
                    UI.Click(add);
                    // Add is clicked a second time for the same note. afterAdds then holds it
                    // once, and the right list keeps alphabetical order.
                    UI.Click(add);
                    afterAdds = UI.Items(right);
                    right.SelectedItem = FindItem(right, "Check register before the run");
                    removeEnabled[1] = remove.Enabled;
                    // Removes a note the template started with, then closes the dialog. The
                    // removal is still saved when the editor finishes with Done.
                    UI.Click(remove);
                    UI.Click(UI.Field<Control>(notes, "m_btnClose"));
                });
                UI.Click(UI.Field<Control>(editor.ProjectEditorUserControl, "m_btnTags"));
            });

            Assert.IsTrue(listsOnDialog);
            Assert.AreEqual(7, source.Count);
            CollectionAssert.AreEqual(new[] { "Check register before the run", "Match the signed proof" }, atStart);
            CollectionAssert.AreEqual(new[] { false, true }, addEnabled);
            CollectionAssert.AreEqual(new[] { false, true }, removeEnabled);
            CollectionAssert.AreEqual(new[] { "Check register before the run", "Customer approval on press", "Match the signed proof", "Rush job" }, afterAdds);
            // Three notes remain, in sorted order, and the fourth slot is null, so the removed
            // note leaves no gap in front.
            CollectionAssert.AreEqual(new[] { "Customer approval on press", "Match the signed proof", "Rush job", null }, First(m_screen.Load(STRAIGHT).ArrStrTags, 4));
        }

        [Test]
        public void TheNotesDialogsCloseGivesTheScreenBackToTheUser()
        {
            using (FrmJobNotes notes = new FrmJobNotes())
            {
                // Uses GenericGUI's own Shower rather than the answering one, so the dialog is
                // popped up by that library code. The Shown handler clicks Close as soon as the
                // dialog appears, letting the blocking call return. The test then checks that the
                // library screen's form is enabled.
                notes.Shown += delegate { UI.Click(UI.Field<Control>(notes, "m_btnClose")); };
                new GenericGUI.Shower(m_screen.Form).PopupDialogAndBlock(notes);
            }
            Assert.IsTrue(m_screen.Form.Enabled);
        }

        /// <summary>
        /// Edits the template from the library screen: the editor runs the user's steps, then Done.
        /// </summary>
        private void EditThenDone(string strName, Action<FrmProjectEditor> steps)
        {
            // m_screen.Edit queues the drive and clicks Edit. The drive runs the steps and then
            // Done, so the steps must leave the editor open.
            m_screen.Edit(strName, editor =>
            {
                steps(editor);
                Editor.Done(editor);
            });
            // An empty Said means no message box was raised. An empty Dialogs means every answer
            // the steps queued was taken by a dialog that actually popped up.
            CollectionAssert.IsEmpty(m_screen.Shower.Said);
            CollectionAssert.IsEmpty(m_screen.Shower.Dialogs);
        }

        /// <summary>
        /// Queues the answer of the next dialog the editor pops up: shown, then driven by the user's steps.
        /// </summary>
        private void Queue<T>(FrmProjectEditor editor, Action<T> steps) where T : Form
        {
            // Runs when the shower pops up the next dialog. The form is shown so its controls
            // report as visible, and the steps run on it cast to T; a different dialog arriving
            // first fails that cast. The result is read before Dispose, because the shower sets
            // DialogResult only on a form that is not disposed.
            m_screen.Shower.Dialogs.Enqueue(form =>
            {
                form.Show();
                steps((T)form);
                DialogResult result = form.DialogResult;
                form.Dispose();
                return result;
            });
        }

        private static string[] PaperNames(FrmPaperColorChooser chooser)
        {
            // Library name first, colour name second, matching the arrays the tests compare
            // against.
            return new[] { UI.Field<Control>(chooser, "m_tbPaperColorLibrary").Text, UI.Field<Control>(chooser, "m_tbPaperColor").Text };
        }

        private static ListBox Named(Control root, string strName)
        {
            // Searches depth-first below root and returns null when no ListBox has the name.
            return UI.Find<ListBox>(root, l => l.Name == strName);
        }

        private static object FindItem(ListBox list, string strText)
        {
            foreach (object item in list.Items)
            {
                if (Text(item) == strText)
                {
                    return item;
                }
            }
            // Throws when no item shows the text, so a mistyped note name fails the test at once.
            throw new ArgumentException(strText + " is not listed");
        }

        private static string Text(object item)
        {
            ATSIICore.Targets.TargetColor tc = item as ATSIICore.Targets.TargetColor;
            // Colour items are shown by ColorName; anything else by Convert.ToString, which gives
            // an empty string for null.
            return (tc != null) ? tc.ColorName : Convert.ToString(item);
        }

        private static string[] First(string[] values, int iCount)
        {
            string[] first = new string[iCount];
            // Array.Copy throws if values has fewer than iCount entries. This keeps each
            // comparison to a fixed-length prefix of the saved array.
            Array.Copy(values, first, iCount);
            return first;
        }
    }
}
