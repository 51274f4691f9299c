using System;
using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;
using WUL.Localization;

namespace PdfEditor.Forms
{
    /// <summary>
    /// Modal progress dialog for work running on another thread. The worker sets Progress and
    /// ends the dialog with RightClose (OK); Cancel or closing the window gives Cancel. Both may
    /// come before the dialog is on screen: the value is shown and the close done once it is.
    /// </summary>
    public class ProgressForm : BaseDialogForm
    {
        private readonly object sync = new object();
        private bool closeRequested;
        private int progress;

        protected GLabel lblCaption;
        protected ProgressBar progressBar;
        protected GButton btnCancel;

        public ProgressForm()
        {
            this.SuspendLayout();
            this.ClientSize = new Size(400, 100);
            this.lblCaption = this.Place(new GLabel(), 12, 12, 376, "");
            this.progressBar = this.Place(new ProgressBar(), 12, 36, 376, "");
            this.btnCancel = this.PlaceButton(313, 66, ML.GetText("Info_Cancel", "&Cancel"), DialogResult.Cancel);
            this.lblCaption.Anchor = this.progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Name = "ProgressForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// True from the moment the dialog is on screen until it closes.
        /// </summary>
        public bool IsShown
        {
            get;
            private set;
        }

        /// <summary>
        /// Percent done, 0 to 100; may be set from any thread.
        /// </summary>
        public int Progress
        {
            set
            {
                lock (sync)
                {
                    progress = Math.Max(0, Math.Min(100, value));
                    if (IsShown)
                        BeginInvoke(new MethodInvoker(ShowValue));
                }
            }
        }

        /// <summary>
        /// Ends the dialog with OK; may be called from any thread, also before it is shown.
        /// </summary>
        public void RightClose()
        {
            lock (sync)
            {
                closeRequested = true;
                if (IsShown)
                    BeginInvoke(new MethodInvoker(CloseOK));
            }
        }

        /// <summary>
        /// Shows the dialog modally over owner with the caption; the Cancel button only when
        /// showCancel is true.
        /// </summary>
        public DialogResult ShowProgress(IWin32Window owner, bool showCancel, string caption)
        {
            this.lblCaption.Text = caption;
            this.Text = caption;
            this.btnCancel.Visible = showCancel;
            return this.ShowDialog(owner);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            ShowValue();
            lock (sync)
            {
                IsShown = true;
                if (!closeRequested)
                    return;
            }
            CloseOK();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            lock (sync)
            {
                IsShown = false;
            }
            base.OnFormClosed(e);
        }

        private void ShowValue()
        {
            this.progressBar.Value = progress;
        }

        private void CloseOK()
        {
            if (this.Visible)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
