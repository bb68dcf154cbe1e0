using System.Collections;
using System.Xml;
using ATSIICore.Util;

namespace ColorBar
{
    /// <summary>
    /// Colour bars read from an XML file:
    /// &lt;ColorBars&gt;&lt;ColorBar name="..." patches="..."/&gt;...&lt;/ColorBars&gt;
    /// </summary>
    public class XMLColorBarDataSource : ColorBarDataSource
    {
        private readonly ArrayList m_names = new ArrayList();

        public XMLColorBarDataSource(string fileName)
        {
            XmlElement root = XmlDataFile.LoadRoot(fileName, "ColorBars");
            foreach (XmlElement colorBar in root.SelectNodes("ColorBar"))
            {
                m_names.Add(colorBar.GetAttribute("name"));
            }
        }

        /// <summary>
        /// The names in file order; the list is a new copy on each call.
        /// </summary>
        public override ArrayList ListColorBarNames()
        {
            return new ArrayList(m_names);
        }
    }
}
