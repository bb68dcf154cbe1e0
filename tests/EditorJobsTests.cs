/*
 * Drives the template editor through the library screen. Create or Edit opens a FrmProjectEditor
 * and hands it to a callback, and the tests then reload the stored Project with Load to see what
 * Done wrote. Answers to dialogs are queued on m_screen.Shower before the click that shows them:
 * Dialogs takes a function that gets the form and returns its DialogResult, and Said collects each
 * message shown. The Capricorn test swaps the ApplicationOptions singleton by reflection and
 * restores it in finally. The last tests call the validator, colour and wide tolerance classes
 * directly, without the screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.Jobs;
using ATSIICore.Targets;
using ATSIICore.WideTolerance;
using ColorBarEditor;
using JobData;
using NUnit.Framework;
using ProjectEditor;
using ProjectEditor.View.UI;
using XRite.ColorEnumerations;

namespace Tests
{
    /// <summary>
    /// The jobs of the Project Template Editor, opened from the library screen with Create or Edit
    /// and driven as a user drives it, and the rules those jobs rest on.
    /// </summary>
    [TestFixture]
    public class EditorJobsTests : LibraryScreenTest
    {
        /// <summary>
        /// Press names as the press list shows them, in that order; the straight press gives one
        /// side tab and the two perfectors give two.
        /// </summary>
        private const string STRAIGHT = "Straight 4-Colour Sheet-fed";
        private const string SHEET_FED = "Sheet-fed Perfector 8";
        private const string WEB = "Web Perfector 8";
        /// <summary>
        /// Template the Edit tests open; Done stores changes under this name, so Load afterwards
        /// shows what was written.
        /// </summary>
        private const string PERFECTOR_TEMPLATE = "Perfector 5/3 with Spots";

        [Test]
        public void PressChoiceSetsTheTabsAndTheInkUnitLabels()
        {
            m_screen.Create("Press Choice", editor =>
            {
                // The press list holds exactly these three names, and PressItem selects by the
                // same text.
                CollectionAssert.AreEqual(new[] { STRAIGHT, SHEET_FED, WEB }, UI.Items(UI.Field<Control>(UI.Find<NamePressUserControl>(editor), "m_lbxPress")));
                editor.ProjectEditorUserControl.PressItem = STRAIGHT;
                CollectionAssert.AreEqual(new[] { "Top Side" }, TabTitles(editor));
                // Switching the press rebuilds the tabs: the straight press has only a top side,
                // while a perfector adds the bottom side.
                editor.ProjectEditorUserControl.PressItem = SHEET_FED;
                CollectionAssert.AreEqual(new[] { "Top Side", "Bottom Side" }, TabTitles(editor));
                // On the sheet-fed perfector the top side labels ink units 1 to 5 and the bottom
                // side 6 to 8. The web perfector below reverses the split to 4 to 8 and 1 to 3, so
                // the labels follow the press and not only the side.
                CollectionAssert.AreEqual(new[] { "1", "2", "3", "4", "5" }, InkUnitLabels(Editor.Side(editor, 0)));
                CollectionAssert.AreEqual(new[] { "6", "7", "8" }, InkUnitLabels(Editor.Side(editor, 1)));
                editor.ProjectEditorUserControl.PressItem = WEB;
                CollectionAssert.AreEqual(new[] { "4", "5", "6", "7", "8" }, InkUnitLabels(Editor.Side(editor, 0)));
                CollectionAssert.AreEqual(new[] { "1", "2", "3" }, InkUnitLabels(Editor.Side(editor, 1)));
                // Cancel, so nothing is stored under the name.
                Editor.Cancel(editor);
            });
        }

        [Test]
        public void ColourBarsOfBothTiersAndTheLocationOfEachSideAreStoredAndANewTemplateStartsAtThem()
        {
            m_screen.Edit(PERFECTOR_TEMPLATE, editor =>
            {
                PnlColorBar top = Editor.Side(editor, 0);
                string[] bars = { "CMYK Solids 5mm", "CMYK Solids and Tints 5mm", "CMYK and 2 Spot 6mm", "Gray Balance 4mm", "Paper and Solids 3mm" };
                // Both tiers of a side offer the same five bars.
                CollectionAssert.AreEqual(bars, UI.Items(UI.Field<Control>(top, "m_ctrllstbxColorBarTier1")));
                CollectionAssert.AreEqual(bars, UI.Items(UI.Field<Control>(top, "m_ctrllstbxColorBarTier2")));
                // The first bar is stored as the side's Top bar and the second as its Bottom bar.
                // Side 0 maps to the Front fields and side 1 to the Back fields, as the asserts
                // after Done show.
                top.ShowSelectedColorBars("Gray Balance 4mm", "Paper and Solids 3mm");
                Editor.Side(editor, 1).ShowSelectedColorBars("CMYK Solids 5mm", "CMYK and 2 Spot 6mm");
                // Tail on the top side and Gripper on the bottom side give EColorBarLocationFront
                // ColorbarOnTail and EColorBarLocationBack ColorbarOnGripper.
                ClickLocation(top, "m_pnlColorBarGripperTail", "m_btnTail");
                ClickLocation(Editor.Side(editor, 1), "m_pnlColorBarGripperTail", "m_btnGripper");
                Editor.Done(editor);
            });
            Project stored = m_screen.Load(PERFECTOR_TEMPLATE);
            Assert.AreEqual(new[] { "Gray Balance 4mm", "Paper and Solids 3mm", "CMYK Solids 5mm", "CMYK and 2 Spot 6mm" },
                            new[] { stored.StrColorBarFrontTop, stored.StrColorBarFrontBottom, stored.StrColorBarBackTop, stored.StrColorBarBackBottom });
            Assert.AreEqual(EColorbarLocation.ColorbarOnTail, stored.EColorBarLocationFront);
            Assert.AreEqual(EColorbarLocation.ColorbarOnGripper, stored.EColorBarLocationBack);

            // A new template under another name starts at the locations Done just stored, tail on
            // top and gripper below, not at a fixed default.
            m_screen.Create("Remembered Locations", editor =>
            {
                editor.ProjectEditorUserControl.PressItem = WEB;
                Assert.AreEqual(EColorbarLocation.ColorbarOnTail, Editor.Side(editor, 0).ColorBarLocation);
                Assert.AreEqual(EColorbarLocation.ColorbarOnGripper, Editor.Side(editor, 1).ColorBarLocation);
                Editor.Cancel(editor);
            });
        }

        [Test]
        public void WithTheCapricornOptionTheCapricornGripperTailPanelIsShownAndUsed()
        {
            // A fresh folder under the temp path with a GUID in its name, so repeated runs do not
            // share an Options.htm.
            string strProgramFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "jtl-" + Guid.NewGuid().ToString("N"))).FullName;
            File.WriteAllText(Path.Combine(strProgramFolder, "Options.htm"), "<html><option name=\"Capricorn\" value=\"true\"/></html>");
            // s_instance is the private static ApplicationOptions instance. The shipped one is
            // kept so that finally can put it back; otherwise the Capricorn option would stay on
            // for later tests.
            FieldInfo instance = typeof(ApplicationOptions).GetField("s_instance", BindingFlags.Static | BindingFlags.NonPublic);
            object shipped = instance.GetValue(null);
            // Builds ApplicationOptions through its non-public constructor, given the folder that
            // holds the Options.htm written above.
            instance.SetValue(null, Activator.CreateInstance(typeof(ApplicationOptions), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { strProgramFolder }, null));
            try
            {
                // The file sets only Capricorn, and profiling stays disabled.
                Assert.IsFalse(ApplicationOptions.IsProfilingAUIEnable());
                m_screen.Edit(PERFECTOR_TEMPLATE, editor =>
                {
                    // Visible reads false for any control whose form is not shown, so the form is
                    // shown before the panels are checked.
                    editor.Show();
                    PnlColorBar top = Editor.Side(editor, 0);
                    // With the option on, the Capricorn panel takes the place of the normal
                    // gripper/tail panel.
                    Assert.IsTrue(UI.Field<Control>(top, "m_pnlGripperTailCapricorn").Visible);
                    Assert.IsFalse(UI.Field<Control>(top, "m_pnlColorBarGripperTail").Visible);
                    // The Tail button inside the Capricorn panel still stores ColorbarOnTail for
                    // the front.
                    ClickLocation(top, "m_pnlGripperTailCapricorn", "m_btnTail");
                    Editor.Done(editor);
                });
                Assert.AreEqual(EColorbarLocation.ColorbarOnTail, m_screen.Load(PERFECTOR_TEMPLATE).EColorBarLocationFront);
            }
            finally
            {
                // The options are restored before the folder is deleted, and this runs whether or
                // not an assert failed.
                instance.SetValue(null, shipped);
                Directory.Delete(strProgramFolder, true);
            }
        }

        [Test]
        public void EachSidesWideToleranceMovesWithinItsRangeAndIsStored()
        {
            m_screen.Edit(PERFECTOR_TEMPLATE, editor =>
            {
                // Each click moves the factor by 0.1 within 1.0 to 3.0. The top side: 1.5 plus 2
                // clicks gives the stored 1.7.
                Assert.AreEqual(1.5, Editor.Side(editor, 0).GetValue());
                Assert.AreEqual(2, ClickWhileEnabled(Editor.Side(editor, 0), "m_btnIncrease", 2));
                // The bottom side accepts 20 of the 99 clicks before Increase is disabled, so it
                // started at 1.0 and now stands at 3.0.
                Assert.AreEqual(20, ClickWhileEnabled(Editor.Side(editor, 1), "m_btnIncrease", 99));
                Assert.AreEqual(3.0, Editor.Side(editor, 1).GetValue());
                // All 10 decreases are allowed, from 3.0 to the stored 2.0.
                Assert.AreEqual(10, ClickWhileEnabled(Editor.Side(editor, 1), "m_btnDecrease", 10));
                Editor.Done(editor);
            });
            Project stored = m_screen.Load(PERFECTOR_TEMPLATE);
            // A tolerance is given because tenths added as doubles are not exact.
            Assert.AreEqual(1.7, stored.dWideToleranceFactorFront, 1e-9);
            Assert.AreEqual(2.0, stored.dWideToleranceFactorBack, 1e-9);
        }

        [Test]
        public void DoneRefusesNamingTheSideOfAPerfectingPressThenSavesAndCloses()
        {
            FrmProjectEditor shown = null;
            m_screen.Create("Validated Perfector", editor =>
            {
                // The editor is kept so that its disposal can be checked after the callback
                // returns.
                shown = editor;
                // Each Refused step meets the next check Done makes, in this order: the press,
                // then for each side the colour bar, the paper, the paper's settings, the inks and
                // the inks' settings. On a perfector each message names the side.
                Refused(editor, "No press was selected");
                editor.ProjectEditorUserControl.PressItem = SHEET_FED;
                Refused(editor, "No top side color bar was selected");
                Editor.Side(editor, 0).ShowSelectedColorBars(null, "CMYK Solids 5mm");
                Refused(editor, "No top side paper was selected");
                m_screen.ChoosePaper(Editor.Side(editor, 0), "Papers", "Coated White");
                Refused(editor, "No top side ink was selected");
                m_screen.ChooseInks(Editor.Side(editor, 0), 0, "Spot Inks", "Warm Red", "Reflex Blue");
                Refused(editor, "No bottom side color bar was selected");
                Editor.Side(editor, 1).ShowSelectedColorBars(null, "Gray Balance 4mm");
                Refused(editor, "No bottom side paper was selected");
                m_screen.ChoosePaper(Editor.Side(editor, 1), "Papers", "Newsprint");
                // Newsprint is refused as the bottom paper because its illuminant/observer or
                // density status do not fit. Uncoated Natural then passes.
                Refused(editor, "Bottom Paper's Illuminant Observer or Density Status does not match the system settings.");
                m_screen.ChoosePaper(Editor.Side(editor, 1), "Papers", "Uncoated Natural");
                Refused(editor, "No bottom side ink was selected");
                m_screen.ChooseInks(Editor.Side(editor, 1), 0, "Spot Inks", "Orange");
                // Orange is refused here next to Uncoated Natural, yet the Adopted test accepts it
                // with Newsprint. Whether an ink passes depends on the settings the other colours
                // allow.
                Refused(editor, "Illuminant Observer or Density Status for Color [Orange] in Color Library [Spot Inks] is invalid for system settings.");
                m_screen.ChooseInks(Editor.Side(editor, 1), 0, "Spot Inks", "Green");
                Editor.Done(editor);
            });
            // A Done that passes every check stores the template and disposes the editor.
            Assert.IsTrue(shown.IsDisposed);
            CollectionAssert.Contains(m_screen.ListedNames(), "Validated Perfector");
            Project stored = m_screen.Load("Validated Perfector");
            Assert.AreEqual(SHEET_FED, stored.StrPress);
            Assert.AreEqual(new[] { "Coated White", "Uncoated Natural", "Warm Red", "Reflex Blue", "Green" },
                            new[] { stored.StrPaperReflColName, stored.StrBackPaperReflColName, stored.ArrStrFrontInkColorNames[0], stored.ArrStrFrontInkColorNames[1], stored.ArrStrBackInkColorNames[0] });
            // All chosen colours fit eIllumD50_2, so that is stored. In the Adopted test Newsprint
            // and its inks move it to eIllumC.
            Assert.AreEqual(EIllumObs.eIllumD50_2, stored.EIllObs);
        }

        [Test]
        public void DoneOnAStraightPressRefusesWithoutNamingASide()
        {
            m_screen.Create("Straight", editor =>
            {
                editor.ProjectEditorUserControl.PressItem = STRAIGHT;
                // A straight press has one side, so the messages name no side.
                Refused(editor, "No color bar was selected");
                Editor.Side(editor, 0).ShowSelectedColorBars(null, "CMYK Solids 5mm");
                Refused(editor, "No paper was selected");
                m_screen.ChoosePaper(Editor.Side(editor, 0), "Papers", "Gloss Bright White");
                Refused(editor, "No ink was selected");
                m_screen.ChooseInks(Editor.Side(editor, 0), 0, "Spot Inks", "Warm Red");
                // Newsprint chosen after Warm Red is refused. With Orange, Green and Violet in the
                // next test it is adopted instead, so refusal comes when paper and inks share no
                // settings.
                m_screen.ChoosePaper(Editor.Side(editor, 0), "Papers", "Newsprint");
                Refused(editor, "Paper's Illuminant Observer or Density Status does not match the system settings.");
                Editor.Cancel(editor);
            });
        }

        [Test]
        public void DoneAdoptsTheCommonSettingsOfPaperAndInksUnderWhichReflectanceColoursStayValid()
        {
            m_screen.Create("Adopted", editor =>
            {
                editor.ProjectEditorUserControl.PressItem = STRAIGHT;
                Editor.Side(editor, 0).ShowSelectedColorBars(null, "CMYK Solids 5mm");
                m_screen.ChoosePaper(Editor.Side(editor, 0), "Papers", "Newsprint");
                m_screen.ChooseInks(Editor.Side(editor, 0), 0, "Spot Inks", "Orange", "Green", "Violet");
                // Found before Done, which closes the editor, so that its labels can still be read
                // afterwards.
                NamePressUserControl shown = UI.Find<NamePressUserControl>(editor);
                Editor.Done(editor);
                // The illuminant label shows the enum name, while the density label shows the
                // resource bundle's text for the status.
                Assert.AreEqual("eIllumC", UI.Field<Control>(shown, "m_lblIllumObsValue").Text);
                Assert.AreEqual(ResourceBundleEDensityStatus.GetResourceBundle().GetString(EDensityStatus.eDS_I),
                                UI.Field<Control>(shown, "m_lblDensityStatusValue").Text);
            });
            // Adopting the settings shows no message.
            CollectionAssert.IsEmpty(m_screen.Shower.Said);
            Project stored = m_screen.Load("Adopted");
            Assert.AreEqual(EIllumObs.eIllumC, stored.EIllObs);
            Assert.AreEqual(EDensityStatus.eDS_I, stored.EDensityStatus);
            // Inks are stored in the order chosen from well 0: Orange, Green, Violet.
            Assert.AreEqual("Green", stored.ArrStrFrontInkColorNames[1]);
        }

        [Test]
        public void CancelClosesTheEditorAndSavesNothing()
        {
            // The raw bytes of the library file, compared after Cancel to prove that nothing was
            // written.
            byte[] before = File.ReadAllBytes(Path.Combine(m_screen.DataFolder, "ProjectTemplates.jtl"));
            FrmProjectEditor shown = null;
            m_screen.Edit("Coated 4-Colour", editor =>
            {
                shown = editor;
                editor.ProjectEditorUserControl.PressItem = SHEET_FED;
                // Three clicks change the top side's wide tolerance, which Cancel must also drop.
                ClickWhileEnabled(Editor.Side(editor, 0), "m_btnIncrease", 3);
                Editor.Cancel(editor);
            });
            Assert.IsTrue(shown.IsDisposed);
            CollectionAssert.AreEqual(before, File.ReadAllBytes(Path.Combine(m_screen.DataFolder, "ProjectTemplates.jtl")));
            // The press is still the straight one although the sheet-fed perfector was selected.
            Assert.AreEqual(STRAIGHT, m_screen.Load("Coated 4-Colour").StrPress);
        }

        [Test]
        public void ALabColourIsValidOnlyUnderBothItsIlluminantObserverAndItsDensityStatus()
        {
            // A colour measured under eIllumD50_2 and eDS_T. Changing either of the two settings
            // alone makes it invalid.
            TargetColor lab = TargetColor.CreateSolid("Lab", "Tests", new ColorData(new ColorStructs.CIELABCOORD(50, 0, 0), EIllumObs.eIllumD50_2, EDensityStatus.eDS_T));
            Assert.IsTrue(DensityStatusAndIllumObsValidator.IsTargetColorValid(lab, EIllumObs.eIllumD50_2, EDensityStatus.eDS_T));
            Assert.IsFalse(DensityStatusAndIllumObsValidator.IsTargetColorValid(lab, EIllumObs.eIllumD50_2, EDensityStatus.eDS_I));
            Assert.IsFalse(DensityStatusAndIllumObsValidator.IsTargetColorValid(lab, EIllumObs.eIllumC, EDensityStatus.eDS_T));
        }

        [Test]
        public void LabTurnsIntoTheScreenColourClampedToTheGamut()
        {
            // L* 100 gives white, L* 0 gives black and L* 50 gives grey 119, all with a and b at
            // 0.
            Assert.AreEqual(Color.FromArgb(255, 255, 255).ToArgb(), LabColor(100, 0, 0).ToArgb());
            Assert.AreEqual(Color.FromArgb(0, 0, 0).ToArgb(), LabColor(0, 0, 0).ToArgb());
            Assert.AreEqual(Color.FromArgb(119, 119, 119).ToArgb(), LabColor(50, 0, 0).ToArgb());
            Color red = LabColor(54.3, 80.8, 69.9);
            // A saturated red is checked within 2 per channel.
            Assert.That(new[] { red.R, red.G, red.B }, Is.EqualTo(new[] { 255, 0, 0 }).Within(2));
            // This Lab value lies outside the screen gamut, and each channel is clamped to give
            // pure green.
            Assert.AreEqual(Color.FromArgb(0, 255, 0).ToArgb(), LabColor(90, -100, 100).ToArgb());
        }

        [Test]
        public void AWideToleranceOutsideItsRangeIsStoredAsTheNearestEnd()
        {
            Project project = new Project(true);
            // With false the factor writes dWideToleranceFactorBack, as the asserts show.
            WideToleranceModel model = new WideToleranceModel(new ProjectWideToleranceFactor(project, false));
            // 7.5 is above the range and stores 3.0. 0.2 is below it and stores 1.0.
            model.Value = 7.5;
            Assert.AreEqual(3.0, project.dWideToleranceFactorBack);
            model.Value = 0.2;
            Assert.AreEqual(1.0, project.dWideToleranceFactorBack);
        }

        private static Color LabColor(double l, double a, double b)
        {
            // Builds a solid colour under eIllumD50_2 and eDS_T, which GetColor turns into a
            // screen Color.
            return TargetColor.CreateSolid("Lab", "Tests", new ColorData(new ColorStructs.CIELABCOORD(l, a, b), EIllumObs.eIllumD50_2, EDensityStatus.eDS_T)).GetColor();
        }

        /// <summary>
        /// Done leaves the editor open and says the message.
        /// </summary>
        private void Refused(FrmProjectEditor editor, string strMessage)
        {
            // Cleared so that the assert matches only the message of this Done.
            m_screen.Shower.Said.Clear();
            Editor.Done(editor);
            // The expected message is also the failure text, so a failing step names itself.
            Assert.IsFalse(editor.IsDisposed, strMessage);
            CollectionAssert.AreEqual(new[] { strMessage }, m_screen.Shower.Said);
        }

        private static List<string> TabTitles(FrmProjectEditor editor)
        {
            List<string> titles = new List<string>();
            foreach (TabPage page in Editor.Tabs(editor).TabPages)
            {
                titles.Add(page.Text);
            }
            return titles;
        }

        private static void ClickLocation(PnlColorBar side, string strPanel, string strButton)
        {
            // strPanel names the panel that holds the location buttons: m_pnlColorBarGripperTail
            // normally, or m_pnlGripperTailCapricorn with that option.
            UI.Click(UI.Field<Control>(UI.Field<Control>(side, strPanel), strButton));
        }

        /// <summary>
        /// Clicks a wide tolerance button of the side up to the given times while it can be clicked.
        /// </summary>
        private static int ClickWhileEnabled(PnlColorBar side, string strButton, int iTimes)
        {
            Control button = UI.Field<Control>(UI.Field<Control>(side, "m_pnlWideTolerance"), strButton);
            int iClicks = 0;
            // Enabled is checked before every click, so the loop stops at the end of the range.
            // The count tells where that was, for example 20 of 99.
            for (; iClicks < iTimes && button.Enabled; iClicks++)
            {
                UI.Click(button);
            }
            return iClicks;
        }

        /// <summary>
        /// The ink unit labels the ink changer shows for the side's wells; the changer is cancelled.
        /// </summary>
        private List<string> InkUnitLabels(PnlColorBar side)
        {
            List<string> labels = new List<string>();
            // Queued before m_btnInks is clicked, so the ink changer shown by that click runs this
            // handler. Returning Cancel leaves the inks unchanged.
            m_screen.Shower.Dialogs.Enqueue(form =>
            {
                InkWellSelectionUserControl wells = ((FrmInkColorChanger)form).InkWellSelectionUserControl;
                // Only the first m_iVisibleInkWells wells are read, the side's number of units: 5
                // and 3 on the 8-unit perfectors.
                for (int i = 0; i < UI.Field<int>(wells, "m_iVisibleInkWells"); i++)
                {
                    labels.Add(UI.Field<Label>(wells.Controls[i], "m_lblUnit").Text);
                }
                return DialogResult.Cancel;
            });
            UI.Click(UI.Field<Control>(side, "m_btnInks"));
            // The list is filled while the click handles the dialog, so it is complete when
            // returned.
            return labels;
        }
    }
}
