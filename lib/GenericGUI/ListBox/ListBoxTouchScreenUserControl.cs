/*
 * Shows the items of an ArrayList as tall, owner-drawn rows and reports the row the user picks
 * through a single index event. Setting DataSource refills the inner WinForms ListBox under a
 * flag, so selection changes that the refill causes never reach subscribers. Painting goes through
 * OnDrawItem, which writes each item's text into its row. The list field is protected so that
 * subclasses can scroll it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GenericGUI.ListBox
{
    /// <summary>
    /// A list with tall rows for touch screens. It shows the items of DataSource (their ToString())
    /// and raises eSelectedEventHandler when the user selects a row.
    /// </summary>
    public class ListBoxTouchScreenUserControl : UserControl
    {
        public delegate void SelectedEventHandler(int index);
        public event SelectedEventHandler eSelectedEventHandler;

        protected System.Windows.Forms.ListBox m_listBox;
        private ArrayList m_dataSource;
        /// <summary>
        /// True only while DataSource refills the list; OnSelectedIndexChanged ignores every change
        /// while it is set.
        /// </summary>
        private bool m_bFilling;

        public ListBoxTouchScreenUserControl()
        {
            m_listBox = new System.Windows.Forms.ListBox();
            m_listBox.Dock = DockStyle.Fill;
            // Without integral height the list fills its docked area exactly, and a partly visible
            // last row is shown.
            m_listBox.IntegralHeight = false;
            // With fixed owner drawing, the 32-pixel ItemHeight applies to every row, and each row
            // is painted by OnDrawItem.
            m_listBox.DrawMode = DrawMode.OwnerDrawFixed;
            m_listBox.ItemHeight = 32;
            m_listBox.BorderStyle = BorderStyle.FixedSingle;
            m_listBox.DrawItem += new DrawItemEventHandler(OnDrawItem);
            m_listBox.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
            Controls.Add(m_listBox);
            Size = new Size(250, 300);
        }

        /// <summary>
        /// Setting it (even to the list already shown) redraws the rows from the list and clears the selection.
        /// </summary>
        public ArrayList DataSource
        {
            get
            {
                return m_dataSource;
            }
            set
            {
                m_dataSource = value;
                // Set before Clear and the reset to -1 because both can raise
                // SelectedIndexChanged. The finally block clears the flag even if filling throws.
                m_bFilling = true;
                try
                {
                    m_listBox.BeginUpdate();
                    m_listBox.Items.Clear();
                    if (value != null)
                    {
                        foreach (object item in value)
                        {
                            m_listBox.Items.Add(item);
                        }
                    }
                    m_listBox.SelectedIndex = -1;
                    m_listBox.EndUpdate();
                }
                finally
                {
                    m_bFilling = false;
                }
            }
        }

        /// <summary>
        /// The selected row, -1 when none.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return m_listBox.SelectedIndex;
            }
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection set back to -1 is never reported, so subscribers only ever receive valid
            // row indexes.
            if (m_bFilling || m_listBox.SelectedIndex < 0)
            {
                return;
            }
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot cause a null call.
            SelectedEventHandler handler = eSelectedEventHandler;
            if (handler != null)
            {
                handler(m_listBox.SelectedIndex);
            }
        }

        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // The index is checked because DrawItem can arrive with -1, for example when the list
            // is empty. The background and focus rectangle are still drawn.
            if (e.Index >= 0 && e.Index < m_listBox.Items.Count)
            {
                // Convert.ToString returns the item's ToString(), or an empty string for null.
                // Text that is too long ends in an ellipsis.
                string strText = Convert.ToString(m_listBox.Items[e.Index]);
                TextRenderer.DrawText(e.Graphics, strText, m_listBox.Font, e.Bounds, e.ForeColor,
                                      TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
        }
    }
}
