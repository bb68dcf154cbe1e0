/*
 * Holds a press's name, kind and ink-unit count. All three are set once in the constructor and
 * only read after that. The name is exposed as a property, while the kind and the count are
 * returned by Get methods.
 */
namespace PressInterface
{
    /// <summary>
    /// A printing press: its name, kind and number of ink units.
    /// </summary>
    public class Press
    {
        private readonly string m_strName;
        private readonly EPressType m_ePressType;
        private readonly int m_iInkUnits;

        /// <summary>
        /// The values are not checked; a null name or a zero count is stored as given.
        /// </summary>
        public Press(string name, EPressType pressType, int inkUnits)
        {
            m_strName = name;
            m_ePressType = pressType;
            m_iInkUnits = inkUnits;
        }

        public string Name
        {
            get { return m_strName; }
        }

        public EPressType GetPressType()
        {
            return m_ePressType;
        }

        public int GetInkUnits()
        {
            return m_iInkUnits;
        }
    }
}
