/*
 * Shows a row of ink-well panels that grows as SetInkWell is called with higher indices, and lets
 * a click select one. Every setter and SetInkWell goes through UpdateWells, which redoes
 * visibility, labels and selection colours for all wells and then asks for the layout that sizes
 * the shown wells. The selected index is not checked here, so an index matching no well highlights
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using XRite.UI.Scalable.Control;

namespace ColorBarEditor
{
    /// <summary>
    /// A row of ink wells, each with its ink unit label, the swatch of its ink and the ink name.
    /// A click on a well selects it and raises eInkWellSelectedEventHandler.
    /// </summary>
    public class InkWellSelectionUserControl : ScalablePanel
    {
        public delegate void InkWellSelectedEventHandler(int index);
        public event InkWellSelectedEventHandler eInkWellSelectedEventHandler;

        private const int GAP = 6;
        private const int MAX_WELL_WIDTH = 110;
        private static readonly Color SELECTED_COLOR = Color.FromArgb(70, 110, 170);

        private readonly List<InkWellPanel> m_wells = new List<InkWellPanel>();
        /// <summary>
        /// A negative value means no limit, so every created well is shown.
        /// </summary>
        private int m_iVisibleInkWells = -1;
        private string[] m_arrStrLabels = new string[0];
        private int m_iSelectedInkWell = -1;

        public InkWellSelectionUserControl()
        {
            Name = "InkWellSelectionUserControl";
            Size = new Size(740, 130);
        }

        /// <summary>
        /// How many wells are shown, from the first; all wells given to SetInkWell until it is set.
        /// </summary>
        public int VisibleInkWells
        {
            set
            {
                m_iVisibleInkWells = value;
                UpdateWells();
            }
        }

        /// <summary>
        /// The ink unit label of each well, in order; a well without one shows its number.
        /// </summary>
        public string[] Labels
        {
            set
            {
                m_arrStrLabels = value ?? new string[0];
                UpdateWells();
            }
        }

        public int SelectedInkWell
        {
            get
            {
                return m_iSelectedInkWell;
            }
            set
            {
                m_iSelectedInkWell = value;
                UpdateWells();
            }
        }

        /// <summary>
        /// Shows a well's ink name (null for an empty well) and swatch (Color.Empty when the ink's
        /// colour is unknown).
        /// </summary>
        public void SetInkWell(int index, string strInkName, Color swatchColor)
        {
            // Wells are created up to the index, so index 5 on an empty row creates wells 0 to 5,
            // and the earlier ones show no ink until their own call.
            while (m_wells.Count <= index)
            {
                InkWellPanel well = new InkWellPanel(m_wells.Count);
                well.Click += new EventHandler(OnWellClicked);
                // Clicks on a child control do not raise the panel's Click, so each child gets the
                // handler too, and OnWellClicked maps it back to its well.
                foreach (Control child in well.Controls)
                {
                    child.Click += new EventHandler(OnWellClicked);
                }
                m_wells.Add(well);
                Controls.Add(well);
            }
            m_wells[index].SetInk(strInkName, swatchColor);
            UpdateWells();
        }

        private void OnWellClicked(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            // The sender is a well or one of its direct children, so one step to the parent is
            // enough.
            InkWellPanel well = (control as InkWellPanel) ?? (InkWellPanel)control.Parent;
            // The selection is shown before the event is raised, so a handler that sets
            // SelectedInkWell to another value, as the presenter does for an unused well, has the
            // last word.
            SelectedInkWell = well.Index;

            InkWellSelectedEventHandler handler = eInkWellSelectedEventHandler;
            if (handler != null)
            {
                handler(well.Index);
            }
        }

        private int ShownWells
        {
            get
            {
                // With 8 wells, a limit of 5 shows 5 and a limit of 12 shows 8.
                return (m_iVisibleInkWells < 0) ? m_wells.Count : Math.Min(m_iVisibleInkWells, m_wells.Count);
            }
        }

        private void UpdateWells()
        {
            for (int i = 0; i < m_wells.Count; i++)
            {
                InkWellPanel well = m_wells[i];
                well.Visible = i < ShownWells;
                // A missing or null label falls back to the 1-based number, so well 0 reads "1".
                well.SetLabel((i < m_arrStrLabels.Length && m_arrStrLabels[i] != null) ? m_arrStrLabels[i] : (i + 1).ToString());
                well.BackColor = (i == m_iSelectedInkWell) ? SELECTED_COLOR : SystemColors.Control;
                well.ForeColor = (i == m_iSelectedInkWell) ? Color.White : Color.Black;
            }
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int iShown = ShownWells;
            // With no shown wells there is nothing to size, and the division below would be by
            // zero.
            if (iShown == 0)
            {
                return;
            }
            // Each shown well gets an equal share of the width between gaps, capped at
            // MAX_WELL_WIDTH. With a 740-wide client, 8 wells get (740 - 6) / 8 - 6 = 85, and 4
            // wells would get 177, which is capped to 110. Hidden wells keep their old bounds.
            int iWidth = Math.Min(MAX_WELL_WIDTH, (ClientSize.Width - GAP) / iShown - GAP);
            for (int i = 0; i < iShown; i++)
            {
                m_wells[i].SetBounds(GAP + i * (iWidth + GAP), GAP, iWidth, ClientSize.Height - 2 * GAP);
            }
        }

        /// <summary>
        /// One well: label on top, swatch in the middle, ink name below.
        /// </summary>
        private class InkWellPanel : Panel
        {
            private readonly Label m_lblUnit;
            private readonly Panel m_pnlSwatch;
            private readonly Label m_lblInk;

            public readonly int Index;

            public InkWellPanel(int index)
            {
                Index = index;
                BorderStyle = BorderStyle.FixedSingle;
                Padding = new Padding(4);

                m_lblUnit = new Label();
                m_lblUnit.Dock = DockStyle.Top;
                m_lblUnit.Height = 22;
                m_lblUnit.TextAlign = ContentAlignment.MiddleCenter;
                m_lblUnit.Font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold);

                m_lblInk = new Label();
                m_lblInk.Dock = DockStyle.Bottom;
                m_lblInk.Height = 34;
                m_lblInk.TextAlign = ContentAlignment.MiddleCenter;
                m_lblInk.AutoEllipsis = true;

                m_pnlSwatch = new Panel();
                m_pnlSwatch.Dock = DockStyle.Fill;
                m_pnlSwatch.BorderStyle = BorderStyle.FixedSingle;

                // The filling swatch is added first because docking is applied from the last added
                // control. The top and bottom labels then take their heights, and the swatch fills
                // what remains.
                Controls.Add(m_pnlSwatch);
                Controls.Add(m_lblUnit);
                Controls.Add(m_lblInk);
            }

            public void SetLabel(string strLabel)
            {
                m_lblUnit.Text = strLabel;
            }

            public void SetInk(string strInkName, Color swatchColor)
            {
                m_lblInk.Text = strInkName ?? "";
                // An unknown colour is shown as white.
                m_pnlSwatch.BackColor = swatchColor.IsEmpty ? Color.White : swatchColor;
            }
        }
    }
}
