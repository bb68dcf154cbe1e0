using ATSIICore;
using ATSIICore.Jobs;
using ATSIICore.Util;
using XRite.ColorEnumerations;

namespace JobData
{
    /// <summary>
    /// A project template: the press, the colour bars, paper and inks of each side, the job notes,
    /// the wide tolerance factors, the measuring conditions and the profiling choices. A name
    /// left null means "not chosen".
    /// </summary>
    public class Project
    {
        /// <summary>Ink wells per side; at least the ink units of the largest press in the data.</summary>
        public const int MAX_INK_UNITS = 8;
        /// <summary>Job note slots; at least the number of notes in the data.</summary>
        public const int MAX_TAGS = 16;

        public string StrName;
        public string StrPress;
        public string StrColorBarFrontTop;
        public string StrColorBarFrontBottom;
        public string StrColorBarBackTop;
        public string StrColorBarBackBottom;
        public EColorbarLocation EColorBarLocationFront;
        public EColorbarLocation EColorBarLocationBack;
        public EDensityStatus EDensityStatus;
        public EIllumObs EIllObs;
        public string StrPaperReflColName;
        public string StrPaperReflLibName;
        public string StrBackPaperReflColName;
        public string StrBackPaperReflLibName;
        public string[] ArrStrFrontInkColorNames;
        public string[] ArrStrFrontColorLibraryNames;
        public string[] ArrStrBackInkColorNames;
        public string[] ArrStrBackColorLibraryNames;
        /// <summary>The texts of the project's job notes.</summary>
        public string[] ArrStrTags;
        /// <summary>Identifies the template in its library; 0 until it is first stored.</summary>
        public int iProjectID;
        public double dWideToleranceFactorFront;
        public double dWideToleranceFactorBack;
        /// <summary>Names of the chosen profiling target, environment and options; null = none.</summary>
        public string StrProfilingTarget;
        public string StrProfilingEnvironment;
        public string StrProfilingOptions;

        /// <summary>
        /// An empty template under the system's measuring conditions. The flag does not change
        /// anything: every template starts the same.
        /// </summary>
        public Project(bool bEmpty)
        {
            EColorBarLocationFront = EColorbarLocation.ColorbarOnGripper;
            EColorBarLocationBack = EColorbarLocation.ColorbarOnGripper;
            EDensityStatus = ATSIIConstants.EDENSITYSTATUS;
            EIllObs = ATSIIConstants.ILLUMOBS;
            ArrStrFrontInkColorNames = new string[MAX_INK_UNITS];
            ArrStrFrontColorLibraryNames = new string[MAX_INK_UNITS];
            ArrStrBackInkColorNames = new string[MAX_INK_UNITS];
            ArrStrBackColorLibraryNames = new string[MAX_INK_UNITS];
            ArrStrTags = new string[MAX_TAGS];
            dWideToleranceFactorFront = 1.0;
            dWideToleranceFactorBack = 1.0;
        }

        /// <summary>
        /// An empty template for the press tool with these graph options.
        /// </summary>
        public Project(PressToolGraphOptions pressToolGraphOptions)
            : this(false)
        {
        }
    }
}
