// Small working replacement of the maker's shared library XRite.UI.Scalable.Control.ScalablePanel.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace XRite.UI.Scalable.Control
{
    /// <summary>
    /// A UserControl that can store its layout and scale it to the screen. The layout is designed for a
    /// 1024 x 768 screen: on that size or larger the factor is 1, on a smaller screen it shrinks.
    /// </summary>
    public class ScalablePanel : UserControl
    {
        private const int DesignScreenWidth = 1024;
        private const int DesignScreenHeight = 768;

        private readonly Dictionary<System.Windows.Forms.Control, Rectangle> m_originalBounds =
            new Dictionary<System.Windows.Forms.Control, Rectangle>();
        private Image m_backGroundImageSelected;
        private Image m_backGroundImageUnSelected;
        private bool m_bSelected;

        /// <summary>Background image shown while Selected (null keeps BackgroundImage as it is).</summary>
        public Image BackGroundImageSelected
        {
            get { return m_backGroundImageSelected; }
            set { m_backGroundImageSelected = value; ShowBackGroundImage(); }
        }

        /// <summary>Background image shown while not Selected (null keeps BackgroundImage as it is).</summary>
        public Image BackGroundImageUnSelected
        {
            get { return m_backGroundImageUnSelected; }
            set { m_backGroundImageUnSelected = value; ShowBackGroundImage(); }
        }

        public bool Selected
        {
            get { return m_bSelected; }
            set { m_bSelected = value; ShowBackGroundImage(); }
        }

        /// <summary>
        /// Stores the current bounds of this panel and of its child controls as the designed layout.
        /// </summary>
        public void SaveCurrentLocationAsOriginal()
        {
            m_originalBounds.Clear();
            m_originalBounds[this] = Bounds;
            foreach (System.Windows.Forms.Control child in Controls)
            {
                m_originalBounds[child] = child.Bounds;
            }
        }

        /// <summary>
        /// Sets this panel and its child controls to their stored bounds scaled by the screen size
        /// relative to the designed screen.
        /// </summary>
        public void Scale()
        {
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            float factor = System.Math.Min((float)screen.Width / DesignScreenWidth, (float)screen.Height / DesignScreenHeight);
            if (factor > 1f)
            {
                factor = 1f;
            }
            SuspendLayout();
            foreach (KeyValuePair<System.Windows.Forms.Control, Rectangle> entry in m_originalBounds)
            {
                Rectangle original = entry.Value;
                entry.Key.Bounds = new Rectangle((int)(original.X * factor), (int)(original.Y * factor),
                                                 (int)(original.Width * factor), (int)(original.Height * factor));
            }
            ResumeLayout();
        }

        private void ShowBackGroundImage()
        {
            Image image = m_bSelected ? m_backGroundImageSelected : m_backGroundImageUnSelected;
            if (image != null)
            {
                BackgroundImage = image;
            }
            Invalidate();
        }
    }
}
