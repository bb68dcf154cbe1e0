using System.Collections;

namespace ATSIICore.Inks
{
    /// <summary>
    /// An ordered list of (ink name, colour library name) pairs, one per ink well; an empty well
    /// has null names.
    /// </summary>
    public class ColorNameLibraryCollection
    {
        private readonly ArrayList m_names = new ArrayList();
        private readonly ArrayList m_libraryNames = new ArrayList();

        /// <summary>
        /// Appends one pair per entry of inkNames; libraryNames is read at the same indexes.
        /// </summary>
        public void AddLists(string[] inkNames, string[] libraryNames)
        {
            for (int i = 0; i < inkNames.Length; i++)
            {
                m_names.Add(inkNames[i]);
                m_libraryNames.Add(libraryNames[i]);
            }
        }

        public void Add(string inkName, string libraryName)
        {
            m_names.Add(inkName);
            m_libraryNames.Add(libraryName);
        }

        public int Count
        {
            get { return m_names.Count; }
        }

        public string GetName(int i)
        {
            return (string)m_names[i];
        }

        public string GetLibraryName(int i)
        {
            return (string)m_libraryNames[i];
        }
    }
}
