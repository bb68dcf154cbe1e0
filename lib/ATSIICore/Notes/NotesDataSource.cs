using System;
using System.Collections;

namespace ATSIICore.Notes
{
    /// <summary>
    /// The predefined notes of the installation.
    /// </summary>
    public abstract class NotesDataSource
    {
        /// <summary>
        /// The job notes (Note objects).
        /// </summary>
        public abstract ArrayList GetJobNotes();

        /// <summary>
        /// The job note with that text.
        /// </summary>
        public abstract Note GetJobNoteByNoteText(string strNoteText);

        public virtual Note GetSheetNoteByNoteText(string strNoteText) { throw new NotSupportedException(); }

        public virtual ArrayList GetSheetNotes() { throw new NotSupportedException(); }

        public virtual void RemoveNote(Note note) { throw new NotSupportedException(); }

        public virtual int StoreNote(Note note) { throw new NotSupportedException(); }
    }
}
