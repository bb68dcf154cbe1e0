using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using XRite.UI.Scalable.Control;
using XRite.Utility;

namespace ATSIICore.WideTolerance.UI
{
    /// <summary>
    /// Shows a wide tolerance factor with a - and a + button that step it by 0.1 within its range.
    /// Each step raises ValueUpdated.
    /// </summary>
    public class PnlWideTolerance : ScalablePanel, IWideToleranceView
    {
        private const double STEP = 0.1;

        public event GenericEventHandler ValueUpdated;

        private readonly Label m_lblCaption;
        private readonly Button m_btnDecrease;
        private readonly Label m_lblValue;
        private readonly Button m_btnIncrease;
        /// <summary>
        /// The range defaults to 1.0 to 3.0, starting at 1.0, until the Set methods change it.
        /// </summary>
        private double m_dMinValue = 1.0;
        private double m_dMaxValue = 3.0;
        private double m_dValue = 1.0;

        public PnlWideTolerance()
        {
            m_lblCaption = new Label();
            m_lblCaption.Name = "m_lblCaption";
            m_lblCaption.Text = "Wide Tolerance";
            m_lblCaption.TextAlign = ContentAlignment.MiddleCenter;

            m_btnDecrease = new Button();
            m_btnDecrease.Name = "m_btnDecrease";
            m_btnDecrease.Text = "\u2212";
            m_btnDecrease.Font = new Font(FontFamily.GenericSansSerif, 14f, FontStyle.Bold);
            m_btnDecrease.Click += new EventHandler(OnDecrease);

            m_lblValue = new Label();
            m_lblValue.Name = "m_lblValue";
            m_lblValue.TextAlign = ContentAlignment.MiddleCenter;
            m_lblValue.BorderStyle = BorderStyle.FixedSingle;
            m_lblValue.BackColor = Color.White;
            m_lblValue.Font = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold);

            m_btnIncrease = new Button();
            m_btnIncrease.Name = "m_btnIncrease";
            m_btnIncrease.Text = "+";
            m_btnIncrease.Font = new Font(FontFamily.GenericSansSerif, 14f, FontStyle.Bold);
            m_btnIncrease.Click += new EventHandler(OnIncrease);

            Controls.Add(m_lblCaption);
            Controls.Add(m_btnDecrease);
            Controls.Add(m_lblValue);
            Controls.Add(m_btnIncrease);
            Name = "PnlWideTolerance";
            Size = new Size(200, 72);
            ShowValue();
        }

        /// <summary>
        /// The setters neither clamp the value nor raise ValueUpdated; only the buttons do.
        /// </summary>
        public void SetMinValue(double d)
        {
            m_dMinValue = d;
            ShowValue();
        }

        public void SetMaxValue(double d)
        {
            m_dMaxValue = d;
            ShowValue();
        }

        public void SetValue(double d)
        {
            // A value outside the range is shown as set. E.g. 3.5 with a maximum of 3.0 disables +
            // and leaves -, and one - step clamps it to 3.0.
            m_dValue = d;
            ShowValue();
        }

        public double GetValue()
        {
            return m_dValue;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            const int GAP = 2;
            // At the default 200 x 72 the caption is min(22, 24) = 22 high, and the button row
            // starts at 24 and is 72 - 24 - 2 = 46 high.
            int iCaptionHeight = Math.Min(22, ClientSize.Height / 3);
            int iRowTop = iCaptionHeight + GAP;
            int iRowHeight = Math.Max(10, ClientSize.Height - iRowTop - GAP);
            int iButtonWidth = Math.Min(48, ClientSize.Width / 4);

            m_lblCaption.SetBounds(0, 0, ClientSize.Width, iCaptionHeight);
            m_btnDecrease.SetBounds(GAP, iRowTop, iButtonWidth, iRowHeight);
            // Buttons are min(48, 50) = 48 wide at 2 and 150, leaving the value 52..148, i.e. 200
            // - 96 - 8 = 96 wide.
            m_btnIncrease.SetBounds(ClientSize.Width - GAP - iButtonWidth, iRowTop, iButtonWidth, iRowHeight);
            m_lblValue.SetBounds(2 * GAP + iButtonWidth, iRowTop, Math.Max(10, ClientSize.Width - 2 * iButtonWidth - 4 * GAP), iRowHeight);
        }

        private void OnDecrease(object sender, EventArgs e)
        {
            Step(-STEP);
        }

        private void OnIncrease(object sender, EventArgs e)
        {
            Step(STEP);
        }

        private void Step(double dDelta)
        {
            // Rounding to one decimal stops repeated steps drifting: 1.1 + 0.1 is
            // 1.2000000000000002 unrounded. It also snaps a set value onto the grid, e.g. 1.23 +
            // 0.1 gives 1.3.
            double dNewValue = Math.Round(m_dValue + dDelta, 1);
            // The clamp keeps a step inside the range even when it starts outside it.
            dNewValue = Math.Max(m_dMinValue, Math.Min(m_dMaxValue, dNewValue));
            // At a bound the clamped value equals the old one, and no event is raised for a press
            // that changes nothing.
            if (dNewValue == m_dValue)
            {
                return;
            }
            m_dValue = dNewValue;
            ShowValue();

            GenericEventHandler handler = ValueUpdated;
            if (handler != null)
            {
                handler();
            }
        }

        private void ShowValue()
        {
            // The current culture only affects the display, e.g. "1,5" under a decimal-comma
            // locale; the value stays a double.
            m_lblValue.Text = m_dValue.ToString("0.0", CultureInfo.CurrentCulture);
            // The buttons turn off at the bounds, so a press that cannot change the value cannot
            // be made.
            m_btnDecrease.Enabled = m_dValue > m_dMinValue;
            m_btnIncrease.Enabled = m_dValue < m_dMaxValue;
        }
    }
}
