using System;
using System.Collections;
using ATSIICore.Inks;
using ATSIICore.Targets;
using ColorBar;

namespace ATSIICore.ColorLibrary
{
    /// <summary>
    /// The colour libraries (groups) of the installation and their colours.
    /// </summary>
    public abstract class ColorDataSource
    {
        /// <summary>
        /// The names of all colour libraries.
        /// </summary>
        public abstract ArrayList ListColorGroupNames();

        /// <summary>
        /// The colour names of a library: its paper colours for EPatchType.PaperColorLibrary, its
        /// inks (process and spot) for any other patch type.
        /// </summary>
        public abstract ArrayList ListTargetColorNames(string strColorGroupName, EPatchType patchType);

        /// <summary>
        /// The colour of that name in that library; throws when there is none.
        /// </summary>
        public abstract TargetColor LoadTargetColor(string strColorName, string strColorGroupName);

        public abstract bool HasTargetColor(string strColorName, string strColorGroupName);

        public virtual int AddColor(string strGroupName, Ink ink) { throw new NotSupportedException(); }

        public virtual int RenameTargetColor(string strColorGroupName, string strColorName, string strNewColorName) { throw new NotSupportedException(); }

        public virtual int RenameColorGroup(string strCurrentName, string strNewName) { throw new NotSupportedException(); }

        public virtual int AddColorGroup(string strColorGroupName) { throw new NotSupportedException(); }

        public virtual void DeleteColor(string strColorGroupName, string strColorName) { throw new NotSupportedException(); }

        public virtual bool CanDeleteColorGroup(string strColorGroupName) { throw new NotSupportedException(); }

        public virtual bool CanDeleteColor(string strColorGroupName, string strColorName) { throw new NotSupportedException(); }

        public virtual void DeleteColorGroup(string strColorGroupName) { throw new NotSupportedException(); }

        public virtual ArrayList ListInkNames(string strColorGroupName) { throw new NotSupportedException(); }

        public virtual Ink LoadInk(string strColorGroupName, string strColorName) { throw new NotSupportedException(); }

        public virtual InkDefinition LoadInkDefinition(string name) { throw new NotSupportedException(); }

        public virtual int StoreInkDefinition(InkDefinition inkDefn) { throw new NotSupportedException(); }
    }
}
