using System.IO;
using System.Xml;

namespace ATSIICore.Util
{
    /// <summary>
    /// Reading of the plain XML data files in the data folder.
    /// </summary>
    internal static class XmlDataFile
    {
        /// <summary>
        /// The root element of the file; a file that does not exist reads as an empty root.
        /// </summary>
        public static XmlElement LoadRoot(string fileName, string rootName)
        {
            XmlDocument document = new XmlDocument();
            if (File.Exists(fileName))
            {
                document.Load(fileName);
            }
            else
            {
                document.AppendChild(document.CreateElement(rootName));
            }
            return document.DocumentElement;
        }

        /// <summary>
        /// The attribute's value, or null when the element has no such attribute.
        /// </summary>
        public static string GetAttribute(XmlElement element, string name)
        {
            XmlAttribute attribute = element.GetAttributeNode(name);
            return attribute == null ? null : attribute.Value;
        }
    }
}
