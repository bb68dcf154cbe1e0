// Small working replacement of the maker's shared library XRite.UI.Scalable.Control.ScalableLabel.
using System.Drawing;
using System.Windows.Forms;

namespace XRite.UI.Scalable.Control
{
    /// <summary>
    /// A Label that can draw a one-pixel border in BorderColor and take its font from the maker's font enums.
    /// </summary>
    public class ScalableLabel : Label
    {
        private Color m_borderColor = Color.Black;
        private bool m_bPaintBorder;
        private EFontSize m_xriteFontSize = EFontSize.Default;
        private EFontType m_xriteFontType = EFontType.Regular;

        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; Invalidate(); }
        }

        public bool PaintBorder
        {
            get { return m_bPaintBorder; }
            set { m_bPaintBorder = value; Invalidate(); }
        }

        public EFontSize XRiteFontSize
        {
            get { return m_xriteFontSize; }
            set { m_xriteFontSize = value; Font = XRiteFonts.CreateFont(m_xriteFontSize, EFontStyle.Regular, m_xriteFontType); }
        }

        public EFontType XRiteFontType
        {
            get { return m_xriteFontType; }
            set { m_xriteFontType = value; Font = XRiteFonts.CreateFont(m_xriteFontSize, EFontStyle.Regular, m_xriteFontType); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_bPaintBorder)
            {
                using (Pen pen = new Pen(m_borderColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }
}
