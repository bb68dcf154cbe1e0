using System;
using ATSIICore.Targets;

namespace ATSIICore.Inks
{
    /// <summary>
    /// The ink wells of one side of a press, one per slot of the project's ink arrays. Each well
    /// holds an ink name and its colour library, or nothing.
    /// </summary>
    public class InkWellsInterface
    {
        private readonly ITargetColorLoader m_targetColorLoader;
        private readonly string[] m_arrInkNames;
        private readonly string[] m_arrLibraryNames;
        private readonly TargetColor[] m_arrTargetColors;

        public InkWellsInterface(ITargetColorLoader targetColorLoader, ColorNameLibraryCollection inks)
        {
            m_targetColorLoader = targetColorLoader;
            m_arrInkNames = new string[inks.Count];
            m_arrLibraryNames = new string[inks.Count];
            m_arrTargetColors = new TargetColor[inks.Count];
            for (int i = 0; i < inks.Count; i++)
            {
                m_arrInkNames[i] = inks.GetName(i);
                m_arrLibraryNames[i] = inks.GetLibraryName(i);
            }
        }

        public int Count
        {
            get { return m_arrInkNames.Length; }
        }

        public string GetInkName(int i)
        {
            return m_arrInkNames[i];
        }

        public string GetLibraryName(int i)
        {
            return m_arrLibraryNames[i];
        }

        /// <summary>
        /// The colour of the well, loaded on first request; null when the well is empty or its
        /// colour cannot be loaded (e.g. no longer in the library).
        /// </summary>
        public TargetColor GetTargetColor(int i)
        {
            if (m_arrTargetColors[i] == null && m_arrInkNames[i] != null && m_arrLibraryNames[i] != null)
            {
                try
                {
                    m_arrTargetColors[i] = m_targetColorLoader.LoadTargetColor(m_arrInkNames[i], m_arrLibraryNames[i]);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return m_arrTargetColors[i];
        }

        /// <summary>
        /// Puts a colour in the well; null empties it.
        /// </summary>
        public void SetInk(int i, TargetColor color)
        {
            m_arrTargetColors[i] = color;
            m_arrInkNames[i] = (color == null) ? null : color.ColorName;
            m_arrLibraryNames[i] = (color == null) ? null : color.ColorGroupName;
        }
    }
}
