using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.Profiling;
using ATSIICore.Targets;
using ATSIICore.Util;
using ColorBarEditor;
using ColorLibrary.UI;
using GenericGUI;
using JobData;
using LibraryUI;
using NUnit.Framework;
using ProjectEditor;
using ProjectEditor.View.UI;
using ProjectLibrary;
using XRite.Help.UI;
using XRite.Utility.IniFile;

namespace Tests
{
    /// <summary>
    /// A shower that answers every dialog as a user would, from the answers a test queued, and
    /// keeps what it was asked and told.
    /// </summary>
    public class AnsweringShower : Shower
    {
        public readonly Queue<Func<Form, DialogResult>> Dialogs = new Queue<Func<Form, DialogResult>>();
        public readonly Queue<bool> YesNo = new Queue<bool>();
        public readonly Queue<DialogResult> YesNoCancel = new Queue<DialogResult>();
        public readonly List<string> Said = new List<string>();
        public readonly List<Form> Shown = new List<Form>();
        public string FileName;
        public string FileFilter;
        public string DefaultFileName;

        public AnsweringShower() : base(null)
        {
        }

        public override bool PopupYesNoMessageBox(string message, string title)
        {
            Said.Add(message);
            return YesNo.Dequeue();
        }

        public override DialogResult PopupYesNoCancelMessageBox(string message, string title)
        {
            Said.Add(message);
            return YesNoCancel.Dequeue();
        }

        public override void PopupErrorMessageBox(Exception ex)
        {
            Said.Add(ex.Message);
        }

        public override void PopupErrorMessageBox(string strErrorText, string strErrorDetail)
        {
            Said.Add(strErrorText + " " + strErrorDetail);
        }

        public override void PopupMessageBox(string message)
        {
            Said.Add(message);
        }

        /// <summary>
        /// Runs the next queued answer on the form instead of showing it; Cancel when none is left.
        /// </summary>
        public override DialogResult PopupDialogAndBlock(Form form)
        {
            Shown.Add(form);
            DialogResult result = Dialogs.Count > 0 ? Dialogs.Dequeue()(form) : DialogResult.Cancel;
            if (!form.IsDisposed)
            {
                form.DialogResult = result;
            }
            return result;
        }

        public override string PopupExportFileDialogWithDefaultFileName(string fileFilter, string strDefaultFileName)
        {
            FileFilter = fileFilter;
            DefaultFileName = strDefaultFileName;
            return FileName;
        }

        public override string PopupImportFileDialog(string fileFilter, string libraryType)
        {
            FileFilter = fileFilter;
            return FileName;
        }
    }

    /// <summary>
    /// The library screen as Program.Main joins it, on a copy of the shipped data in a
    /// temporary folder, with an answering shower.
    /// </summary>
    public class LibraryScreen : IDisposable
    {
        public readonly string DataFolder;
        public readonly ConfigurationSettings Settings;
        public readonly ATS2IniFile Ats2IniFile;
        public readonly ProjectLibraryModel Model;
        public readonly FrmProjectLibrary Form;
        public readonly AnsweringShower Shower = new AnsweringShower();

        public LibraryScreen()
        {
            DataFolder = CopyShippedData();
            Settings = new ConfigurationSettings(DataFolder);
            IniFileFactory iniFileFactory = new IniFileFactory(DataFolder);
            Ats2IniFile = new ATS2IniFile(iniFileFactory);
            PressToolOptionsFromIniFile pressToolOptions = new PressToolOptionsFromIniFile(iniFileFactory);
            Model = new ProjectLibraryModel(new ProjectDataSourceFactory(), new ProfilingDataSource(Settings),
                                            Settings, pressToolOptions, Ats2IniFile);
            Form = new FrmProjectLibrary();
            new ProjectLibraryController(Form.LibraryUserControl, Model, Shower, new HelpEvent(), Settings, Ats2IniFile,
                                         new InstrumentOptions(iniFileFactory), pressToolOptions);
            Form.Show();
        }

        /// <summary>
        /// Copies the data shipped beside the program into a new temporary folder.
        /// </summary>
        public static string CopyShippedData()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "jtl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            foreach (string strFile in Directory.GetFiles(new ConfigurationSettings().DataFolder))
            {
                File.Copy(strFile, Path.Combine(strFolder, Path.GetFileName(strFile)));
            }
            return strFolder;
        }

        /// <summary>
        /// The names the screen lists.
        /// </summary>
        public List<string> ListedNames()
        {
            ListBox list = UI.Find<ListBox>(Form);
            List<string> names = new List<string>();
            foreach (object item in list.Items)
            {
                names.Add((string)item);
            }
            return names;
        }

        /// <summary>
        /// Selects a name in the list as the user does, then clicks a button by its caption.
        /// </summary>
        public void Select(string strName)
        {
            ListBox list = UI.Find<ListBox>(Form);
            list.SelectedIndex = list.Items.IndexOf(strName);
        }

        public void Click(string strCaption)
        {
            UI.Click(UI.Find<Button>(Form, b => b.Text == strCaption));
        }

        /// <summary>
        /// The templates stored in the library file, read afresh from the disk.
        /// </summary>
        public Project Load(string strName)
        {
            return new ProjectDataSourceFactory().CreateTemplateProjectDataSource(Settings, null, Ats2IniFile).LoadProject(strName);
        }

        /// <summary>
        /// Queues the answer that drives the editor the next Create, Duplicate or Edit opens; the
        /// drive ends with Done or Cancel.
        /// </summary>
        public void DriveEditor(Action<FrmProjectEditor> drive)
        {
            Shower.Dialogs.Enqueue(form =>
            {
                drive((FrmProjectEditor)form);
                return DialogResult.None;
            });
        }

        /// <summary>
        /// Creates a template of the name: the name dialog is answered, then the editor is driven.
        /// </summary>
        public void Create(string strName, Action<FrmProjectEditor> drive)
        {
            Shower.Dialogs.Enqueue(form =>
            {
                ((FrmChangeName)form).NameUserControl.ItemName = strName;
                return DialogResult.OK;
            });
            DriveEditor(drive);
            Click("Create");
        }

        /// <summary>
        /// Edits the template of the name in the editor, driven as given.
        /// </summary>
        public void Edit(string strName, Action<FrmProjectEditor> drive)
        {
            DriveEditor(drive);
            Select(strName);
            Click("Edit");
        }

        /// <summary>
        /// Chooses a paper colour in the paper picker of the side, then OK.
        /// </summary>
        public void ChoosePaper(PnlColorBar side, string strLibrary, string strPaper)
        {
            Shower.Dialogs.Enqueue(form =>
            {
                Editor.ChooseColor(UI.Field<ColorLibraryUserControl>(form, "m_colorLibraryUserControl"), strLibrary, strPaper);
                UI.Click(UI.Field<Control>(form, "m_BtnOK"));
                return form.DialogResult;
            });
            UI.Click(UI.Field<Control>(side, "m_btnPaper"));
        }

        /// <summary>
        /// Puts the inks into the side's wells from the given one on in the ink changer, then OK.
        /// </summary>
        public void ChooseInks(PnlColorBar side, int iFirstWell, string strLibrary, params string[] inks)
        {
            Shower.Dialogs.Enqueue(form =>
            {
                FrmInkColorChanger changer = (FrmInkColorChanger)form;
                for (int i = 0; i < inks.Length; i++)
                {
                    UI.Click(changer.InkWellSelectionUserControl.Controls[iFirstWell + i]);
                    Editor.ChooseColor(changer.ColorLibraryUserControl, strLibrary, inks[i]);
                }
                UI.Click(UI.Field<Control>(changer, "m_btnOK"));
                return form.DialogResult;
            });
            UI.Click(UI.Field<Control>(side, "m_btnInks"));
        }

        public void Dispose()
        {
            if (!Form.IsDisposed)
            {
                Form.Dispose();
            }
            Directory.Delete(DataFolder, true);
        }
    }

    /// <summary>
    /// A fixture on the library screen: a new screen for each test, disposed after it.
    /// </summary>
    public abstract class LibraryScreenTest
    {
        protected LibraryScreen m_screen;

        [SetUp]
        public void SetUp()
        {
            m_screen = new LibraryScreen();
        }

        [TearDown]
        public void TearDown()
        {
            m_screen.Dispose();
        }
    }

    /// <summary>
    /// Drives the Project Template Editor as a user does.
    /// </summary>
    public static class Editor
    {
        public static void Done(FrmProjectEditor editor)
        {
            UI.Click(UI.Field<Control>(editor, "m_btnDone"));
        }

        public static void Cancel(FrmProjectEditor editor)
        {
            UI.Click(UI.Field<Control>(editor, "m_btnClose"));
        }

        /// <summary>
        /// The tabs of the colour bar pages, one for each side.
        /// </summary>
        public static TabControl Tabs(FrmProjectEditor editor)
        {
            return UI.Find<TabControl>(editor.ProjectEditorUserControl.ColorBarTabbedPanel);
        }

        /// <summary>
        /// The colour bar page of a side: 0 top, 1 bottom.
        /// </summary>
        public static PnlColorBar Side(FrmProjectEditor editor, int iSide)
        {
            return (PnlColorBar)Tabs(editor).TabPages[iSide].Controls[0];
        }

        /// <summary>
        /// Chooses a library, then one of its colours, in a colour library control.
        /// </summary>
        public static TargetColor ChooseColor(ColorLibraryUserControl library, string strLibrary, string strColor)
        {
            ListBox libraries = UI.Field<ListBox>(library, "m_lstLibraries");
            libraries.SelectedIndex = libraries.Items.IndexOf(strLibrary);
            ListBox colors = UI.Field<ListBox>(library, "m_lstColors");
            for (int i = 0; i < colors.Items.Count; i++)
            {
                if (((TargetColor)colors.Items[i]).ColorName == strColor)
                {
                    colors.SelectedIndex = i;
                    return (TargetColor)colors.SelectedItem;
                }
            }
            Assert.Fail("No colour " + strColor + " in " + strLibrary);
            return null;
        }
    }

    /// <summary>
    /// Finds controls in a tree and clicks them as a user would.
    /// </summary>
    public static class UI
    {
        public static T Find<T>(Control root, Predicate<T> match = null) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                T found = child as T;
                if (found != null && (match == null || match(found)))
                {
                    return found;
                }
                found = Find(child, match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Raises the control's Click as a mouse click on it does.
        /// </summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                           .Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// The texts of the items of a list: a ListBox, or a control that holds one.
        /// </summary>
        public static List<string> Items(Control list)
        {
            List<string> items = new List<string>();
            foreach (object item in (list as ListBox ?? Find<ListBox>(list)).Items)
            {
                items.Add(item.ToString());
            }
            return items;
        }

        /// <summary>
        /// Reads a private field of a first-commit class, for the controls it keeps to itself.
        /// </summary>
        public static T Field<T>(object owner, string strName)
        {
            Type type = owner.GetType();
            while (type.GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) == null)
            {
                type = type.BaseType;
            }
            return (T)type.GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }
    }
}
