using System;

namespace ATSIICore.Notes
{
    /// <summary>
    /// A job note (tag) of a project template. Notes are equal when their texts are, and sort by
    /// text.
    /// </summary>
    public class Note : IComparable
    {
        private readonly string m_strText;

        public Note(string text)
        {
            m_strText = text;
        }

        public string Text
        {
            get { return m_strText; }
        }

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                // A null sorts before every note.
                return 1;
            }
            // Comparing with anything but a Note throws InvalidCastException.
            string other = ((Note)obj).m_strText;
            int result = String.Compare(m_strText, other, StringComparison.CurrentCulture);
            // The ordinal tie-break orders texts the culture treats as equal, so CompareTo returns
            // 0 only where Equals is true.
            return result != 0 ? result : String.CompareOrdinal(m_strText, other);
        }

        public override bool Equals(object obj)
        {
            Note other = obj as Note;
            return other != null && m_strText == other.m_strText;
        }

        public override int GetHashCode()
        {
            // A null text hashes to 0, and two notes with null text are equal.
            return m_strText == null ? 0 : m_strText.GetHashCode();
        }

        public override string ToString()
        {
            return m_strText;
        }
    }
}
