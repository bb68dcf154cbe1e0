/*
 * A dialog with three side-by-side list boxes, for profiling targets, environments and options,
 * plus an OK button. A caller fills the lists through the Set methods, each of which preselects
 * the item whose text matches the given choice. The caller then shows the dialog and reads the
 * Selected properties. OK closes with DialogResult.OK only when a target is selected; otherwise it
 * shows a message through the Shower, so SetShower must be called before the user can press OK
 * with no target. An environment or options list left unselected reads as null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore.Profiling;
using GenericGUI;
using XRite.UI.Scalable.Form;

namespace ProfileLibraryMPL
{
    /// <summary>
    /// The profiling dialog: three lists to choose the profiling target, environment and options,
    /// OK, and the dialog's Cancel. OK needs a target.
    /// </summary>
    public class ProfilingViewer : DlgTemplate
    {
        private Shower m_shower;
        private Label m_lblTargets;
        private System.Windows.Forms.ListBox m_lstTargets;
        private Label m_lblEnvironments;
        private System.Windows.Forms.ListBox m_lstEnvironments;
        private Label m_lblOptions;
        private System.Windows.Forms.ListBox m_lstOptions;
        private Button m_btnOK;

        public ProfilingViewer()
        {
            InitializeComponent();
            CloseMode = false;
            CancelMode = true;
            ShowHelpButton = false;
        }

        public void SetShower(Shower shower)
        {
            m_shower = shower;
        }

        public void SetTargets(ProfilingTargetItem[] items, ProfilingTargetItem selected)
        {
            Fill(m_lstTargets, items, selected);
        }

        public void SetEnvironments(ProfilingEnvironmentItem[] items, ProfilingEnvironmentItem selected)
        {
            Fill(m_lstEnvironments, items, selected);
        }

        public void SetOptions(ProfilingOptionsItem[] items, ProfilingOptionsItem selected)
        {
            Fill(m_lstOptions, items, selected);
        }

        public ProfilingTargetItem SelectedTarget
        {
            get
            {
                // The cast holds because Fill only adds items of the array type passed to the
                // matching Set method. With nothing selected, SelectedItem is null and so is the
                // result.
                return (ProfilingTargetItem)m_lstTargets.SelectedItem;
            }
        }

        public ProfilingEnvironmentItem SelectedEnvironment
        {
            get
            {
                return (ProfilingEnvironmentItem)m_lstEnvironments.SelectedItem;
            }
        }

        public ProfilingOptionsItem SelectedOptions
        {
            get
            {
                return (ProfilingOptionsItem)m_lstOptions.SelectedItem;
            }
        }

        /// <summary>
        /// Shows the items and selects the one named like selected (none when it is null).
        /// </summary>
        private static void Fill(System.Windows.Forms.ListBox listBox, object[] items, object selected)
        {
            // Clearing first lets a Set method be called again to refill its list. Matching
            // compares ToString() on both sides, so the preselected item need not be the same
            // object as one in items. If several items match, the last one stays selected. A null
            // items array throws.
            listBox.Items.Clear();
            foreach (object item in items)
            {
                int index = listBox.Items.Add(item);
                if (selected != null && item.ToString() == selected.ToString())
                {
                    listBox.SelectedIndex = index;
                }
            }
        }

        private void OnOK(object sender, EventArgs e)
        {
            // Only the target is required; returning here keeps the dialog open so the user can
            // still choose one.
            if (SelectedTarget == null)
            {
                m_shower.PopupMessageBox("Please choose a profiling target.");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private System.Windows.Forms.ListBox CreateList(string strName, int iLeft, out Label caption, string strCaption)
        {
            caption = new Label();
            // The prefixes give names such as m_lblTargets and m_lstTargets, which match the
            // fields they are stored in.
            caption.Name = "m_lbl" + strName;
            caption.Text = strCaption;
            caption.Font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold);
            // Captions sit at y 52 with their lists at y 78 below them, and both are 240 wide.
            // InitializeComponent places the three columns at x 16, 272 and 528, which are 256
            // apart and leave a 16-pixel gap between columns.
            caption.SetBounds(iLeft, 52, 240, 24);
            Controls.Add(caption);

            System.Windows.Forms.ListBox listBox = new System.Windows.Forms.ListBox();
            listBox.Name = "m_lst" + strName;
            // With IntegralHeight off, the list stays exactly 300 high instead of shrinking to a
            // whole number of rows.
            listBox.IntegralHeight = false;
            listBox.Font = new Font(FontFamily.GenericSansSerif, 11f);
            listBox.SetBounds(iLeft, 78, 240, 300);
            Controls.Add(listBox);
            return listBox;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            SizeOfDialog = new Size(790, 460);
            TitleText = "PROFILING";

            m_lstTargets = CreateList("Targets", 16, out m_lblTargets, "Profiling Target");
            m_lstEnvironments = CreateList("Environments", 272, out m_lblEnvironments, "Environment");
            m_lstOptions = CreateList("Options", 528, out m_lblOptions, "Options");

            m_btnOK = new Button();
            m_btnOK.Name = "m_btnOK";
            m_btnOK.Text = "OK";
            m_btnOK.SetBounds(648, 394, 120, 48);
            m_btnOK.Click += new EventHandler(OnOK);
            Controls.Add(m_btnOK);

            Name = "ProfilingViewer";
            ResumeLayout(false);
        }
    }
}
