using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;
using WUL.Localization;

namespace PdfEditor.Forms
{
    /// <summary>
    /// Asks for a page number between 1 and the page count, starting at the current page.
    /// </summary>
    public class GotoPageForm : BaseDialogForm
    {
        private GLabel lblPage;
        private GSpinEdit spinPage;
        private GButton btnOk;
        private GButton btnCancel;

        private GotoPageForm(int pageCount, int currentIndex)
        {
            this.SuspendLayout();
            this.lblPage = this.Place(new GLabel(), 16, 20, 150, string.Format(ML.GetText("Info_GotoPageNumber", "Page number (1 - {0}):"), pageCount));
            // currentIndex is 0-based, so index 0 starts the spin at page 1 of the range 1 to
            // pageCount.
            this.spinPage = this.PlaceSpin(170, 17, 1, pageCount, currentIndex + 1);
            this.btnOk = this.PlaceButton(84, 56, ML.GetText("Info_OK", "&OK"), DialogResult.OK);
            this.btnCancel = this.PlaceButton(165, 56, ML.GetText("Info_Cancel", "&Cancel"), DialogResult.Cancel);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(256, 92);
            this.Name = "GotoPageForm";
            this.Text = ML.GetText("Info_GotoPage", "Go To Page");
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns the 0-based index of the chosen page, or -1 when cancelled.
        /// </summary>
        public static int ShowGotoPageForm(int pageCount, int currentIndex)
        {
            // The spin value is read inside the using, before the form is disposed.
            using (GotoPageForm form = new GotoPageForm(pageCount, currentIndex))
            {
                // The spin is 1-based and the result 0-based, so page 3 returns 2; anything but OK
                // returns -1.
                return form.ShowDialog(Form.ActiveForm) == DialogResult.OK ? (int)form.spinPage.Value - 1 : -1;
            }
        }
    }
}
