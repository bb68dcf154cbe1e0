/*
 * Checks the editor's Profiling choices through its controller, the help pages two dialogs are
 * wired to, and helper calls outside the editor. Those calls cover the front/back ink-unit split
 * by press type, adopting settings shared by a project's paper and inks, and the small name
 * control. Editor tests go through Edit, which drives the editor opened from the library screen.
 * Dialogs the editor pops up take the next answer queued in the screen's answering shower. Private
 * delegates and fields are read by reflection through UI.Field to reach the controller and help
 * page behind them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.ColorLibrary;
using JobData;
using JobTypeLibrary;
using NUnit.Framework;
using ProfileLibraryMPL;
using ProjectEditor;
using ProjectEditor.PaperColorChooser;
using PressInterface;
using XRite.ColorEnumerations;

namespace Tests
{
    /// <summary>
    /// Profiling behind its purchased option, the help pages, and the public calls
    /// InkUnitHelper, ProjectEditorHelper and SmallNameUserControl.
    /// </summary>
    [TestFixture]
    public class ProfilingHelpAndCallsTests : LibraryScreenTest
    {
        /// <summary>
        /// The shipped template that Edit opens.
        /// </summary>
        private const string TEMPLATE = "Coated 4-Colour";

        /// <summary>
        /// Opens the template in the editor; the answer drives the editor and returns.
        /// </summary>
        private void Edit(Action<FrmProjectEditor> answer)
        {
            // Queues the answer and clicks Edit. The answer must end with Done or Cancel so the
            // editor closes; a queue left non-empty means the editor never popped up.
            m_screen.Edit(TEMPLATE, answer);
            Assert.AreEqual(0, m_screen.Shower.Dialogs.Count, "the editor was not opened");
        }

        /// <summary>
        /// The controller the editor's Profiling button calls.
        /// </summary>
        private static ProjectEditorController ControllerOf(FrmProjectEditor editor)
        {
            // The private Profiling event's Target is the object its handler belongs to. For a
            // multicast delegate it is the last handler's, and the cast fails if that object is
            // not a ProjectEditorController.
            return (ProjectEditorController)UI.Field<Delegate>(editor, "eProfilingButtonClicked").Target;
        }

        [Test]
        public void ProfilingIsOffAsShippedAndItsChoicesAreSavedWithTheTemplate()
        {
            List<string> reopened = null;
            Edit(editor =>
            {
                // As shipped: shown, but disabled with white text.
                Assert.IsFalse(editor.ProfileButtonEnabled);
                Assert.AreEqual(Color.White, editor.ProfileButtonTextColor);

                // Queued before the handler runs, because the handler pops the viewer up through
                // the shower, which then takes this answer.
                m_screen.Shower.Dialogs.Enqueue(form =>
                {
                    ProfilingViewer viewer = (ProfilingViewer)form;
                    ListBox targets = UI.Field<ListBox>(viewer, "m_lstTargets");
                    ListBox environments = UI.Field<ListBox>(viewer, "m_lstEnvironments");
                    ListBox options = UI.Field<ListBox>(viewer, "m_lstOptions");
                    CollectionAssert.AreEqual(new[] { "Coated Paper Target", "Uncoated Paper Target", "Newsprint Target" }, UI.Items(targets));
                    CollectionAssert.AreEqual(new[] { "Pressroom D50 Viewing Booth", "Office Daylight" }, UI.Items(environments));
                    CollectionAssert.AreEqual(new[] { "Standard Profile", "High Quality Profile" }, UI.Items(options));
                    Assert.IsNull(targets.SelectedItem);
                    // Indexes 2, 1 and 1 pick Newsprint Target, Office Daylight and High Quality
                    // Profile from the lists checked above.
                    targets.SelectedIndex = 2;
                    environments.SelectedIndex = 1;
                    options.SelectedIndex = 1;
                    UI.Click(UI.Field<Control>(viewer, "m_btnOK"));
                    return viewer.DialogResult;
                });
                // The button is disabled as shipped, so the controller's handler is called
                // directly, as the button's event would call it.
                ControllerOf(editor).ProfilingButtonClickedEvenHandler();
                Editor.Done(editor);
            });
            CollectionAssert.IsEmpty(m_screen.Shower.Said);

            Project stored = m_screen.Load(TEMPLATE);
            Assert.AreEqual("Newsprint Target", stored.StrProfilingTarget);
            Assert.AreEqual("Office Daylight", stored.StrProfilingEnvironment);
            Assert.AreEqual("High Quality Profile", stored.StrProfilingOptions);

            // A second edit reopens the viewer to see the saved choices selected. The viewer
            // answers Cancel and the editor is cancelled.
            Edit(editor =>
            {
                m_screen.Shower.Dialogs.Enqueue(form =>
                {
                    reopened = new List<string>();
                    foreach (string strList in new[] { "m_lstTargets", "m_lstEnvironments", "m_lstOptions" })
                    {
                        // SelectedItem.ToString throws when a list has no selection, so a choice
                        // that was not restored fails the test.
                        reopened.Add(UI.Field<ListBox>(form, strList).SelectedItem.ToString());
                    }
                    return DialogResult.Cancel;
                });
                ControllerOf(editor).ProfilingButtonClickedEvenHandler();
                Editor.Cancel(editor);
            });
            CollectionAssert.AreEqual(new[] { "Newsprint Target", "Office Daylight", "High Quality Profile" }, reopened);
        }

        /// <summary>
        /// The page a dialog's help button shows, read from the help event it is wired to.
        /// </summary>
        private static string HelpPageOf(Form dialog)
        {
            // The dialog's private help event holds a delegate whose Target keeps the page path in
            // m_htmFile. UI.Field walks base classes to find each field and fails with an
            // exception if a name is found nowhere.
            Delegate onHelp = UI.Field<Delegate>(dialog, "eOnHelpEvent");
            return UI.Field<string>(onHelp.Target, "m_htmFile");
        }

        [Test]
        public void HelpButtonsShowThePagesOfTheEditorAndThePaperPicker()
        {
            string strEditorPage = null;
            Edit(editor =>
            {
                strEditorPage = HelpPageOf(editor);
                Editor.Cancel(editor);
            });
            // The page must exist on disk; its path is given as the failure message.
            Assert.IsTrue(File.Exists(strEditorPage), strEditorPage);
            Assert.AreEqual("JTE_Editor.htm", Path.GetFileName(strEditorPage));

            // The picker is only constructed, never shown, so the help event is read straight
            // after construction.
            using (FrmPaperColorChooser picker = new FrmPaperColorChooser())
            {
                string strPickerPage = HelpPageOf(picker);
                Assert.IsTrue(File.Exists(strPickerPage), strPickerPage);
                Assert.AreEqual("JTE_Editor_PaperPicker.htm", Path.GetFileName(strPickerPage));
            }
        }

        [Test]
        public void InkUnitsAreSplitBetweenFrontAndBackByPressType()
        {
            Press[] presses =
            {
                new Press("straight", EPressType.eStraight, 6),
                new PressPerfected("sheet-fed perfector", EPressType.ePerfected, 8, 5),
                new PressPerfected("web perfector", EPressType.ePerfectedWeb, 8, 3),
                new Press("gravure", EPressType.eRotogravure, 7),
            };
            // Expected splits: a straight press with 6 units gives 6 front and 0 back. Both
            // perfectors of 8 give 5 and 3, though one is built with 5 and the other with 3.
            // Gravure with 7 gives 3 and 3.
            int[] front = { 6, 5, 5, 3 };
            int[] back = { 0, 3, 3, 3 };
            for (int i = 0; i < presses.Length; i++)
            {
                // The press name is the message, so a failure says which press split wrongly.
                Assert.AreEqual(front[i], InkUnitHelper.GetNumberOfFrontInkUnits(presses[i]), presses[i].Name);
                Assert.AreEqual(back[i], InkUnitHelper.GetNumberOfBackInkUnits(presses[i]), presses[i].Name);
            }
        }

        /// <summary>
        /// A project measured D50/T with the given papers and one front and one back ink, from
        /// the shipped colour libraries.
        /// </summary>
        private static Project ProjectWith(string strFrontPaper, string strFrontInk, string strBackPaper, string strBackInk)
        {
            // Starts at D50/2 and T, so a changed project shows the helper adopted other settings,
            // and an unchanged one shows it left them alone.
            Project project = new Project(false);
            project.EIllObs = EIllumObs.eIllumD50_2;
            project.EDensityStatus = EDensityStatus.eDS_T;
            project.StrPaperReflColName = strFrontPaper;
            project.StrPaperReflLibName = "Papers";
            project.StrBackPaperReflColName = strBackPaper;
            project.StrBackPaperReflLibName = "Papers";
            // Only the first ink slot of each side is set, so each side has exactly one ink to
            // weigh.
            project.ArrStrFrontInkColorNames[0] = strFrontInk;
            project.ArrStrFrontColorLibraryNames[0] = "Spot Inks";
            project.ArrStrBackInkColorNames[0] = strBackInk;
            project.ArrStrBackColorLibraryNames[0] = "Spot Inks";
            return project;
        }

        [Test]
        public void CommonSettingsOfTheChosenColoursAreAdoptedUnlessTheyConflict()
        {
            ProjectEditorHelper helper = new ProjectEditorHelper(new ColorDataSourceFactory(), EApplicationType.eMobile);

            // Front: Newsprint and Orange are both C/I; the back (D50/T) is not printed.
            Project project = ProjectWith("Newsprint", "Orange", "Gloss Bright White", "Warm Red");
            // The call returns true when it changed the settings and false when it left the
            // project as it was, as the asserts after each call show.
            Assert.IsTrue(helper.TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(false, project));
            Assert.AreEqual(EIllumObs.eIllumC, project.EIllObs);
            Assert.AreEqual(EDensityStatus.eDS_I, project.EDensityStatus);

            // Perfecting, the back paper conflicts with the front: nothing changes.
            project = ProjectWith("Newsprint", "Orange", "Gloss Bright White", "Violet");
            Assert.IsFalse(helper.TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(true, project));
            Assert.AreEqual(EIllumObs.eIllumD50_2, project.EIllObs);
            Assert.AreEqual(EDensityStatus.eDS_T, project.EDensityStatus);

            // Perfecting, a back ink conflicts with the front: nothing changes.
            project = ProjectWith("Newsprint", "Orange", "Newsprint", "Warm Red");
            Assert.IsFalse(helper.TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(true, project));
            Assert.AreEqual(EIllumObs.eIllumD50_2, project.EIllObs);

            // Reflectance colours (Coated White, Green: D50/T) are skipped, so C/I is adopted.
            project = ProjectWith("Coated White", "Violet", "Coated White", "Green");
            Assert.IsTrue(helper.TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(true, project));
            Assert.AreEqual(EIllumObs.eIllumC, project.EIllObs);
            Assert.AreEqual(EDensityStatus.eDS_I, project.EDensityStatus);
        }

        [Test]
        public void SmallNameUserControlShowsTheNameWithItsEditButtonDisabled()
        {
            using (SmallNameUserControl control = new SmallNameUserControl())
            {
                // ItemName becomes the caption of the control's edit button, which the control
                // keeps disabled.
                control.ItemName = "Coated 4-Colour";
                Button button = UI.Field<Button>(control, "m_btnEditBoxName");
                Assert.AreEqual("Coated 4-Colour", button.Text);
                Assert.IsFalse(button.Enabled);
            }
        }
    }
}
