using System;
using System.Collections;
using PressInterface;

namespace PressLibrary.Data
{
    /// <summary>
    /// The presses of the installation.
    /// </summary>
    public abstract class PressDataSource
    {
        public abstract ArrayList ListPressNames();

        /// <summary>
        /// The press of that name, or null when there is none.
        /// </summary>
        public abstract Press LoadPress(string name);

        public virtual bool CanRemovePress(string name) { throw new NotSupportedException(); }

        public virtual void RemovePress(string name) { throw new NotSupportedException(); }

        public virtual int StorePress(Press press) { throw new NotSupportedException(); }

        public virtual int RenamePress(string strCurrentName, string strNewName) { throw new NotSupportedException(); }
    }
}
