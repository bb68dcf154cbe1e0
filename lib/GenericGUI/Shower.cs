using System;
using System.Windows.Forms;

namespace GenericGUI
{
    /// <summary>
    /// Shows the message boxes, dialogs and file dialogs of a screen, owned by the screen's form
    /// (or by no form when it was made with null).
    /// </summary>
    public class Shower
    {
        private readonly Form m_frmParent;

        public Shower(Form frmParent)
        {
            m_frmParent = frmParent;
        }

        /// <summary>
        /// Returns true when the user answers Yes.
        /// </summary>
        public virtual bool PopupYesNoMessageBox(string message, string title)
        {
            return MessageBox.Show(m_frmParent, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public virtual DialogResult PopupYesNoCancelMessageBox(string message, string title)
        {
            return MessageBox.Show(m_frmParent, message, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Shows the exception's message, followed by the message of its inner exception when it has one.
        /// </summary>
        public virtual void PopupErrorMessageBox(Exception ex)
        {
            string strMessage = ex.Message;
            if (ex.InnerException != null)
            {
                strMessage += "\r\n\r\n" + ex.InnerException.Message;
            }
            MessageBox.Show(m_frmParent, strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public virtual void PopupErrorMessageBox(string strErrorText, string strErrorDetail)
        {
            string strMessage = strErrorText;
            if (!String.IsNullOrEmpty(strErrorDetail))
            {
                strMessage += "\r\n\r\n" + strErrorDetail;
            }
            MessageBox.Show(m_frmParent, strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public virtual void PopupMessageBox(string message)
        {
            MessageBox.Show(m_frmParent, message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows the form modally and returns when it closes (or is disposed).
        /// </summary>
        public virtual DialogResult PopupDialogAndBlock(Form form)
        {
            bool bParentEnabled = m_frmParent != null && m_frmParent.Enabled;
            // A dialog that hides itself (the job notes' Close) ends with Cancel, as on .NET; on
            // Mono the screens behind it would stay disabled.
            EventHandler onHidden = delegate
            {
                if (!form.Visible && form.Modal && form.DialogResult == DialogResult.None)
                {
                    form.DialogResult = DialogResult.Cancel;
                }
            };
            form.VisibleChanged += onHidden;
            DialogResult result = form.ShowDialog(m_frmParent);
            form.VisibleChanged -= onHidden;
            // Mono leaves the parent disabled when the dialog was disposed (the editor's Done and
            // Cancel) instead of closed.
            if (bParentEnabled && form.IsDisposed)
            {
                m_frmParent.Enabled = true;
            }
            return result;
        }

        /// <summary>
        /// Asks where to export, proposing strDefaultFileName. Returns null when the user cancels.
        /// </summary>
        public virtual string PopupExportFileDialogWithDefaultFileName(string fileFilter, string strDefaultFileName)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = "Export";
                dialog.Filter = fileFilter;
                dialog.FileName = strDefaultFileName;
                dialog.OverwritePrompt = true;
                if (dialog.ShowDialog(m_frmParent) == DialogResult.OK)
                {
                    return dialog.FileName;
                }
                return null;
            }
        }

        /// <summary>
        /// Asks for a file to import. Returns null when the user cancels.
        /// </summary>
        public virtual string PopupImportFileDialog(string fileFilter, string libraryType)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Import " + libraryType;
                dialog.Filter = fileFilter;
                dialog.CheckFileExists = true;
                if (dialog.ShowDialog(m_frmParent) == DialogResult.OK)
                {
                    return dialog.FileName;
                }
                return null;
            }
        }
    }
}
