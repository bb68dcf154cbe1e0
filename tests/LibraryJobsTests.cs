/*
 * Runs the library screen's buttons through m_screen.Click and checks both the listed names and
 * the library file itself, which OpenFile reads through a separate XMLProjectDataSource. Answers
 * are queued on m_screen.Shower beforehand: Dialogs for forms, YesNo and YesNoCancel for
 * questions, FileName for file dialogs. Said records the messages in order. Content turns a
 * Project into the text of its public fields except name and ID, so two templates compare in one
 * assert. The last test drives the template data source directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.Profiling;
using JobData;
using NUnit.Framework;
using ProjectEditor;
using ProjectEditor.View.UI;
using XRite.ColorEnumerations;

namespace Tests
{
    /// <summary>
    /// The jobs of the Project Template Library screen, run from the screen as a user runs them.
    /// </summary>
    [TestFixture]
    public class LibraryJobsTests : LibraryScreenTest
    {
        /// <summary>
        /// The library starts with these two templates. Listed names come in name order, so new
        /// names land among them.
        /// </summary>
        private const string COATED = "Coated 4-Colour";
        private const string PERFECTOR = "Perfector 5/3 with Spots";

        [Test]
        public void ListsEveryTemplateOfTheLibraryFile()
        {
            CollectionAssert.AreEqual(m_screen.Model.GetItemNames(), m_screen.ListedNames());
            // The library file holds exactly the two templates named above.
            Assert.AreEqual(2, m_screen.ListedNames().Count);
        }

        [Test]
        public void CreateRefusesAnEmptyOrExistingNameThenDoneStoresTheNewTemplate()
        {
            // Cancelling the name dialog opens no editor.
            m_screen.Click("Create");
            // Only the name dialog was shown, and no editor.
            Assert.AreEqual(1, m_screen.Shower.Shown.Count);

            // Three answers for one Create: the empty name and the existing name are each refused,
            // and the dialog is shown again, so the queue is used in order until "New Job" passes.
            m_screen.Shower.Dialogs.Enqueue(TypeName(""));
            m_screen.Shower.Dialogs.Enqueue(TypeName(COATED));
            m_screen.Shower.Dialogs.Enqueue(TypeName("New Job"));
            string strIllumObsShown = null;
            string strDensityShown = null;
            // Set before the click, so the editor that Create opens runs this callback.
            m_screen.DriveEditor(editor =>
            {
                Control namePress = UI.Field<Control>(editor.ProjectEditorUserControl, "m_namePressUserControl");
                // Read before any choice: a new template shows the system's illuminant/observer
                // and density status.
                strIllumObsShown = UI.Field<Control>(namePress, "m_lblIllumObsValue").Text;
                strDensityShown = UI.Field<Control>(namePress, "m_lblDensityStatusValue").Text;
                editor.ProjectEditorUserControl.PressItem = "Straight 4-Colour Sheet-fed";
                Editor.Side(editor, 0).ShowSelectedColorBars(null, "CMYK Solids 5mm");
                m_screen.ChoosePaper(Editor.Side(editor, 0), "Papers", "Coated White");
                // Well 1, so the ink lands at index 1 of the front arrays.
                m_screen.ChooseInks(Editor.Side(editor, 0), 1, "Spot Inks", "Warm Red");
                Editor.Done(editor);
            });
            m_screen.Click("Create");

            // Both refusals, in order; the accepted name adds no message.
            CollectionAssert.AreEqual(new[] { "Please enter a name.", "Project Template [" + COATED + "] already exists. Please enter another name." },
                                      m_screen.Shower.Said);
            Assert.AreEqual(ATSIIConstants.ILLUMOBS.ToString(), strIllumObsShown);
            Assert.AreEqual(ResourceBundleEDensityStatus.GetResourceBundle().GetString(ATSIIConstants.EDENSITYSTATUS), strDensityShown);
            CollectionAssert.AreEqual(new[] { COATED, "New Job", PERFECTOR }, m_screen.ListedNames());
            Project stored = m_screen.Load("New Job");
            Assert.AreEqual("Straight 4-Colour Sheet-fed", stored.StrPress);
            Assert.AreEqual("CMYK Solids 5mm", stored.StrColorBarFrontBottom);
            Assert.AreEqual("Coated White", stored.StrPaperReflColName);
            Assert.AreEqual("Papers", stored.StrPaperReflLibName);
            Assert.AreEqual("Warm Red", stored.ArrStrFrontInkColorNames[1]);
            Assert.AreEqual("Spot Inks", stored.ArrStrFrontColorLibraryNames[1]);
            Assert.AreEqual(ATSIIConstants.ILLUMOBS, stored.EIllObs);
            Assert.AreEqual(ATSIIConstants.EDENSITYSTATUS, stored.EDensityStatus);
        }

        [Test]
        public void EditShowsTheStoredTemplateAndDoneWritesTheChange()
        {
            List<string> shown = new List<string>();
            m_screen.Edit(PERFECTOR, editor =>
            {
                PnlColorBar top = Editor.Side(editor, 0);
                PnlColorBar bottom = Editor.Side(editor, 1);
                // Collects what the editor shows before any change, in the order of the expected
                // list below.
                shown.Add(SelectedText(UI.Field<Control>(UI.Field<Control>(editor.ProjectEditorUserControl, "m_namePressUserControl"), "m_lbxPress")));
                shown.Add(SelectedText(UI.Field<Control>(top, "m_ctrllstbxColorBarTier1")));
                shown.Add(SelectedText(UI.Field<Control>(bottom, "m_ctrllstbxColorBarTier1")));
                shown.Add(bottom.ColorBarLocation.ToString());
                // InvariantCulture, so 1.5 is not written as "1,5" under a culture that uses a
                // decimal comma.
                shown.Add(top.GetValue().ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Queued before m_btnTags is clicked; the handler copies the notes of the dialog
                // that opens and answers OK.
                m_screen.Shower.Dialogs.Enqueue(notes =>
                {
                    foreach (object note in ((FrmJobNotes)notes).DestData)
                    {
                        shown.Add(note.ToString());
                    }
                    return DialogResult.OK;
                });
                UI.Click(UI.Field<Control>(editor.ProjectEditorUserControl, "m_btnTags"));
                top.ShowSelectedColorBars("Gray Balance 4mm", "CMYK and 2 Spot 6mm");
                Editor.Done(editor);
            });

            // Press, top tier 1 bar, bottom tier 1 bar, bottom location, top tolerance and the
            // single note, as stored in the file.
            CollectionAssert.AreEqual(new[] { "Sheet-fed Perfector 8", "CMYK and 2 Spot 6mm", "CMYK Solids 5mm", "ColorbarOnTail", "1.5", "Spot colour critical" },
                                      shown);
            Assert.AreEqual("Gray Balance 4mm", m_screen.Load(PERFECTOR).StrColorBarFrontTop);
        }

        [Test]
        public void DuplicateProposesTheSelectedNameAndStoresTheSameContentUnderTheNewName()
        {
            string strProposed = null;
            // Reads the name the dialog proposes from m_btnEditBoxName, then types the new name.
            m_screen.Shower.Dialogs.Enqueue(form =>
            {
                strProposed = UI.Find<Button>(form, b => b.Name == "m_btnEditBoxName").Text;
                return TypeName("Perfector Copy")(form);
            });
            // The editor that Duplicate opens is closed with Done, unchanged.
            m_screen.DriveEditor(Editor.Done);
            m_screen.Select(PERFECTOR);
            m_screen.Click("Duplicate");

            Assert.AreEqual(PERFECTOR, strProposed);
            CollectionAssert.AreEqual(new[] { COATED, PERFECTOR, "Perfector Copy" }, m_screen.ListedNames());
            Project copy = m_screen.Load("Perfector Copy");
            Project original = m_screen.Load(PERFECTOR);
            Assert.AreEqual(Content(original), Content(copy));
            // Same content, but the copy gets its own ID.
            Assert.AreNotEqual(original.iProjectID, copy.iProjectID);
        }

        [Test]
        public void RenameRefusesTheNameUnchangedThenRenamesInListAndFile()
        {
            string strBefore = Content(m_screen.Load(COATED));
            // OK with the name left as it is counts as an existing name and is refused; the dialog
            // then takes "Coated Gloss".
            m_screen.Shower.Dialogs.Enqueue(form => DialogResult.OK);
            m_screen.Shower.Dialogs.Enqueue(TypeName("Coated Gloss"));
            m_screen.Select(COATED);
            m_screen.Click("Rename");

            CollectionAssert.AreEqual(new[] { "Project Template [" + COATED + "] already exists. Please enter another name." }, m_screen.Shower.Said);
            CollectionAssert.AreEqual(new[] { "Coated Gloss", PERFECTOR }, m_screen.ListedNames());
            // Read from the file itself, so both the list and the stored names changed.
            CollectionAssert.AreEqual(new[] { "Coated Gloss", PERFECTOR }, StoredNames());
            Assert.AreEqual(strBefore, Content(m_screen.Load("Coated Gloss")));
        }

        [Test]
        public void DeleteAsksThenNoKeepsAndYesRemovesFromListAndFile()
        {
            m_screen.Select(COATED);
            // No keeps the template in the file.
            m_screen.Shower.YesNo.Enqueue(false);
            m_screen.Click("Delete");
            CollectionAssert.AreEqual(new[] { COATED, PERFECTOR }, StoredNames());

            m_screen.Shower.YesNo.Enqueue(true);
            m_screen.Click("Delete");

            // The question from the first click; Said holds the messages of both clicks.
            Assert.AreEqual("Project Template [" + COATED + "] will be permanently deleted. Are you sure?", m_screen.Shower.Said[0]);
            CollectionAssert.AreEqual(new[] { PERFECTOR }, m_screen.ListedNames());
            CollectionAssert.AreEqual(new[] { PERFECTOR }, StoredNames());
        }

        [Test]
        public void ReportSaysItIsComingSoon()
        {
            m_screen.Select(PERFECTOR);
            m_screen.Click("Report");

            // Report only shows this message.
            CollectionAssert.AreEqual(new[] { "A report for Project Template [" + PERFECTOR + "] is coming soon" }, m_screen.Shower.Said);
        }

        [Test]
        public void ExportProposesTheNameAndWritesAJtlFileHoldingOnlyThatTemplate()
        {
            string strFile = Path.Combine(m_screen.DataFolder, "export.jtl");
            // Answers the save dialog with this path.
            m_screen.Shower.FileName = strFile;
            m_screen.Select(PERFECTOR);
            m_screen.Click("Export");

            // The dialog proposes the template's name, and its filter ends in the jtl pattern.
            Assert.AreEqual(PERFECTOR, m_screen.Shower.DefaultFileName);
            StringAssert.EndsWith("|*.jtl", m_screen.Shower.FileFilter);
            XMLProjectDataSource exported = OpenFile(strFile);
            CollectionAssert.AreEqual(new[] { PERFECTOR }, exported.ListProjectNames());
            Assert.AreEqual(Content(m_screen.Load(PERFECTOR)), Content(exported.LoadProject(PERFECTOR)));
        }

        [Test]
        public void ImportAddsNewNamesAndOnAClashYesOverwritesNoRenamesCancelSkips()
        {
            Project coated = m_screen.Load(COATED);
            // The changed tag shows whether the import overwrote COATED.
            coated.ArrStrTags[0] = "Rush job";
            // A second load renamed to a name that is not in the library, so it imports with no
            // question.
            Project added = m_screen.Load(COATED);
            added.StrName = "Imported New";
            string strFile = Path.Combine(m_screen.DataFolder, "import.jtl");
            // import.jtl need not exist first; the templates are stored into it and imported
            // afterwards.
            XMLProjectDataSource file = OpenFile(strFile);
            file.StoreProject(coated);
            file.StoreProject(added);
            file.StoreProject(m_screen.Load(PERFECTOR));

            m_screen.Shower.FileName = strFile;
            // The first clash, COATED, gets Yes and is overwritten. The second, PERFECTOR, gets
            // No, and the name dialog renames the incoming copy.
            m_screen.Shower.YesNoCancel.Enqueue(DialogResult.Yes);
            m_screen.Shower.YesNoCancel.Enqueue(DialogResult.No);
            m_screen.Shower.Dialogs.Enqueue(TypeName("Perfector Renamed"));
            m_screen.Click("Import");

            Assert.AreEqual("Project Template already exists in library named [" + COATED + "].  Overwrite it?", m_screen.Shower.Said[0]);
            CollectionAssert.AreEqual(new[] { COATED, "Imported New", PERFECTOR, "Perfector Renamed" }, m_screen.ListedNames());
            // The imported tag replaced the library's, which proves the overwrite.
            Assert.AreEqual("Rush job", m_screen.Load(COATED).ArrStrTags[0]);
            Assert.AreEqual(Content(m_screen.Load(PERFECTOR)), Content(m_screen.Load("Perfector Renamed")));

            // Every name clashes now: Cancel skips each and leaves the library as it was.
            string strLibrary = File.ReadAllText(LibraryFile());
            // All three names in the file now exist, so three Cancels are queued, one for each
            // question.
            for (int i = 0; i < 3; i++)
            {
                m_screen.Shower.YesNoCancel.Enqueue(DialogResult.Cancel);
            }
            m_screen.Click("Import");
            // An empty queue shows that each of the three clashes was asked.
            Assert.AreEqual(0, m_screen.Shower.YesNoCancel.Count);
            Assert.AreEqual(strLibrary, File.ReadAllText(LibraryFile()));
        }

        [Test]
        public void ImportOfAFileWithoutTemplatesSaysSoAndLeavesTheLibrary()
        {
            string strFile = Path.Combine(m_screen.DataFolder, "empty.jtl");
            // A valid jtl file whose root holds no templates.
            File.WriteAllText(strFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<ProjectTemplates />\r\n");
            string strLibrary = File.ReadAllText(LibraryFile());
            m_screen.Shower.FileName = strFile;
            m_screen.Click("Import");

            Assert.AreEqual(1, m_screen.Shower.Said.Count);
            // StartsWith, since only the start of the message is fixed.
            StringAssert.StartsWith("Could not import [" + strFile + "]\r\nNo Project Templates found in file.", m_screen.Shower.Said[0]);
            Assert.AreEqual(strLibrary, File.ReadAllText(LibraryFile()));
            CollectionAssert.AreEqual(new[] { COATED, PERFECTOR }, m_screen.ListedNames());
        }

        [Test]
        public void CloseClosesTheScreen()
        {
            m_screen.Click("Close");

            Assert.IsTrue(m_screen.Form.IsDisposed);
        }

        /// <summary>
        /// The store keeps every field of a template, profiling choices included, and a second
        /// store under the same name replaces the first one.
        /// </summary>
        [Test]
        public void StoreLoadsBackEveryFieldAndAStoreUnderTheSameNameReplaces()
        {
            // Built directly from the factory over the screen's settings and INI file, without the
            // screen.
            ProjectDataSource store = new ProjectDataSourceFactory().CreateTemplateProjectDataSource(m_screen.Settings, null, m_screen.Ats2IniFile);
            Project project = store.LoadProject(PERFECTOR);
            project.StrName = "Every Field";
            project.StrColorBarFrontTop = "Gray Balance 4mm";
            project.StrColorBarBackTop = "Paper and Solids 3mm";
            project.EIllObs = EIllumObs.eIllumC;
            project.EDensityStatus = EDensityStatus.eDS_I;
            project.dWideToleranceFactorBack = 2.25;
            // Entries deep in the arrays, tag 16 and back ink 8, so that later slots are stored
            // too, not only the first.
            project.ArrStrTags[15] = "Watch ink trapping";
            project.ArrStrBackInkColorNames[7] = "Orange";
            project.ArrStrBackColorLibraryNames[7] = "Spot Inks";
            // The first entry of each profiling list, which therefore must not be empty.
            ProfilingDataSource profiling = new ProfilingDataSource(m_screen.Settings);
            project.StrProfilingTarget = profiling.ListTargets()[0].Name;
            project.StrProfilingEnvironment = profiling.ListEnvironments()[0].Name;
            project.StrProfilingOptions = profiling.ListOptions()[0].Name;
            store.StoreProject(project);
            Assert.AreEqual(Content(project), Content(store.LoadProject("Every Field")));

            // Stored again under the same name: the list still holds "Every Field" once, and it
            // now loads the new press.
            project.StrPress = "Web Perfector 8";
            store.StoreProject(project);
            CollectionAssert.AreEqual(new[] { COATED, "Every Field", PERFECTOR }, store.ListProjectNames());
            Assert.AreEqual("Web Perfector 8", store.LoadProject("Every Field").StrPress);
        }

        /// <summary>
        /// Types a name in the name dialog and answers OK. OK is not clicked: its Close() would
        /// dispose a form that was never shown, and the dialog is shown again after a refusal.
        /// </summary>
        private static Func<Form, DialogResult> TypeName(string strName)
        {
            return form =>
            {
                UI.Find<TextBox>(form).Text = strName;
                return DialogResult.OK;
            };
        }

        private static string SelectedText(Control scalableListBox)
        {
            // Convert.ToString gives an empty string when nothing is selected.
            return Convert.ToString(UI.Find<ListBox>(scalableListBox).SelectedItem);
        }

        /// <summary>
        /// Every field of a template but its name and ID, as text.
        /// </summary>
        private static string Content(Project project)
        {
            List<string> fields = new List<string>();
            foreach (FieldInfo field in typeof(Project).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.Name != "StrName" && field.Name != "iProjectID")
                {
                    object value = field.GetValue(project);
                    // Arrays are joined with commas. Any public enumerable field other than string
                    // is cast to string[], so it must be one, else the cast throws.
                    fields.Add(field.Name + "=" + (value is IEnumerable && !(value is string) ? String.Join(",", (string[])value) : Convert.ToString(value)));
                }
            }
            return String.Join("; ", fields);
        }

        private string LibraryFile()
        {
            return Path.Combine(m_screen.DataFolder, ProjectDataSourceFactory.TEMPLATE_LIBRARY_FILE_NAME);
        }

        private ArrayList StoredNames()
        {
            // Reads the file itself rather than the screen's model.
            return OpenFile(LibraryFile()).ListProjectNames();
        }

        private XMLProjectDataSource OpenFile(string strFile)
        {
            // A new source over any path, used to read the library file, an export, or an import
            // file being built.
            return new ProjectDataSourceFactory().CreateXMLProjectDataSource(strFile, new ProfilingDataSource(m_screen.Settings), m_screen.Settings,
                                                                              null, m_screen.Ats2IniFile);
        }
    }
}
