using System.Drawing;
using System.Windows.Forms;

namespace PdfEditor.Forms
{
    /// <summary>
    /// Borderless progress strip the main window lays over its status bar while it loads or
    /// saves a document; the owner sets Owner, Location and Width before ShowProgress.
    /// </summary>
    public class ProgressFormNoBorder : ProgressForm
    {
        public ProgressFormNoBorder()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.FullSkin = false;
            this.StartPosition = FormStartPosition.Manual;
            this.MinimumSize = Size.Empty;
            this.ClientSize = new Size(this.ClientSize.Width, 16);
            this.lblCaption.Visible = false;
            this.progressBar.Dock = DockStyle.Fill;
            this.Name = "ProgressFormNoBorder";
        }

        /// <summary>
        /// Shows the strip modally over its Owner.
        /// </summary>
        public DialogResult ShowProgress(bool showCancel, string caption)
        {
            return ShowProgress(this.Owner, showCancel, caption);
        }
    }
}
