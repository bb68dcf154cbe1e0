/*
 * Keeps every added library with its full colour list, and rebuilds both list boxes from that
 * store when a library is added or the process-colour filter changes. ShowLibraries lists the
 * libraries that have a colour passing the filter and keeps the selection, then ShowTargetColors
 * refills the colours of the selected library. A colour choice by the user raises
 * eTargetColorSelectedEventHandler; changes made during a refill do not.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore.Targets;
using XRite.UI.Scalable.Control;

namespace ColorLibrary.UI
{
    /// <summary>
    /// A list of colour libraries beside the list of colours of the chosen library, each colour
    /// with its swatch. Choosing a colour raises eTargetColorSelectedEventHandler.
    /// </summary>
    public class ColorLibraryUserControl : ScalablePanel
    {
        public delegate void TargetColorSelectedEventHandler(TargetColor tc);
        public event TargetColorSelectedEventHandler eTargetColorSelectedEventHandler;

        private const int CAPTION_HEIGHT = 24;
        private const int GAP = 6;

        private Label m_lblLibraries;
        private System.Windows.Forms.ListBox m_lstLibraries;
        private Label m_lblColors;
        private System.Windows.Forms.ListBox m_lstColors;
        private readonly ArrayList m_libraryNames = new ArrayList();
        /// <summary>
        /// Maps a library name to the list given to AddLibrary. A name added twice has its colours
        /// replaced but appears twice in m_libraryNames, and so twice in the list.
        /// </summary>
        private readonly Hashtable m_targetColorsByLibrary = new Hashtable();
        private bool m_bProcessColorsVisible = true;
        /// <summary>
        /// True while ShowTargetColors rebuilds the colour list, so OnColorSelected ignores the
        /// selection changes the rebuild causes.
        /// </summary>
        private bool m_bFillingColors;

        public ColorLibraryUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The caption of the colour list.
        /// </summary>
        public void SetColorBoxText(string strText)
        {
            m_lblColors.Text = strText;
        }

        /// <summary>
        /// False leaves the process colours out of the colour lists, and the libraries that hold
        /// only process colours out of the library list.
        /// </summary>
        public bool ProcessColorsVisible
        {
            set
            {
                m_bProcessColorsVisible = value;
                ShowLibraries();
            }
        }

        /// <summary>
        /// Adds a library with its colours (TargetColor). The first library shown is selected.
        /// </summary>
        public void AddLibrary(string strLibraryName, ArrayList targetColors)
        {
            m_libraryNames.Add(strLibraryName);
            m_targetColorsByLibrary[strLibraryName] = targetColors;
            ShowLibraries();
        }

        private bool IsShown(TargetColor tc)
        {
            // A process colour is shown only while ProcessColorsVisible is true, and every other
            // colour is always shown.
            return m_bProcessColorsVisible || !tc.IsProcessColor;
        }

        /// <summary>
        /// Lists the libraries with a colour to show, keeping the selected one selected when it stays.
        /// </summary>
        private void ShowLibraries()
        {
            object selected = m_lstLibraries.SelectedItem;
            m_lstLibraries.BeginUpdate();
            m_lstLibraries.Items.Clear();
            foreach (string strLibraryName in m_libraryNames)
            {
                foreach (TargetColor tc in (ArrayList)m_targetColorsByLibrary[strLibraryName])
                {
                    if (IsShown(tc))
                    {
                        m_lstLibraries.Items.Add(strLibraryName);
                        // One shown colour is enough to list the library, and the break keeps it
                        // from being listed once per colour.
                        break;
                    }
                }
            }
            m_lstLibraries.EndUpdate();

            // The earlier selection is found again by name. If it was filtered out or nothing was
            // selected, the first library is taken, and with an empty list the index stays -1.
            int index = (selected != null) ? m_lstLibraries.Items.IndexOf(selected) : -1;
            if (index < 0 && m_lstLibraries.Items.Count > 0)
            {
                index = 0;
            }
            // Setting SelectedIndex can raise OnLibrarySelected, which refills the colours. The
            // explicit call below covers an unchanged index, such as an empty list staying at -1.
            m_lstLibraries.SelectedIndex = index;
            ShowTargetColors();
        }

        private void ShowTargetColors()
        {
            ArrayList targetColors = (m_lstLibraries.SelectedItem != null) ? (ArrayList)m_targetColorsByLibrary[m_lstLibraries.SelectedItem] : new ArrayList();
            m_bFillingColors = true;
            try
            {
                m_lstColors.BeginUpdate();
                m_lstColors.Items.Clear();
                foreach (TargetColor tc in targetColors)
                {
                    if (IsShown(tc))
                    {
                        m_lstColors.Items.Add(tc);
                    }
                }
                m_lstColors.EndUpdate();
            }
            finally
            {
                // The flag is reset even if filling throws; otherwise every later colour choice
                // would be ignored.
                m_bFillingColors = false;
            }
        }

        private void OnLibrarySelected(object sender, EventArgs e)
        {
            ShowTargetColors();
        }

        private void OnColorSelected(object sender, EventArgs e)
        {
            TargetColorSelectedEventHandler handler = eTargetColorSelectedEventHandler;
            // A cleared selection (-1), as after ClearColorSelection, raises nothing.
            if (!m_bFillingColors && m_lstColors.SelectedIndex >= 0 && handler != null)
            {
                handler((TargetColor)m_lstColors.SelectedItem);
            }
        }

        /// <summary>
        /// Leaves no colour selected, so that choosing the same colour again is a new choice.
        /// </summary>
        public void ClearColorSelection()
        {
            m_lstColors.SelectedIndex = -1;
        }

        private void OnDrawColor(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < m_lstColors.Items.Count)
            {
                TargetColor tc = (TargetColor)m_lstColors.Items[e.Index];
                // The swatch is inset 4 pixels and is twice as wide as it is tall. With the
                // 32-pixel ItemHeight it is 48 by 24, and the name starts 8 pixels to the right of
                // it.
                Rectangle swatch = new Rectangle(e.Bounds.Left + 4, e.Bounds.Top + 4, 2 * (e.Bounds.Height - 8), e.Bounds.Height - 8);
                using (Brush brush = new SolidBrush(tc.GetColor()))
                {
                    e.Graphics.FillRectangle(brush, swatch);
                }
                e.Graphics.DrawRectangle(Pens.Black, swatch);
                Rectangle text = new Rectangle(swatch.Right + 8, e.Bounds.Top, e.Bounds.Right - swatch.Right - 8, e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, tc.ColorName, m_lstColors.Font, text, e.ForeColor,
                                      TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Layout can be asked for before InitializeComponent has created the lists, and then
            // there is nothing to place.
            if (m_lstColors == null)
            {
                return;
            }
            // The library list takes two fifths of the width left after three gaps, and the colour
            // list takes the rest. At the default width of 520, (520 - 18) * 2 / 5 = 200, and the
            // colours get 520 - 212 - 6 = 302.
            int iLibrariesWidth = (ClientSize.Width - 3 * GAP) * 2 / 5;
            int iColorsLeft = 2 * GAP + iLibrariesWidth;
            int iColorsWidth = ClientSize.Width - iColorsLeft - GAP;
            int iListTop = GAP + CAPTION_HEIGHT;
            // The lists keep at least 20 pixels of height even when the control is very short.
            int iListHeight = Math.Max(20, ClientSize.Height - iListTop - GAP);

            m_lblLibraries.SetBounds(GAP, GAP, iLibrariesWidth, CAPTION_HEIGHT);
            m_lstLibraries.SetBounds(GAP, iListTop, iLibrariesWidth, iListHeight);
            m_lblColors.SetBounds(iColorsLeft, GAP, iColorsWidth, CAPTION_HEIGHT);
            m_lstColors.SetBounds(iColorsLeft, iListTop, iColorsWidth, iListHeight);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Font captionFont = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold);
            Font listFont = new Font(FontFamily.GenericSansSerif, 11f);

            m_lblLibraries = new Label();
            m_lblLibraries.Name = "m_lblLibraries";
            m_lblLibraries.Text = "Libraries";
            m_lblLibraries.Font = captionFont;
            m_lblLibraries.TextAlign = ContentAlignment.BottomLeft;

            m_lstLibraries = new System.Windows.Forms.ListBox();
            m_lstLibraries.Name = "m_lstLibraries";
            m_lstLibraries.IntegralHeight = false;
            m_lstLibraries.Font = listFont;
            m_lstLibraries.ItemHeight = 28;
            m_lstLibraries.DrawMode = DrawMode.OwnerDrawFixed;
            m_lstLibraries.DrawItem += new DrawItemEventHandler(OnDrawLibrary);
            m_lstLibraries.SelectedIndexChanged += new EventHandler(OnLibrarySelected);

            m_lblColors = new Label();
            m_lblColors.Name = "m_lblColors";
            m_lblColors.Text = "Colors";
            m_lblColors.Font = captionFont;
            m_lblColors.TextAlign = ContentAlignment.BottomLeft;

            m_lstColors = new System.Windows.Forms.ListBox();
            m_lstColors.Name = "m_lstColors";
            m_lstColors.IntegralHeight = false;
            m_lstColors.Font = listFont;
            m_lstColors.DrawMode = DrawMode.OwnerDrawFixed;
            m_lstColors.ItemHeight = 32;
            m_lstColors.DrawItem += new DrawItemEventHandler(OnDrawColor);
            m_lstColors.SelectedIndexChanged += new EventHandler(OnColorSelected);

            Controls.Add(m_lblLibraries);
            Controls.Add(m_lstLibraries);
            Controls.Add(m_lblColors);
            Controls.Add(m_lstColors);
            Name = "ColorLibraryUserControl";
            Size = new Size(520, 400);
            ResumeLayout(false);
        }

        private void OnDrawLibrary(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < m_lstLibraries.Items.Count)
            {
                TextRenderer.DrawText(e.Graphics, Convert.ToString(m_lstLibraries.Items[e.Index]), m_lstLibraries.Font, e.Bounds, e.ForeColor,
                                      TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
        }
    }
}
