/*
 * Stores project templates as elements of one XML file. Every call loads the file afresh through
 * XmlDataFile.LoadRoot, changes the element tree, and saves the whole document, so no template
 * data is kept between calls. Templates are matched by their name attribute. The id attribute
 * numbers them, and StoreProject assigns it. WriteProject and ReadProject are a matched pair: a
 * value WriteProject leaves out is read back as the Project default (null names, gripper location,
 * factor 1.0).
 */
using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using ATSIICore;
using ATSIICore.Jobs;
using ATSIICore.Profiling;
using ATSIICore.Util;
using XRite.ColorEnumerations;

namespace JobData
{
    /// <summary>
    /// Project templates kept in one XML file (.jtl). The template library of the installation
    /// and the files of Export/Import have the same format:
    /// <code>
    /// &lt;ProjectTemplates&gt;
    ///   &lt;ProjectTemplate id="1" name="..." press="..." illumObs="eIllumD50_2" densityStatus="eDS_T"
    ///                    profilingTarget="..." profilingEnvironment="..." profilingOptions="..."&gt;
    ///     &lt;Front colorBarTop="..." colorBarBottom="..." colorBarLocation="ColorbarOnGripper"
    ///            paperColor="..." paperLibrary="..." wideTolerance="1"&gt;
    ///       &lt;Ink slot="0" name="..." library="..."/&gt;
    ///     &lt;/Front&gt;
    ///     &lt;Back .../&gt;
    ///     &lt;Note slot="0"&gt;text&lt;/Note&gt;
    ///   &lt;/ProjectTemplate&gt;
    /// &lt;/ProjectTemplates&gt;
    /// </code>
    /// A name that is not set is left out. The file is read again for every call, and written at
    /// once by every change.
    /// </summary>
    public class XMLProjectDataSource : ProjectDataSource
    {
        /// <summary>
        /// Name of the document element that holds every template.
        /// </summary>
        private const string ROOT = "ProjectTemplates";
        /// <summary>
        /// Name of each template element; templates are selected only as direct children of the
        /// root.
        /// </summary>
        private const string TEMPLATE = "ProjectTemplate";

        /// <summary>
        /// Path read and saved by every call.
        /// </summary>
        private readonly string m_strFileName;
        /// <summary>
        /// Returned by GetProfilingTargetDataSource in place of the base class's
        /// ProfilingDataSource.
        /// </summary>
        private readonly IProfilingTargetDataSource m_profilingTargetDataSource;

        public XMLProjectDataSource(string fileName,
                                    IProfilingTargetDataSource profilingTargetDataSource,
                                    IConfigurationSettings configurationSettings,
                                    PressToolOptionsFromIniFile pressToolIniFile,
                                    ATS2IniFile ats2INIFile)
            : base(configurationSettings, pressToolIniFile, ats2INIFile)
        {
            m_strFileName = fileName;
            m_profilingTargetDataSource = profilingTargetDataSource;
        }

        public override ArrayList ListProjectNames()
        {
            ArrayList names = new ArrayList();
            // XmlElement.GetAttribute returns "" for a missing name attribute, so a nameless
            // template is listed as an empty string.
            foreach (XmlElement template in XmlDataFile.LoadRoot(m_strFileName, ROOT).SelectNodes(TEMPLATE))
            {
                names.Add(template.GetAttribute("name"));
            }
            // Sorted for display with the current culture, ignoring case, so "b" and "B" sort
            // together.
            names.Sort(StringComparer.CurrentCultureIgnoreCase);
            return names;
        }

        public override Project LoadProject(string name)
        {
            XmlElement template = FindTemplate(XmlDataFile.LoadRoot(m_strFileName, ROOT), name);
            if (template == null)
            {
                // Unlike RemoveProject, loading a name that is not present throws.
                throw new ApplicationException(String.Format("No Project Template named [{0}] in [{1}]", name, m_strFileName));
            }
            return ReadProject(template);
        }

        /// <summary>
        /// Adds the template, or replaces the one with the same name. A new template gets the next
        /// free project ID; a replaced one keeps its ID. The project's iProjectID is set to it.
        /// </summary>
        public override void StoreProject(Project jt)
        {
            XmlElement root = XmlDataFile.LoadRoot(m_strFileName, ROOT);
            // A null StrName never matches, because GetAttribute never returns null; such a
            // template is always appended as a new one.
            XmlElement existing = FindTemplate(root, jt.StrName);

            // One pass over all templates finds the highest ID and checks whether another template
            // already holds the project's ID.
            int maxID = 0;
            bool bIDUsedByOther = false;
            foreach (XmlElement template in root.SelectNodes(TEMPLATE))
            {
                int id = GetID(template);
                maxID = Math.Max(maxID, id);
                // This is a reference comparison, so the template being replaced does not count as
                // a conflict with its own ID.
                if (template != existing && id == jt.iProjectID)
                {
                    bIDUsedByOther = true;
                }
            }

            // For example, with stored IDs 1, 2 and 5: a replaced template keeps the ID from the
            // file, and a new one with ID 0 or ID 2 gets 6. A new one with ID 3 keeps 3.
            if (existing != null)
            {
                jt.iProjectID = GetID(existing);
            }
            else if (jt.iProjectID <= 0 || bIDUsedByOther)
            {
                jt.iProjectID = maxID + 1;
            }

            // The element is created by the root's own document, which is required before it can
            // be inserted.
            XmlElement element = WriteProject(root.OwnerDocument, jt);
            if (existing != null)
            {
                // Replacing in place keeps the template's position in the file.
                root.ReplaceChild(element, existing);
            }
            else
            {
                root.AppendChild(element);
            }
            root.OwnerDocument.Save(m_strFileName);
        }

        /// <summary>
        /// OVERWRITE: the file is replaced by one holding only this template.
        /// </summary>
        public override void StoreProject(Project project, EFileExistsMode mode)
        {
            // The file's previous contents are never read, so every template that was in it is
            // lost.
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement(ROOT);
            document.AppendChild(root);
            // A template without an ID is written as 1, the only template in the file.
            if (project.iProjectID <= 0)
            {
                project.iProjectID = 1;
            }
            root.AppendChild(WriteProject(document, project));
            document.Save(m_strFileName);
        }

        public override int RenameProject(string strCurrentName, string strNewName)
        {
            XmlElement root = XmlDataFile.LoadRoot(m_strFileName, ROOT);
            XmlElement template = FindTemplate(root, strCurrentName);
            if (template == null)
            {
                throw new ApplicationException(String.Format("No Project Template named [{0}] in [{1}]", strCurrentName, m_strFileName));
            }
            // Renaming a template to its own name is allowed. Any other name that is already taken
            // throws before anything is changed.
            if (strNewName != strCurrentName && FindTemplate(root, strNewName) != null)
            {
                throw new ApplicationException(String.Format("A Project Template named [{0}] already exists", strNewName));
            }
            // Only the name changes; the ID and the rest of the template stay as they are.
            template.SetAttribute("name", strNewName);
            root.OwnerDocument.Save(m_strFileName);
            return GetID(template);
        }

        public override void RemoveProject(string name)
        {
            XmlElement root = XmlDataFile.LoadRoot(m_strFileName, ROOT);
            XmlElement template = FindTemplate(root, name);
            // A name that is not present is ignored, and the file is not saved.
            if (template != null)
            {
                root.RemoveChild(template);
                root.OwnerDocument.Save(m_strFileName);
            }
        }

        /// <summary>
        /// The profiling targets this file was opened with.
        /// </summary>
        protected override IProfilingTargetDataSource GetProfilingTargetDataSource()
        {
            return m_profilingTargetDataSource;
        }

        private static XmlElement FindTemplate(XmlElement root, string name)
        {
            // The first template with the name wins. The comparison is ordinal and case-sensitive,
            // unlike the sorting in ListProjectNames.
            foreach (XmlElement template in root.SelectNodes(TEMPLATE))
            {
                if (template.GetAttribute("name") == name)
                {
                    return template;
                }
            }
            return null;
        }

        private static int GetID(XmlElement template)
        {
            // A null from XmlDataFile.GetAttribute counts as ID 0. Any other text must be an
            // invariant integer, or int.Parse throws.
            string id = XmlDataFile.GetAttribute(template, "id");
            return id == null ? 0 : int.Parse(id, CultureInfo.InvariantCulture);
        }

        private static XmlElement WriteProject(XmlDocument document, Project project)
        {
            XmlElement template = document.CreateElement(TEMPLATE);
            // The ID is always written, even when it is 0.
            template.SetAttribute("id", project.iProjectID.ToString(CultureInfo.InvariantCulture));
            SetAttribute(template, "name", project.StrName);
            SetAttribute(template, "press", project.StrPress);
            // Enums are stored by name, so ReadProject can restore them with Enum.Parse.
            template.SetAttribute("illumObs", project.EIllObs.ToString());
            template.SetAttribute("densityStatus", project.EDensityStatus.ToString());
            SetAttribute(template, "profilingTarget", project.StrProfilingTarget);
            SetAttribute(template, "profilingEnvironment", project.StrProfilingEnvironment);
            SetAttribute(template, "profilingOptions", project.StrProfilingOptions);

            template.AppendChild(WriteSide(document, "Front", project.StrColorBarFrontTop, project.StrColorBarFrontBottom,
                                           project.EColorBarLocationFront, project.StrPaperReflColName, project.StrPaperReflLibName,
                                           project.dWideToleranceFactorFront, project.ArrStrFrontInkColorNames, project.ArrStrFrontColorLibraryNames));
            template.AppendChild(WriteSide(document, "Back", project.StrColorBarBackTop, project.StrColorBarBackBottom,
                                           project.EColorBarLocationBack, project.StrBackPaperReflColName, project.StrBackPaperReflLibName,
                                           project.dWideToleranceFactorBack, project.ArrStrBackInkColorNames, project.ArrStrBackColorLibraryNames));

            // Only the slots that are set are written, each with its index, so the gaps between
            // notes survive reading them back.
            for (int i = 0; i < project.ArrStrTags.Length; i++)
            {
                if (project.ArrStrTags[i] != null)
                {
                    XmlElement note = document.CreateElement("Note");
                    note.SetAttribute("slot", i.ToString(CultureInfo.InvariantCulture));
                    note.InnerText = project.ArrStrTags[i];
                    template.AppendChild(note);
                }
            }
            return template;
        }

        private static XmlElement WriteSide(XmlDocument document, string sideName, string colorBarTop, string colorBarBottom,
                                            EColorbarLocation location, string paperColor, string paperLibrary,
                                            double wideTolerance, string[] inkNames, string[] libraryNames)
        {
            XmlElement side = document.CreateElement(sideName);
            SetAttribute(side, "colorBarTop", colorBarTop);
            SetAttribute(side, "colorBarBottom", colorBarBottom);
            side.SetAttribute("colorBarLocation", location.ToString());
            SetAttribute(side, "paperColor", paperColor);
            SetAttribute(side, "paperLibrary", paperLibrary);
            // The "R" format with the invariant culture writes a value that parses back exactly.
            // For example, 1.5 is written as "1.5" whatever the machine's locale.
            side.SetAttribute("wideTolerance", wideTolerance.ToString("R", CultureInfo.InvariantCulture));

            for (int i = 0; i < inkNames.Length; i++)
            {
                // An ink slot is written when either name is set; the name that is unset is left
                // off.
                if (inkNames[i] != null || libraryNames[i] != null)
                {
                    XmlElement ink = document.CreateElement("Ink");
                    ink.SetAttribute("slot", i.ToString(CultureInfo.InvariantCulture));
                    SetAttribute(ink, "name", inkNames[i]);
                    SetAttribute(ink, "library", libraryNames[i]);
                    side.AppendChild(ink);
                }
            }
            return side;
        }

        private static void SetAttribute(XmlElement element, string name, string value)
        {
            if (value != null)
            {
                element.SetAttribute(name, value);
            }
        }

        private static Project ReadProject(XmlElement template)
        {
            // Starts from the constructor's defaults: ink arrays of MAX_INK_UNITS, note slots of
            // MAX_TAGS, gripper locations and factors of 1.0. A missing Front or Back element
            // leaves these defaults in place.
            Project project = new Project(false);
            project.iProjectID = GetID(template);
            project.StrName = XmlDataFile.GetAttribute(template, "name");
            project.StrPress = XmlDataFile.GetAttribute(template, "press");
            // These two attributes are required. When one is missing, GetAttribute returns "", and
            // Enum.Parse throws.
            project.EIllObs = (EIllumObs)Enum.Parse(typeof(EIllumObs), template.GetAttribute("illumObs"));
            project.EDensityStatus = (EDensityStatus)Enum.Parse(typeof(EDensityStatus), template.GetAttribute("densityStatus"));
            project.StrProfilingTarget = XmlDataFile.GetAttribute(template, "profilingTarget");
            project.StrProfilingEnvironment = XmlDataFile.GetAttribute(template, "profilingEnvironment");
            project.StrProfilingOptions = XmlDataFile.GetAttribute(template, "profilingOptions");

            XmlElement front = (XmlElement)template.SelectSingleNode("Front");
            if (front != null)
            {
                project.StrColorBarFrontTop = XmlDataFile.GetAttribute(front, "colorBarTop");
                project.StrColorBarFrontBottom = XmlDataFile.GetAttribute(front, "colorBarBottom");
                project.EColorBarLocationFront = ReadLocation(front);
                project.StrPaperReflColName = XmlDataFile.GetAttribute(front, "paperColor");
                project.StrPaperReflLibName = XmlDataFile.GetAttribute(front, "paperLibrary");
                project.dWideToleranceFactorFront = ReadWideTolerance(front);
                ReadInks(front, project.ArrStrFrontInkColorNames, project.ArrStrFrontColorLibraryNames);
            }

            XmlElement back = (XmlElement)template.SelectSingleNode("Back");
            if (back != null)
            {
                project.StrColorBarBackTop = XmlDataFile.GetAttribute(back, "colorBarTop");
                project.StrColorBarBackBottom = XmlDataFile.GetAttribute(back, "colorBarBottom");
                project.EColorBarLocationBack = ReadLocation(back);
                project.StrBackPaperReflColName = XmlDataFile.GetAttribute(back, "paperColor");
                project.StrBackPaperReflLibName = XmlDataFile.GetAttribute(back, "paperLibrary");
                project.dWideToleranceFactorBack = ReadWideTolerance(back);
                ReadInks(back, project.ArrStrBackInkColorNames, project.ArrStrBackColorLibraryNames);
            }

            foreach (XmlElement note in template.SelectNodes("Note"))
            {
                // The slot must be below MAX_TAGS, or the array store throws. If two notes share a
                // slot, the later one wins.
                project.ArrStrTags[int.Parse(note.GetAttribute("slot"), CultureInfo.InvariantCulture)] = note.InnerText;
            }
            return project;
        }

        private static EColorbarLocation ReadLocation(XmlElement side)
        {
            string location = XmlDataFile.GetAttribute(side, "colorBarLocation");
            // A missing location reads as ColorbarOnGripper, which matches the Project default.
            return location == null ? EColorbarLocation.ColorbarOnGripper : (EColorbarLocation)Enum.Parse(typeof(EColorbarLocation), location);
        }

        private static double ReadWideTolerance(XmlElement side)
        {
            string factor = XmlDataFile.GetAttribute(side, "wideTolerance");
            // A missing factor reads as 1.0, which matches the Project default.
            return factor == null ? 1.0 : double.Parse(factor, CultureInfo.InvariantCulture);
        }

        private static void ReadInks(XmlElement side, string[] inkNames, string[] libraryNames)
        {
            foreach (XmlElement ink in side.SelectNodes("Ink"))
            {
                // The slot must be below MAX_INK_UNITS. A missing name or library stays null in
                // its array.
                int slot = int.Parse(ink.GetAttribute("slot"), CultureInfo.InvariantCulture);
                inkNames[slot] = XmlDataFile.GetAttribute(ink, "name");
                libraryNames[slot] = XmlDataFile.GetAttribute(ink, "library");
            }
        }
    }
}
