// Small working replacement of the maker's shared library XRite.Help.UI.HelpEvent.
namespace XRite.Help.UI
{
    /// <summary>
    /// Shows one help page in a window.
    /// </summary>
    public class HelpEvent
    {
        private readonly string m_htmFile;

        public HelpEvent()
        {
        }

        public HelpEvent(string htmFile)
        {
            m_htmFile = htmFile;
        }

        /// <summary>Shows the page this event was made for; does nothing when it has none.</summary>
        public virtual void DisplayHelpDialog()
        {
            if (string.IsNullOrEmpty(m_htmFile))
            {
                return;
            }
            using (HelpDialog dialog = new HelpDialog(m_htmFile))
            {
                dialog.ShowDialog();
            }
        }
    }
}
