/*
 * Answers colour-library queries from an XML tree that the constructor loads once. No method here
 * writes to the tree, so the editing members of the base class still throw NotSupportedException.
 * Libraries and colours are found by linear scans that compare the name attribute exactly and stop
 * at the first match, so a repeated name later in the file is never reached.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using ATSIICore.Targets;
using ATSIICore.Util;
using ColorBar;
using XRite.ColorEnumerations;

namespace ATSIICore.ColorLibrary
{
    /// <summary>
    /// Colour libraries read from an XML file:
    /// <code>
    /// &lt;ColorLibraries&gt;
    ///   &lt;Library name="..."&gt;
    ///     &lt;Color name="..." kind="process|spot|paper" illumObs="eIllumD50_2" densityStatus="eDS_T" L=".." a=".." b=".."/&gt;
    ///     &lt;Color name="..." kind="paper" illumObs=".." densityStatus=".." refl="36 reflectances, 380..730 nm every 10 nm"/&gt;
    ///   &lt;/Library&gt;
    /// &lt;/ColorLibraries&gt;
    /// </code>
    /// Each colour keeps the illuminant/observer and density status it was measured under,
    /// whatever the conditions the source was made for, so a project can tell whether it fits.
    /// </summary>
    public class XMLColorDataSource : ColorDataSource
    {
        private const string KIND_PROCESS = "process";
        private const string KIND_PAPER = "paper";

        private readonly XmlElement m_root;

        public XMLColorDataSource(string fileName)
        {
            m_root = XmlDataFile.LoadRoot(fileName, "ColorLibraries");
        }

        public override ArrayList ListColorGroupNames()
        {
            ArrayList names = new ArrayList();
            foreach (XmlElement library in m_root.SelectNodes("Library"))
            {
                names.Add(library.GetAttribute("name"));
            }
            return names;
        }

        public override ArrayList ListTargetColorNames(string strColorGroupName, EPatchType patchType)
        {
            ArrayList names = new ArrayList();
            // An unknown library name yields an empty list rather than an exception.
            XmlElement library = FindLibrary(strColorGroupName);
            if (library != null)
            {
                bool bPaper = (patchType == EPatchType.PaperColorLibrary);
                foreach (XmlElement color in library.SelectNodes("Color"))
                {
                    // A colour is paper only when kind is exactly "paper". Any other kind,
                    // including "Paper" or a missing attribute (GetAttribute gives ""), is listed
                    // as an ink.
                    if ((color.GetAttribute("kind") == KIND_PAPER) == bPaper)
                    {
                        names.Add(color.GetAttribute("name"));
                    }
                }
            }
            return names;
        }

        public override TargetColor LoadTargetColor(string strColorName, string strColorGroupName)
        {
            XmlElement color = FindColor(strColorName, strColorGroupName);
            if (color == null)
            {
                throw new ApplicationException(String.Format("Color [{0}] not found in Color Library [{1}]", strColorName, strColorGroupName));
            }
            // Only kind exactly "process" marks a process ink; spot, paper and every other kind
            // pass false.
            return new TargetColor(strColorName, strColorGroupName, ReadColorData(color), color.GetAttribute("kind") == KIND_PROCESS);
        }

        public override bool HasTargetColor(string strColorName, string strColorGroupName)
        {
            return FindColor(strColorName, strColorGroupName) != null;
        }

        private static ColorData ReadColorData(XmlElement color)
        {
            // Enum.Parse is case-sensitive here, so the attribute must spell the member name
            // exactly. A missing attribute reads as "" and makes Enum.Parse throw.
            EIllumObs illumObs = (EIllumObs)Enum.Parse(typeof(EIllumObs), color.GetAttribute("illumObs"));
            EDensityStatus densityStatus = (EDensityStatus)Enum.Parse(typeof(EDensityStatus), color.GetAttribute("densityStatus"));

            // When a refl attribute is found it takes precedence, and the L, a and b attributes
            // are not read.
            string refl = XmlDataFile.GetAttribute(color, "refl");
            if (refl != null)
            {
                // The values are split on spaces, tabs and line breaks with empty entries dropped,
                // so "0.1  0.2\n0.3" gives three values. Their count is not checked here, so the
                // array is as long as the list in the file.
                string[] parts = refl.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                double[] refls = new double[parts.Length];
                for (int i = 0; i < parts.Length; i++)
                {
                    // Invariant culture makes "0.5" parse the same on systems whose decimal
                    // separator is a comma.
                    refls[i] = double.Parse(parts[i], CultureInfo.InvariantCulture);
                }
                return new ColorData(refls, illumObs, densityStatus);
            }

            // Without refl, each of L, a and b must be present and numeric, otherwise double.Parse
            // throws.
            ColorStructs.CIELABCOORD lab = new ColorStructs.CIELABCOORD(
                double.Parse(color.GetAttribute("L"), CultureInfo.InvariantCulture),
                double.Parse(color.GetAttribute("a"), CultureInfo.InvariantCulture),
                double.Parse(color.GetAttribute("b"), CultureInfo.InvariantCulture));
            return new ColorData(lab, illumObs, densityStatus);
        }

        private XmlElement FindLibrary(string strColorGroupName)
        {
            foreach (XmlElement library in m_root.SelectNodes("Library"))
            {
                // The comparison is ordinal and case-sensitive, unlike IsInvalidItemName in
                // LibraryModel, which ignores case.
                if (library.GetAttribute("name") == strColorGroupName)
                {
                    return library;
                }
            }
            return null;
        }

        private XmlElement FindColor(string strColorName, string strColorGroupName)
        {
            XmlElement library = FindLibrary(strColorGroupName);
            if (library != null)
            {
                foreach (XmlElement color in library.SelectNodes("Color"))
                {
                    if (color.GetAttribute("name") == strColorName)
                    {
                        return color;
                    }
                }
            }
            return null;
        }
    }
}
