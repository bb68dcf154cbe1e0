/*
 * Reports which installed press, colour bars, inks and papers a template refers to, and whether
 * each one exists. The press and colour bar names come back as strings with a suffix when they are
 * absent. Inks and papers come back as ColorKey values that carry a found flag from the colour
 * data source. Unset names are skipped, and names shared by both sides are listed once. A parser
 * reads the template as it was when it was built and keeps no state of its own.
 */
using System.Collections;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ColorBar;
using PressLibrary.Data;

namespace JobData
{
    /// <summary>
    /// Lists the pieces of this installation's data that a project template depends on: its
    /// press, colour bars, inks and papers. A piece that the installation lacks is marked
    /// " (missing)".
    /// </summary>
    public class ProjectParser
    {
        /// <summary>
        /// Appended to a press or colour bar name that the installation's data does not have.
        /// </summary>
        private const string MISSING = " (missing)";

        private readonly Project m_project;
        private readonly PressDataSource m_pressDataSource;
        private readonly ColorBarDataSource m_colorBarDataSource;
        private readonly ColorDataSource m_colorDataSource;

        /// <summary>
        /// Builds the installation's own sources. The colour source is made for the template's
        /// illuminant/observer and density status, so the ink and paper checks use the template's
        /// measuring conditions.
        /// </summary>
        public ProjectParser(Project project)
            : this(project,
                   new PressDataSourceFactory().CreateTemplatePressDataSource(),
                   new ColorBarDataSourceFactory().CreateTemplateColorBarDataSource(),
                   new ColorDataSourceFactory().CreateTemplateColorDataSource(project.EIllObs, project.EDensityStatus, ApplicationOptions.ApplicationType))
        {
        }

        /// <summary>
        /// Takes the data sources from the caller, so the parser can check a template against any
        /// set of sources.
        /// </summary>
        public ProjectParser(Project project, PressDataSource pressDataSource, ColorBarDataSource colorBarDataSource, ColorDataSource colorDataSource)
        {
            m_project = project;
            m_pressDataSource = pressDataSource;
            m_colorBarDataSource = colorBarDataSource;
            m_colorDataSource = colorDataSource;
        }

        /// <summary>
        /// The template's press ("" when it has none).
        /// </summary>
        public string GetPressName()
        {
            if (m_project.StrPress == null)
            {
                return "";
            }
            // A press counts as missing when LoadPress returns null for its name, which gives, for
            // example, "P1 (missing)".
            return m_project.StrPress + (m_pressDataSource.LoadPress(m_project.StrPress) == null ? MISSING : "");
        }

        /// <summary>
        /// The colour bars of both sides, each once.
        /// </summary>
        public string[] GetColorBarNames()
        {
            // Fetched once and reused for all four bar names.
            ArrayList installed = m_colorBarDataSource.ListColorBarNames();
            ArrayList names = new ArrayList();
            // The order is front bottom, front top, back bottom, back top. Unset bars are skipped.
            // The same name always gets the same suffix, so the Contains check on the full entry
            // lists a bar shared by several positions only once.
            foreach (string name in new string[] { m_project.StrColorBarFrontBottom, m_project.StrColorBarFrontTop,
                                                   m_project.StrColorBarBackBottom, m_project.StrColorBarBackTop })
            {
                if (name != null)
                {
                    string entry = name + (installed.Contains(name) ? "" : MISSING);
                    if (!names.Contains(entry))
                    {
                        names.Add(entry);
                    }
                }
            }
            return (string[])names.ToArray(typeof(string));
        }

        /// <summary>
        /// The inks of both sides, each once.
        /// </summary>
        public ColorKey[] GetColorNames()
        {
            ArrayList keys = new ArrayList();
            AddColors(keys, m_project.ArrStrFrontInkColorNames, m_project.ArrStrFrontColorLibraryNames);
            AddColors(keys, m_project.ArrStrBackInkColorNames, m_project.ArrStrBackColorLibraryNames);
            return ToColorKeys(keys);
        }

        /// <summary>
        /// The papers of both sides, each once.
        /// </summary>
        public ColorKey[] GetPaperNames()
        {
            ArrayList keys = new ArrayList();
            AddColors(keys, new string[] { m_project.StrPaperReflColName, m_project.StrBackPaperReflColName },
                            new string[] { m_project.StrPaperReflLibName, m_project.StrBackPaperReflLibName });
            return ToColorKeys(keys);
        }

        /// <summary>
        /// Adds each (colour, library) pair with both names set, unless it is already in keys.
        /// </summary>
        private static void AddColors(ArrayList keys, string[] colorNames, string[] libraryNames)
        {
            // The library array is read at the same indexes, so it must be at least as long as the
            // colour array. A pair with only one name set is left out.
            for (int i = 0; i < colorNames.Length; i++)
            {
                if (colorNames[i] != null && libraryNames[i] != null)
                {
                    string[] key = new string[] { colorNames[i], libraryNames[i] };
                    bool bFound = false;
                    foreach (string[] k in keys)
                    {
                        // Both names are compared, so ("Cyan", "L1") on the front and back gives
                        // one key, while ("Cyan", "L2") is kept as a separate key.
                        bFound |= (k[0] == key[0] && k[1] == key[1]);
                    }
                    if (!bFound)
                    {
                        keys.Add(key);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the first-seen order of the pairs.
        /// </summary>
        private ColorKey[] ToColorKeys(ArrayList keys)
        {
            ColorKey[] colorKeys = new ColorKey[keys.Count];
            for (int i = 0; i < keys.Count; i++)
            {
                string[] key = (string[])keys[i];
                // The third argument records whether the colour source has a target colour for
                // that ink or paper name in that library.
                colorKeys[i] = new ColorKey(key[0], key[1], m_colorDataSource.HasTargetColor(key[0], key[1]));
            }
            return colorKeys;
        }
    }
}
