using System.Collections;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Targets;
using ColorBar;
using XRite.ColorEnumerations;

namespace ColorLibrary.UI
{
    /// <summary>
    /// The colour libraries for one illuminant/observer, density status and application type.
    /// </summary>
    public class ColorLibraryModel
    {
        private readonly ColorDataSource m_colorDataSource;

        public ColorLibraryModel(ColorDataSourceFactory colorDataSourceFactory, EIllumObs illumObs, EDensityStatus densityStatus,
                                 EApplicationType applicationType, ATS2IniFile ats2INIFile)
        {
            m_colorDataSource = colorDataSourceFactory.CreateTemplateColorDataSource(illumObs, densityStatus, applicationType);
        }

        public ArrayList GetLibraryNames()
        {
            return m_colorDataSource.ListColorGroupNames();
        }

        /// <summary>
        /// The colours (TargetColor) of the library that are of the patch type, in the library's order.
        /// </summary>
        public ArrayList GetTargetColors(string strLibraryName, EPatchType patchType)
        {
            ArrayList targetColors = new ArrayList();
            foreach (string strColorName in m_colorDataSource.ListTargetColorNames(strLibraryName, patchType))
            {
                TargetColor tc = m_colorDataSource.LoadTargetColor(strColorName, strLibraryName);
                if (tc != null)
                {
                    targetColors.Add(tc);
                }
            }
            return targetColors;
        }
    }
}
