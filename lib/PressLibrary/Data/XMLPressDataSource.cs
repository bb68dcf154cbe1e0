using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using ATSIICore.Util;
using PressInterface;

namespace PressLibrary.Data
{
    /// <summary>
    /// Presses read from an XML file:
    /// &lt;Presses&gt;&lt;Press name="..." type="ePerfected" inkUnits="8" tumbler="5"/&gt;...&lt;/Presses&gt;
    /// type is a member name of EPressType; tumbler is given for ePerfected and ePerfectedWeb only.
    /// </summary>
    public class XMLPressDataSource : PressDataSource
    {
        private readonly ArrayList m_presses = new ArrayList();

        public XMLPressDataSource(string fileName)
        {
            XmlElement root = XmlDataFile.LoadRoot(fileName, "Presses");
            foreach (XmlElement element in root.SelectNodes("Press"))
            {
                m_presses.Add(CreatePress(element));
            }
        }

        private static Press CreatePress(XmlElement element)
        {
            string name = element.GetAttribute("name");
            EPressType pressType = (EPressType)Enum.Parse(typeof(EPressType), element.GetAttribute("type"));
            int inkUnits = int.Parse(element.GetAttribute("inkUnits"), CultureInfo.InvariantCulture);

            if (pressType == EPressType.ePerfected || pressType == EPressType.ePerfectedWeb)
            {
                int tumbler = int.Parse(element.GetAttribute("tumbler"), CultureInfo.InvariantCulture);
                return new PressPerfected(name, pressType, inkUnits, tumbler);
            }
            return new Press(name, pressType, inkUnits);
        }

        /// <summary>
        /// The names in file order; the list is a new copy on each call.
        /// </summary>
        public override ArrayList ListPressNames()
        {
            ArrayList names = new ArrayList();
            foreach (Press press in m_presses)
            {
                names.Add(press.Name);
            }
            return names;
        }

        public override Press LoadPress(string name)
        {
            foreach (Press press in m_presses)
            {
                if (press.Name == name)
                {
                    return press;
                }
            }
            return null;
        }
    }
}
