/*
 * Shows a print page where the user picks a printer, a copy count and a page range, previews the
 * first chosen page, and prints each chosen page by rendering it to a bitmap and scaling it into
 * the paper margins. LoadDatas fills the controls from the PrintData held in DataObject.
 * GetPageNums turns the radio buttons and range text into 1-based page numbers, and both the
 * preview and the Print button use them. RenderPage asks the document for a page image and pumps
 * the message loop until the renderer raises ImageRendered or ten seconds pass. The PrintPage
 * handler keeps a counter into the page list so that each callback draws the next page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PdfEditor.Base;
using PdfEditor.Forms;
using PdfEditor.Utils;
using WUL.Ctrls;
using WUL.Localization;

namespace PdfEditor.Controls
{
    /// <summary>
    /// "Print" page of the File panel: printer, copies and page range with a preview of the first
    /// page to print; prints through System.Drawing.Printing. QuickPrint prints the pages of the
    /// PrintData to the default printer without asking.
    /// </summary>
    [ToolboxItem(true)]
    public class PrintControl : GUserControl, IFileTabControl
    {
        // Pages are rendered for the printer at this resolution.
        const int PrintDpi = 150;

        private GLabel lblTitle;
        private GLabel lblPrinter;
        private GComboBox cbPrinter;
        private GLabel lblCopies;
        private GSpinEdit spinCopies;
        private GRadioButton rbAllPages;
        private GRadioButton rbPages;
        private GEdit edtPages;
        private GButton btnPrint;
        private GImage imgPreview;

        public PrintControl()
        {
            this.lblTitle = new GLabel() { AutoSize = true, Location = new Point(26, 32), Text = ML.GetText("Print_Title", "Print") };
            this.lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.lblTitle.ForeColor = SystemColors.ControlDarkDark;
            this.lblPrinter = new GLabel() { AutoSize = true, Location = new Point(29, 72), Text = ML.GetText("Print_Printer", "Printer:") };
            this.cbPrinter = new GComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 69), Size = new Size(200, 21) };
            this.lblCopies = new GLabel() { AutoSize = true, Location = new Point(29, 104), Text = ML.GetText("Print_Copies", "Copies:") };
            this.spinCopies = new GSpinEdit() { Location = new Point(110, 101), Size = new Size(60, 21) };
            this.spinCopies.Minimum = 1;
            this.spinCopies.Maximum = 999;
            this.rbAllPages = new GRadioButton() { AutoSize = true, Location = new Point(29, 136), Text = ML.GetText("Print_AllPages", "All pages") };
            this.rbPages = new GRadioButton() { AutoSize = true, Location = new Point(29, 164), Text = ML.GetText("Print_Pages", "Pages:") };
            this.edtPages = new GEdit() { Location = new Point(110, 162), Size = new Size(200, 21) };
            this.btnPrint = new GButton() { Location = new Point(29, 200), Size = new Size(100, 32), Text = ML.GetText("Print_Print", "Print") };
            this.imgPreview = new GImage() { Location = new Point(340, 69), Size = new Size(240, 320), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
            // Typing a range selects the Pages option, so the typed text is what GetPageNums
            // reads.
            this.edtPages.TextChanged += delegate { this.rbPages.Checked = true; };
            // The preview refreshes when the option changes, but range edits only refresh it on
            // LostFocus rather than on every keystroke, because each refresh waits for the
            // renderer.
            this.rbAllPages.CheckedChanged += delegate { this.ShowPreview(); };
            this.edtPages.LostFocus += delegate { this.ShowPreview(); };
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            foreach (GControl c in new GControl[] { this.lblTitle, this.lblPrinter, this.cbPrinter, this.lblCopies, this.spinCopies,
                this.rbAllPages, this.rbPages, this.edtPages, this.btnPrint, this.imgPreview })
            {
                this.GControls.Add(c);
            }
            this.Name = "PrintControl";
            this.PageMininumSize = new Size(600, 400);
        }

        #region IFileTabControl 成员
        /// <summary>
        /// The PrintData to print.
        /// </summary>
        public object DataObject { get; set; }

        public void Reload()
        {
            this.LoadDatas();
        }

        public Size PageMininumSize { get; set; }
        #endregion

        private PrintData Data
        {
            // Null whenever DataObject is not a PrintData; GetPageNums then returns null and the
            // preview stays empty.
            get { return this.DataObject as PrintData; }
        }

        /// <summary>
        /// Fills the printers and the page range from the PrintData.
        /// </summary>
        public void LoadDatas()
        {
            this.cbPrinter.Items.Clear();
            // A fresh PrinterSettings carries the default printer's name, which becomes the
            // initial selection.
            string defaultPrinter = new PrinterSettings().PrinterName;
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                this.cbPrinter.Items.Add(printer);
            }
            this.cbPrinter.SelectedItem = defaultPrinter;
            // The copy count resets to one on every load.
            this.spinCopies.Value = 1;
            PrintData data = this.Data;
            if (data != null && data.PageNums != null && data.PageNums.Count > 0)
            {
                // The PrintData's page numbers become the range text, which GetPageNums must parse
                // back.
                this.edtPages.Text = CommonTools.SortToString(data.PageNums);
                this.rbPages.Checked = true;
            }
            else
            {
                // Clearing the text can raise TextChanged and check Pages, so All pages is checked
                // after it to win.
                this.edtPages.Text = string.Empty;
                this.rbAllPages.Checked = true;
            }
            // As the File panel's Print tab, Print follows the document's permission to print.
            this.btnPrint.Enabled = data != null && data.EditorProj != null && data.EditorProj.Loaded
                && data.EditorProj.PermissionInstance.IsPrinting;
            // Runs last, so the preview matches the option and text just set.
            this.ShowPreview();
        }

        /// <summary>
        /// Prints the pages of the PrintData once on the default printer.
        /// </summary>
        public void QuickPrint()
        {
            PrintData data = this.Data;
            // The page numbers go to Print as given, with no printer name, so PrintDocument keeps
            // the default printer, and one copy is printed.
            this.Print(data.PageNums, null, 1);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            List<int> pages = this.GetPageNums();
            // Null means an invalid range or no loaded document; the list is empty for text like
            // ",," or a document with no pages.
            if (pages == null || pages.Count == 0)
            {
                MsgForm.ShowMsg(this.FindForm(), ML.GetText("Info_SomePageNumInvalid", "Please enter a valid page range."));
                return;
            }
            // A null selection passes no printer name, so the default printer stays in place; the
            // spin range of 1 to 999 fits in a short.
            this.Print(pages, this.cbPrinter.SelectedItem as string, (short)this.spinCopies.Value);
            EditorForm ef = this.FindForm() as EditorForm;
            if (ef != null)
            {
                // Runs after Print returns, including after a printer error message.
                ef.HideFilePanel();
            }
        }

        /// <summary>
        /// The 1-based page numbers chosen: all pages, or a list like "1-3,5"; null when the list
        /// is not valid.
        /// </summary>
        private List<int> GetPageNums()
        {
            PrintData data = this.Data;
            if (data == null || data.EditorProj == null || !data.EditorProj.Loaded)
            {
                return null;
            }
            // The page count is the upper bound for every range part.
            int count = data.EditorProj.Document.PageCount;
            List<int> pages = new List<int>();
            if (this.rbAllPages.Checked)
            {
                for (int i = 1; i <= count; i++)
                {
                    pages.Add(i);
                }
                return pages;
            }
            // Example with 10 pages: "1-3,5" gives parts "1-3" and "5", yielding 1,2,3,5. Order is
            // kept and duplicates are not removed, so "3,1" gives 3,1 and "1-2,2" prints page 2
            // twice.
            foreach (string part in this.edtPages.Text.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] ends = part.Split('-');
                int from, to;
                // A single number parses ends[0] as both from and to. "2-1", "0", "11", "1-2-3",
                // "-3" and "a" each make the whole list invalid.
                if (ends.Length > 2 || !int.TryParse(ends[0].Trim(), out from) || !int.TryParse(ends[ends.Length - 1].Trim(), out to)
                    || from < 1 || to > count || from > to)
                {
                    return null;
                }
                for (int i = from; i <= to; i++)
                {
                    pages.Add(i);
                }
            }
            return pages;
        }

        private void ShowPreview()
        {
            List<int> pages = this.GetPageNums();
            // The old image is disposed only after the picture box holds its replacement.
            Image old = this.imgPreview.Image;
            this.imgPreview.Image = pages == null || pages.Count == 0 ? null
                : this.RenderPage(this.Data.EditorProj.Document.Pages[pages[0] - 1], this.imgPreview.Size);
            if (old != null)
            {
                old.Dispose();
            }
        }

        /// <summary>
        /// Renders a whole page to fit the size and waits for the renderer; the message loop keeps
        /// running meanwhile, as the page views hand their images over through it.
        /// </summary>
        private Bitmap RenderPage(LibPdfPage page, Size size)
        {
            PdfDocument doc = this.Data.EditorProj.Document;
            // Set by the ImageRendered handler; it stays null if the request fails or times out.
            Bitmap bitmap = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                RenderPageNotify notify = new RenderPageNotify(doc.GetPagesRender());
                notify.ImageRendered += delegate(object sender, PageRenderEventArgs e)
                {
                    bitmap = e.RenderBitmap.Bitmap;
                    done.Set();
                };
                // When the request is refused, null comes back. The preview then shows nothing,
                // and printing leaves that page blank.
                if (!doc.GetPagePreviewImage(page, size, notify))
                {
                    return null;
                }
                Stopwatch watch = Stopwatch.StartNew();
                // Polls every 20 ms and runs DoEvents in between, giving up after 10000 ms.
                while (!done.WaitOne(20) && watch.ElapsedMilliseconds < 10000)
                {
                    Application.DoEvents();
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Prints the pages (1-based numbers), each fitted into the margins of the paper.
        /// </summary>
        private void Print(List<int> pageNums, string printerName, short copies)
        {
            PrintData data = this.Data;
            PdfDocument doc = data.EditorProj.Document;
            using (PrintDocument printDoc = new PrintDocument())
            {
                if (!string.IsNullOrEmpty(printerName))
                {
                    printDoc.PrinterSettings.PrinterName = printerName;
                }
                printDoc.PrinterSettings.Copies = copies;
                printDoc.DocumentName = Path.GetFileName(data.EditorProj.FileName);
                // Shared by every PrintPage callback of this job; it indexes pageNums from 0.
                int next = 0;
                printDoc.PrintPage += delegate(object sender, PrintPageEventArgs e)
                {
                    // Example: with 1-inch margins on letter paper, the bounds are 650 by 900
                    // hundredths, so the page is rendered at 975 by 1350 pixels.
                    Rectangle bounds = e.MarginBounds;
                    // Margin bounds are in hundredths of an inch.
                    Size size = new Size(bounds.Width * PrintDpi / 100, bounds.Height * PrintDpi / 100);
                    using (Bitmap bitmap = this.RenderPage(doc.Pages[pageNums[next] - 1], size))
                    {
                        if (bitmap != null)
                        {
                            // The scale maps bitmap pixels back into the margin area and keeps the
                            // aspect ratio. Example: a 975 by 1262 bitmap gives min(0.667, 0.713)
                            // = 0.667, so it is drawn at 650 by 841 and centred 29.5 down.
                            float scale = Math.Min((float)bounds.Width / bitmap.Width, (float)bounds.Height / bitmap.Height);
                            SizeF drawSize = new SizeF(bitmap.Width * scale, bitmap.Height * scale);
                            e.Graphics.DrawImage(bitmap, bounds.Left + (bounds.Width - drawSize.Width) / 2, bounds.Top + (bounds.Height - drawSize.Height) / 2,
                                drawSize.Width, drawSize.Height);
                        }
                    }
                    // Advances even when rendering failed, so that page number leaves a blank page
                    // and the job still ends.
                    next++;
                    // Printing stops once every entry of pageNums has had a callback.
                    e.HasMorePages = next < pageNums.Count;
                };
                try
                {
                    // Runs the PrintPage callbacks, each of which waits in RenderPage.
                    printDoc.Print();
                }
                catch (InvalidPrinterException ex)
                {
                    // No printer (or the chosen one is gone): the user is told, nothing is printed.
                    MsgForm.ShowMsg(this.FindForm(), ex.Message);
                }
            }
        }
    }
}
