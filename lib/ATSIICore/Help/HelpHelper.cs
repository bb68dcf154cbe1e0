using System;
using System.Windows.Forms;
using XRite.Help.UI;

namespace ATSIICore.Help
{
    /// <summary>
    /// Makes the help events of the program's screens, on the pages under the help folder.
    /// Backslashes in page paths are turned into forward slashes, which every system reads.
    /// </summary>
    public static class HelpHelper
    {
        private const string HELP_FOLDER = "JobTypeEditor/";

        /// <summary>
        /// The help event of htmFile, a page of this program's help folder.
        /// </summary>
        public static HelpEvent CreateHelpEvent(Type type, Control control, string htmFile)
        {
            return CreateHelpEventWithOutApplicationName(type, control, ApplicationOptions.Instance.HelpFileLocation + HELP_FOLDER + htmFile);
        }

        /// <summary>
        /// The help event of the page at path.
        /// </summary>
        public static HelpEvent CreateHelpEventWithOutApplicationName(Type type, Control control, string path)
        {
            return new HelpEvent(path.Replace('\\', '/'));
        }
    }
}
