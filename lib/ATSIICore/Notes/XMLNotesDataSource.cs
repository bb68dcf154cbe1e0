using System.Collections;
using System.Xml;
using ATSIICore.Util;

namespace ATSIICore.Notes
{
    /// <summary>
    /// Job notes read from an XML file: &lt;Notes&gt;&lt;JobNote&gt;text&lt;/JobNote&gt;...&lt;/Notes&gt;
    /// </summary>
    public class XMLNotesDataSource : NotesDataSource
    {
        private readonly ArrayList m_jobNotes = new ArrayList();

        public XMLNotesDataSource(string fileName)
        {
            XmlElement root = XmlDataFile.LoadRoot(fileName, "Notes");
            foreach (XmlElement element in root.SelectNodes("JobNote"))
            {
                m_jobNotes.Add(new Note(element.InnerText.Trim()));
            }
        }

        /// <summary>
        /// The job notes in file order; the list is a new copy on each call.
        /// </summary>
        public override ArrayList GetJobNotes()
        {
            return new ArrayList(m_jobNotes);
        }

        /// <summary>
        /// The job note with that text. A text that is not (or no longer) among the predefined
        /// notes, e.g. from an imported template, still gives a note, so the template keeps it.
        /// </summary>
        public override Note GetJobNoteByNoteText(string strNoteText)
        {
            int index = m_jobNotes.IndexOf(new Note(strNoteText));
            return index >= 0 ? (Note)m_jobNotes[index] : new Note(strNoteText);
        }
    }
}
