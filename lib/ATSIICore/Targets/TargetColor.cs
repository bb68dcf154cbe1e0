using System.Drawing;

namespace ATSIICore.Targets
{
    /// <summary>
    /// A named colour of a colour library (a process ink, a spot ink or a paper) with its data.
    /// </summary>
    public class TargetColor
    {
        private readonly string m_strColorName;
        private readonly string m_strColorGroupName;
        private readonly ColorData m_colorData;
        private readonly bool m_bIsProcessColor;

        public TargetColor(string colorName, string groupName, ColorData colorData, bool bIsProcessColor)
        {
            m_strColorName = colorName;
            m_strColorGroupName = groupName;
            m_colorData = colorData;
            m_bIsProcessColor = bIsProcessColor;
        }

        /// <summary>
        /// A solid (non-process) colour.
        /// </summary>
        public static TargetColor CreateSolid(string colorName, string groupName, ColorData colorData)
        {
            return new TargetColor(colorName, groupName, colorData, false);
        }

        public string ColorName
        {
            get { return m_strColorName; }
        }

        /// <summary>
        /// The name of the colour library (group) the colour belongs to.
        /// </summary>
        public string ColorGroupName
        {
            get { return m_strColorGroupName; }
        }

        public ColorData ColorData
        {
            get { return m_colorData; }
        }

        public bool IsProcessColor
        {
            get { return m_bIsProcessColor; }
        }

        /// <summary>
        /// The colour on screen: its Lab (D50) values converted to sRGB, clamped to the gamut.
        /// </summary>
        public Color GetColor()
        {
            return ColorConversion.LabToColor(m_colorData.GetLab());
        }

        public override string ToString()
        {
            return m_strColorName;
        }
    }
}
