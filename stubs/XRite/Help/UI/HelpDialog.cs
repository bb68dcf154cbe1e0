// Small working replacement of the maker's shared library XRite.Help.UI (the window that shows a help page).
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace XRite.Help.UI
{
    /// <summary>
    /// Shows the text of an HTML help page, its tags stripped, in a read-only text box.
    /// </summary>
    internal class HelpDialog : Form
    {
        public HelpDialog(string htmFile)
        {
            Text = Path.GetFileNameWithoutExtension(htmFile);
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterScreen;

            TextBox tbPage = new TextBox();
            tbPage.Multiline = true;
            tbPage.ReadOnly = true;
            tbPage.ScrollBars = ScrollBars.Vertical;
            tbPage.Dock = DockStyle.Fill;
            tbPage.Text = File.Exists(htmFile) ? ToPlainText(File.ReadAllText(htmFile)) : "Help page not found: " + htmFile;

            Button btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.Dock = DockStyle.Bottom;
            btnClose.DialogResult = DialogResult.Cancel;
            CancelButton = btnClose;

            Controls.Add(tbPage);
            Controls.Add(btnClose);
            // Focus on the button, so the page text is not shown all selected.
            ActiveControl = btnClose;
        }

        private static string ToPlainText(string html)
        {
            string text = Regex.Replace(html, @"<(script|style|head)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<\s*(br|/p|/h\d|/li|/tr|/div)[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", "");
            text = WebUtility.HtmlDecode(text);
            text = Regex.Replace(text, @"[ \t]+", " ");
            text = Regex.Replace(text, @"\s*\n\s*(\n\s*)+", "\r\n\r\n");
            return text.Trim().Replace("\r\n", "\n").Replace("\n", "\r\n");
        }
    }
}
