using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.Profiling;
using ATSIICore.Util;
using GenericGUI;
using JobData;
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
