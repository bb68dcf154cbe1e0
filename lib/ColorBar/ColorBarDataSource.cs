/*
 * An abstract source of colour bars in which subclasses must list the bar names. Every other
 * member throws NotSupportedException unless a subclass overrides it, and the XML source here
 * overrides none of them.
 */
using System;
using System.Collections;
using ATSIICore;

namespace ColorBar
{
    /// <summary>
    /// The colour bars of the installation.
    /// </summary>
    public abstract class ColorBarDataSource
    {
        public abstract ArrayList ListColorBarNames();

        /// <summary>
        /// Each of these defaults fails at the call instead of doing nothing, so an unsupported
        /// rename, removal or store is never silently lost.
        /// </summary>
        public virtual int RenameColorBarDefinition(string strCurrentColorBarName, string strNewColorBarName) { throw new NotSupportedException(); }

        public virtual bool CanRemoveColorBarDefinition(string strName) { throw new NotSupportedException(); }

        public virtual ColorBarDefinition LoadColorBarDefinition(string name) { throw new NotSupportedException(); }

        public virtual void RemoveColorBarDefinition(string name) { throw new NotSupportedException(); }

        public virtual int StoreColorBarDefinition(ColorBarDefinition cbd) { throw new NotSupportedException(); }

        public virtual ColorBarDefinition LoadColorBarDefinition(string name, EColorBarTier tier, bool bIsFront) { throw new NotSupportedException(); }
    }
}
