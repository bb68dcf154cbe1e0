using System;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore.Jobs;
using XRite.UI.Scalable.Control;
using XRite.Utility;

namespace ATSIICore.UI.ColorBars
{
    /// <summary>
    /// Two buttons, Gripper and Tail, side by side. A click marks the button as chosen and raises
    /// its event; SetColorbarLocation marks the button of the given location.
    /// </summary>
    public class PnlColorBarGripperTail : ScalablePanel, IGripperTailView
    {
        private static readonly Color CHOSEN_BACK_COLOR = Color.FromArgb(70, 110, 170);

        public event GenericEventHandler GripperButtonClicked;
        public event GenericEventHandler TailButtonClicked;

        private readonly Button m_btnGripper;
        private readonly Button m_btnTail;

        public PnlColorBarGripperTail()
        {
            SuspendLayout();
            m_btnGripper = CreateButton("m_btnGripper", "Gripper");
            m_btnGripper.Click += new EventHandler(OnGripperClick);
            m_btnTail = CreateButton("m_btnTail", "Tail");
            m_btnTail.Click += new EventHandler(OnTailClick);
            Name = "PnlColorBarGripperTail";
            Size = new Size(240, 48);
            // Gripper is shown chosen until SetColorbarLocation says otherwise.
            ShowChosen(m_btnGripper);
            ResumeLayout(false);
        }

        /// <summary>
        /// Only marks a button; no event is raised, so the caller is not told back of its own
        /// choice.
        /// </summary>
        public void SetColorbarLocation(EColorbarLocation location)
        {
            // Every location other than ColorbarOnTail marks Gripper.
            ShowChosen(location == EColorbarLocation.ColorbarOnTail ? m_btnTail : m_btnGripper);
        }

        /// <summary>
        /// True puts the buttons one above the other instead of side by side.
        /// </summary>
        protected virtual bool StackButtons
        {
            get
            {
                return false;
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Layout can run before the constructor has made the buttons. Tail is made last, so a
            // non-null Tail means both exist.
            if (m_btnTail == null)
            {
                return;
            }
            const int GAP = 4;
            Rectangle area = ClientRectangle;
            if (StackButtons)
            {
                // Three gaps share the height: a 48-high panel gives (48 - 12) / 2 = 18 per
                // button.
                int iHeight = (area.Height - 3 * GAP) / 2;
                m_btnGripper.SetBounds(GAP, GAP, area.Width - 2 * GAP, iHeight);
                m_btnTail.SetBounds(GAP, 2 * GAP + iHeight, area.Width - 2 * GAP, iHeight);
            }
            else
            {
                // At the default 240 x 48, (240 - 12) / 2 = 114: Gripper spans 4..118, Tail
                // 122..236, each 40 high.
                int iWidth = (area.Width - 3 * GAP) / 2;
                m_btnGripper.SetBounds(GAP, GAP, iWidth, area.Height - 2 * GAP);
                m_btnTail.SetBounds(2 * GAP + iWidth, GAP, iWidth, area.Height - 2 * GAP);
            }
        }

        private Button CreateButton(string strName, string strText)
        {
            Button button = new Button();
            button.Name = strName;
            button.Text = strText;
            button.FlatStyle = FlatStyle.Flat;
            button.UseVisualStyleBackColor = false;
            Controls.Add(button);
            return button;
        }

        private void ShowChosen(Button chosen)
        {
            foreach (Button button in new Button[] { m_btnGripper, m_btnTail })
            {
                bool bChosen = (button == chosen);
                button.BackColor = bChosen ? CHOSEN_BACK_COLOR : SystemColors.Control;
                button.ForeColor = bChosen ? Color.White : Color.Black;
                // Bold marks the chosen button. The font is built from the panel's own, so it
                // follows the panel's font.
                button.Font = new Font(Font, bChosen ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        private void OnGripperClick(object sender, EventArgs e)
        {
            // The button is marked before the handler runs, so a handler that calls
            // SetColorbarLocation has the last word.
            ShowChosen(m_btnGripper);
            // Read once into a local, so a handler removed between the null check and the call
            // cannot leave a null to invoke.
            GenericEventHandler handler = GripperButtonClicked;
            if (handler != null)
            {
                handler();
            }
        }

        private void OnTailClick(object sender, EventArgs e)
        {
            ShowChosen(m_btnTail);
            GenericEventHandler handler = TailButtonClicked;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
