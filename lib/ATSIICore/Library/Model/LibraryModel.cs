using System;
using System.Collections;

namespace ATSIICore.Library.Model
{
    /// <summary>
    /// The items of a library screen: their names, the selected one, and the checks on names.
    /// </summary>
    public abstract class LibraryModel
    {
        private int m_iItemListIndex = -1;

        protected LibraryModel()
        {
        }

        public abstract string GetFileFilterString(bool bForImport);

        public abstract ArrayList GetItemNames();

        public abstract void ReloadItemNames();

        public abstract void RenameLibraryItem(string strCurrentName, string strNewName);

        public abstract string GetLibraryType();

        public abstract void RemoveLibraryItem(string name);

        public abstract bool CanRemoveLibraryItem(string strName);

        /// <summary>
        /// Index of the selected name in GetItemNames(), -1 when none is selected.
        /// </summary>
        public virtual int ItemListIndex
        {
            get
            {
                return m_iItemListIndex;
            }
            set
            {
                m_iItemListIndex = value;
            }
        }

        public virtual bool IsItemSelectionListSelected
        {
            get
            {
                return ItemListIndex >= 0;
            }
        }

        /// <summary>
        /// A name is invalid when it is empty or already in the library (whatever its case).
        /// </summary>
        public virtual bool IsInvalidItemName(string name)
        {
            if (name == null || name.Trim().Length == 0)
            {
                return true;
            }
            foreach (object item in GetItemNames())
            {
                if (String.Equals(name.Trim(), Convert.ToString(item), StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the selected item, or throws when the library says it cannot be removed.
        /// </summary>
        public virtual void RemoveSelectedItem()
        {
            string strName = (string)GetItemNames()[ItemListIndex];
            if (!CanRemoveLibraryItem(strName))
            {
                throw new ApplicationException(String.Format("{0} [{1}] cannot be removed.", GetLibraryType(), strName));
            }
            RemoveLibraryItem(strName);
        }
    }
}
