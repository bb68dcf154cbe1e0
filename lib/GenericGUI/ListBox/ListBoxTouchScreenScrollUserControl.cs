/*
 * Puts a column of two tall buttons to the right of the base touch list and uses them to page the
 * list. The buttons sit in a right-docked panel, and the inherited list docks into the space that
 * is left. Each click moves the list's TopIndex by the number of rows that fit. Paging down stops
 * at the last full page, and paging up stops at the first row.
 */
using System;
using System.Windows.Forms;

namespace GenericGUI.ListBox
{
    /// <summary>
    /// The touch screen list with two large buttons beside it that scroll it a page up or down.
    /// </summary>
    public class ListBoxTouchScreenScrollUserControl : ListBoxTouchScreenUserControl
    {
        /// <summary>
        /// Width of the button column, which is also the width of the panel that holds both
        /// buttons.
        /// </summary>
        private const int BUTTON_WIDTH = 44;

        private readonly Button m_btnPageUp;
        private readonly Button m_btnPageDown;
        private readonly Panel m_pnlButtons;

        public ListBoxTouchScreenScrollUserControl()
        {
            // Docked to the top of the panel; the page-down button is docked to the bottom, so any
            // panel height between them stays empty.
            m_btnPageUp = new Button();
            m_btnPageUp.Text = "\u25B2";
            m_btnPageUp.Dock = DockStyle.Top;
            m_btnPageUp.Height = 60;
            m_btnPageUp.Click += new EventHandler(OnPageUp);

            m_btnPageDown = new Button();
            m_btnPageDown.Text = "\u25BC";
            m_btnPageDown.Dock = DockStyle.Bottom;
            m_btnPageDown.Height = 60;
            m_btnPageDown.Click += new EventHandler(OnPageDown);

            m_pnlButtons = new Panel();
            m_pnlButtons.Dock = DockStyle.Right;
            m_pnlButtons.Width = BUTTON_WIDTH;
            m_pnlButtons.Controls.Add(m_btnPageUp);
            m_pnlButtons.Controls.Add(m_btnPageDown);

            Controls.Add(m_pnlButtons);
            // The list fills what the button column leaves.
            m_listBox.BringToFront();
        }

        /// <summary>
        /// Rows that fit in the view, using integer division. For example, a 300-pixel client with
        /// 32-pixel rows gives 9. It is never less than 1, so paging still moves the list when the
        /// view is shorter than one row.
        /// </summary>
        private int RowsPerPage
        {
            get
            {
                return Math.Max(1, m_listBox.ClientSize.Height / m_listBox.ItemHeight);
            }
        }

        private void OnPageUp(object sender, EventArgs e)
        {
            // Clamped at the first row. For example, TopIndex 5 with 9 rows per page gives 0.
            m_listBox.TopIndex = Math.Max(0, m_listBox.TopIndex - RowsPerPage);
        }

        private void OnPageDown(object sender, EventArgs e)
        {
            // Highest TopIndex that still fills the view. With 20 items and 9 rows it is 11, so a
            // page down from 9 goes to 11 instead of 18. With fewer items than one page it is 0.
            int iLastTop = Math.Max(0, m_listBox.Items.Count - RowsPerPage);
            m_listBox.TopIndex = Math.Min(iLastTop, m_listBox.TopIndex + RowsPerPage);
        }
    }
}
