using System.IO;

namespace ATSIICore.Notes
{
    /// <summary>
    /// Makes the notes data source of the installation (Notes.xml in the data folder).
    /// </summary>
    public class NotesDataSourceFactory
    {
        public virtual NotesDataSource CreateTemplateNotesDataSource()
        {
            return new XMLNotesDataSource(Path.Combine(new ConfigurationSettings().DataFolder, "Notes.xml"));
        }
    }
}
