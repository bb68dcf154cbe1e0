// Small working replacement of the maker's shared library XRite.UI.Scalable.Control.CtrlScalableListBox.
using System;
using System.Drawing;
using System.Windows.Forms;
using XRite.UI.Enums;

namespace XRite.UI.Scalable.Control
{
    /// <summary>
    /// A titled list: a title label above a ListBox, a find box at FindComponentsLocation and page up/down
    /// buttons at PageComponentsLocation. A selection made by the user raises ListBoxItemSelected; items
    /// added or cleared from code do not.
    /// </summary>
    public class CtrlScalableListBox : ScalablePanel
    {
        public delegate void ListBoxItemSelectedDelegate(object sender, EventArgs e);

        public event ListBoxItemSelectedDelegate ListBoxItemSelected;

        private const int TitleHeight = 24;

        private class Item
        {
            public string Text;
            public EListBoxItemType Type;

            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// A ListBox that notes the selection a mouse press found, before the press changes it.
        /// </summary>
        private class ClickListBox : ListBox
        {
            public int IndexBeforeMouseDown = -1;

            protected override void OnMouseDown(MouseEventArgs e)
            {
                IndexBeforeMouseDown = SelectedIndex;
                base.OnMouseDown(e);
            }
        }

        private readonly Label m_lblTitle = new Label();
        private readonly ClickListBox m_listBox = new ClickListBox();
        private readonly TextBox m_tbFind = new TextBox();
        private readonly Button m_btnPageUp = new Button();
        private readonly Button m_btnPageDown = new Button();
        private Point m_findComponentsLocation;
        private Point m_pageComponentsLocation;
        private int m_visibleItems = 3;
        private bool m_bAreListBoxItemsDeselctable;
        private bool m_bChangingFromCode;
        private int m_reportedIndex = -1;

        public CtrlScalableListBox()
        {
            m_lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            m_lblTitle.BackColor = Color.Transparent;

            m_listBox.DrawMode = DrawMode.OwnerDrawFixed;
            m_listBox.IntegralHeight = false;
            m_listBox.DrawItem += OnDrawItem;
            m_listBox.SelectedIndexChanged += OnSelectedIndexChanged;
            m_listBox.MouseClick += OnListMouseClick;

            m_tbFind.TextChanged += OnFindTextChanged;
            m_btnPageUp.Text = "\u25B2";
            m_btnPageUp.Click += delegate { Page(-1); };
            m_btnPageDown.Text = "\u25BC";
            m_btnPageDown.Click += delegate { Page(1); };

            Controls.Add(m_lblTitle);
            Controls.Add(m_listBox);
            Controls.Add(m_tbFind);
            Controls.Add(m_btnPageUp);
            Controls.Add(m_btnPageDown);
            Size = new Size(400, 130);
        }

        public string ListBoxTitle
        {
            get { return m_lblTitle.Text; }
            set { m_lblTitle.Text = value; }
        }

        /// <summary>Top-left corner of the find box; the list ends left of it.</summary>
        public Point FindComponentsLocation
        {
            get { return m_findComponentsLocation; }
            set { m_findComponentsLocation = value; LayoutParts(); }
        }

        /// <summary>Top-left corner of the page down button; the page up button sits above it.</summary>
        public Point PageComponentsLocation
        {
            get { return m_pageComponentsLocation; }
            set { m_pageComponentsLocation = value; LayoutParts(); }
        }

        /// <summary>How many items the list shows at once (and pages by).</summary>
        public int VisibleItems
        {
            get { return m_visibleItems; }
            set { m_visibleItems = Math.Max(1, value); LayoutParts(); }
        }

        /// <summary>When true, clicking the selected item deselects it.</summary>
        public bool AreListBoxItemsDeselctable
        {
            get { return m_bAreListBoxItemsDeselctable; }
            set { m_bAreListBoxItemsDeselctable = value; }
        }

        public void AddItem(string text, EListBoxItemType type)
        {
            m_listBox.Items.Add(new Item { Text = text, Type = type });
        }

        public void ClearItems()
        {
            m_bChangingFromCode = true;
            try
            {
                m_listBox.Items.Clear();
                m_reportedIndex = -1;
            }
            finally
            {
                m_bChangingFromCode = false;
            }
        }

        public int GetSelectedIndex()
        {
            return m_listBox.SelectedIndex;
        }

        /// <summary>
        /// Selects and shows the first item whose text equals <paramref name="text"/> (ignoring case when
        /// <paramref name="caseInsensitive"/> is true) and raises ListBoxItemSelected as a user's choice
        /// would. Throws ArgumentException when no item matches.
        /// </summary>
        public void SearchAndDisplayBasedOn(string text, string s2, bool b1, bool b2, bool caseInsensitive)
        {
            StringComparison comparison = caseInsensitive ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            for (int i = 0; i < m_listBox.Items.Count; i++)
            {
                if (string.Equals(((Item)m_listBox.Items[i]).Text, text, comparison))
                {
                    SelectFromCode(i);
                    m_listBox.TopIndex = i;
                    ReportSelection();
                    return;
                }
            }
            throw new ArgumentException("No list item is named " + text);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutParts();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            LayoutParts();
        }

        private void LayoutParts()
        {
            int rightColumn = m_findComponentsLocation.X > 0 ? m_findComponentsLocation.X : Math.Max(0, Width - 48);
            if (m_pageComponentsLocation.X > 0)
            {
                rightColumn = Math.Min(rightColumn, m_pageComponentsLocation.X);
            }
            int columnWidth = Math.Max(0, Width - rightColumn);
            int pageDownTop = m_pageComponentsLocation.Y > 0 ? m_pageComponentsLocation.Y : Height / 2 + TitleHeight / 2;
            int pageUpTop = m_findComponentsLocation.Y + TitleHeight;

            m_lblTitle.SetBounds(0, 0, rightColumn, TitleHeight);
            m_listBox.SetBounds(0, TitleHeight, rightColumn, Math.Max(0, Height - TitleHeight));
            m_listBox.ItemHeight = Math.Max(Font.Height + 4, Math.Min(255, Math.Max(1, m_listBox.ClientSize.Height / m_visibleItems)));
            m_tbFind.SetBounds(rightColumn, m_findComponentsLocation.Y, columnWidth, TitleHeight);
            m_btnPageUp.SetBounds(rightColumn, pageUpTop, columnWidth, Math.Max(0, pageDownTop - pageUpTop));
            m_btnPageDown.SetBounds(rightColumn, pageDownTop, columnWidth, Math.Max(0, Height - pageDownTop));
        }

        private void Page(int direction)
        {
            int top = m_listBox.TopIndex + direction * m_visibleItems;
            m_listBox.TopIndex = Math.Max(0, Math.Min(top, m_listBox.Items.Count - 1));
        }

        private void OnFindTextChanged(object sender, EventArgs e)
        {
            // Finding only scrolls the first item starting with the typed text into view.
            string text = m_tbFind.Text;
            if (text.Length == 0)
            {
                return;
            }
            for (int i = 0; i < m_listBox.Items.Count; i++)
            {
                if (((Item)m_listBox.Items[i]).Text.StartsWith(text, StringComparison.OrdinalIgnoreCase))
                {
                    m_listBox.TopIndex = i;
                    return;
                }
            }
        }

        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= m_listBox.Items.Count)
            {
                return;
            }
            Item item = (Item)m_listBox.Items[e.Index];
            Rectangle textBounds = e.Bounds;
            if (item.Type == EListBoxItemType.ColorBar)
            {
                // A colour bar item carries a small strip of process colour patches before its name.
                Color[] patches = { Color.Cyan, Color.Magenta, Color.Yellow, Color.Black };
                int patchSize = Math.Max(4, e.Bounds.Height / 2);
                int y = e.Bounds.Y + (e.Bounds.Height - patchSize) / 2;
                for (int i = 0; i < patches.Length; i++)
                {
                    using (Brush brush = new SolidBrush(patches[i]))
                    {
                        e.Graphics.FillRectangle(brush, e.Bounds.X + 4 + i * patchSize, y, patchSize, patchSize);
                    }
                }
                int stripWidth = 8 + patches.Length * patchSize;
                textBounds = new Rectangle(e.Bounds.X + stripWidth, e.Bounds.Y, e.Bounds.Width - stripWidth, e.Bounds.Height);
            }
            TextRenderer.DrawText(e.Graphics, item.Text, m_listBox.Font, textBounds, e.ForeColor,
                                  TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.DrawFocusRectangle();
        }

        private void OnListMouseClick(object sender, MouseEventArgs e)
        {
            int clicked = m_listBox.IndexFromPoint(e.Location);
            if (m_bAreListBoxItemsDeselctable && clicked >= 0 && clicked == m_listBox.IndexBeforeMouseDown &&
                clicked == m_listBox.SelectedIndex)
            {
                SelectFromCode(-1);
                ReportSelection();
            }
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Mono raises this again when the selected item is clicked; only a change is reported.
            if (!m_bChangingFromCode && m_listBox.SelectedIndex != m_reportedIndex)
            {
                ReportSelection();
            }
        }

        private void SelectFromCode(int index)
        {
            m_bChangingFromCode = true;
            try
            {
                m_listBox.SelectedIndex = index;
            }
            finally
            {
                m_bChangingFromCode = false;
            }
        }

        private void ReportSelection()
        {
            m_reportedIndex = m_listBox.SelectedIndex;
            ListBoxItemSelectedDelegate handler = ListBoxItemSelected;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
