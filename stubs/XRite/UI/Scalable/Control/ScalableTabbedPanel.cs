// Small working replacement of the maker's shared library XRite.UI.Scalable.Control.ScalableTabbedPanel.
using System.Drawing;
using System.Windows.Forms;

namespace XRite.UI.Scalable.Control
{
    /// <summary>
    /// A panel of tabs, each holding one control, built on a TabControl that fills the panel.
    /// </summary>
    public class ScalableTabbedPanel : ScalablePanel
    {
        private readonly TabControl m_tabControl = new TabControl();
        private Color m_panelBackColor = Color.Empty;

        public ScalableTabbedPanel()
        {
            m_tabControl.Dock = DockStyle.Fill;
            Controls.Add(m_tabControl);
        }

        /// <summary>Back colour of the tab pages; transparent or empty takes the panel's BackColor.</summary>
        public Color PanelBackColor
        {
            get { return m_panelBackColor; }
            set
            {
                m_panelBackColor = value;
                foreach (TabPage tabPage in m_tabControl.TabPages)
                {
                    tabPage.BackColor = GetPageBackColor();
                }
            }
        }

        public void RemoveAllTabs()
        {
            // The pages are only taken off the panel; the controls they hold stay alive for reuse.
            foreach (TabPage tabPage in m_tabControl.TabPages)
            {
                tabPage.Controls.Clear();
            }
            m_tabControl.TabPages.Clear();
        }

        public void AddTabPage(System.Windows.Forms.Control page, string title)
        {
            TabPage tabPage = new TabPage(title);
            tabPage.BackColor = GetPageBackColor();
            tabPage.AutoScroll = true;
            page.Location = new Point(0, 0);
            tabPage.Controls.Add(page);
            m_tabControl.TabPages.Add(tabPage);
        }

        private Color GetPageBackColor()
        {
            return (m_panelBackColor.IsEmpty || m_panelBackColor.A < 255) ? BackColor : m_panelBackColor;
        }
    }
}
