using System.Collections.Generic;
using ATSIICore;
using ATSIICore.Inks;
using ATSIICore.Targets;
using XRite.ColorEnumerations;

namespace ColorBarEditor
{
    /// <summary>
    /// The ink wells being changed, the selected well, and the inks the wells had at the start so
    /// that a cancelled change can be undone.
    /// </summary>
    public class InkColorChangerModel
    {
        private readonly InkWellsInterface m_inkWells;
        private readonly EIllumObs m_illumObs;
        private readonly EDensityStatus m_densityStatus;
        private readonly EApplicationType m_applicationType;
        private readonly Dictionary<int, TargetColor> m_originalInks = new Dictionary<int, TargetColor>();
        private int m_iInkWellSize;
        private int m_iSelectedInkWell;

        public InkColorChangerModel(InkWellsInterface inkWells, EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType)
        {
            m_inkWells = inkWells;
            m_illumObs = illumObs;
            m_densityStatus = densityStatus;
            m_applicationType = applicationType;
            m_iInkWellSize = inkWells.Count;
            m_iSelectedInkWell = (inkWells.Count > 0) ? 0 : -1;
        }

        public EIllumObs IllumObs { get { return m_illumObs; } }
        public EDensityStatus DensityStatus { get { return m_densityStatus; } }
        public EApplicationType ApplicationType { get { return m_applicationType; } }

        /// <summary>
        /// The number of wells the press uses; only those can be selected.
        /// </summary>
        public int InkWellSize
        {
            get
            {
                return m_iInkWellSize;
            }
            set
            {
                m_iInkWellSize = System.Math.Min(value, m_inkWells.Count);
                if (m_iSelectedInkWell >= m_iInkWellSize)
                {
                    m_iSelectedInkWell = m_iInkWellSize - 1;
                }
            }
        }

        /// <summary>
        /// The well a chosen colour goes to; -1 when none. A well beyond InkWellSize is not taken.
        /// </summary>
        public int SelectedInkWell
        {
            get
            {
                return m_iSelectedInkWell;
            }
            set
            {
                if (value < m_iInkWellSize)
                {
                    m_iSelectedInkWell = value;
                }
            }
        }

        public int Count
        {
            get
            {
                return m_inkWells.Count;
            }
        }

        public string GetInkName(int index)
        {
            return m_inkWells.GetInkName(index);
        }

        public TargetColor GetTargetColor(int index)
        {
            return m_inkWells.GetTargetColor(index);
        }

        /// <summary>
        /// Puts the colour in the well, keeping the well's first ink for RestoreInkWells.
        /// </summary>
        public void SetInk(int index, TargetColor targetColor)
        {
            if (!m_originalInks.ContainsKey(index))
            {
                m_originalInks[index] = m_inkWells.GetTargetColor(index);
            }
            m_inkWells.SetInk(index, targetColor);
        }

        /// <summary>
        /// Puts back the ink each changed well had before its first change.
        /// </summary>
        public void RestoreInkWells()
        {
            foreach (KeyValuePair<int, TargetColor> original in m_originalInks)
            {
                m_inkWells.SetInk(original.Key, original.Value);
            }
            m_originalInks.Clear();
        }
    }
}
