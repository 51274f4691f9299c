/*
 * Lets the user pick pages of the open document, writes them to a new PDF in the temp folder and
 * opens that file. ShowExtractPageWnd passes in the project and the preselected page numbers
 * before the dialog is shown. On OK, FormClosing parses the chosen input into pageRanges and keeps
 * the dialog open if it is invalid. FormClosed then names the output file and extracts those
 * ranges, and the caller opens the file only if extraction succeeded.
 */
using System.Windows.Forms;
using PdfEditor.BLL;
using static nsPDFEditor_CLR.ClrDocument;
using System.Collections.Generic;
using PdfEditor.Utils;
using WUL.Localization;
using System.IO;

namespace PdfEditor.Forms
{
    public partial class ExtractPageForm : BaseDialogForm
    {
        #region Attributes
        /// <summary>
        /// Built from scratch in FormClosing and read by FormClosed, so it only holds data after a
        /// validated OK.
        /// </summary>
        List<ClrPageRange> pageRanges;
        List<int> pageNums;

        /// <summary>
        /// Stays null unless ExtractPages succeeds, which is what tells ShowExtractPageWnd whether
        /// to open anything.
        /// </summary>
        private string newFileName=null;
        #endregion

        #region Show

        public static void ShowExtractPageWnd(EditorProj proj,List<int> pageNums)
        {
            string newFile = null;
            using (ExtractPageForm f = new ExtractPageForm())
            {
                f.EditorProj = proj;
                // Must be set before ShowDialog, because the Load handler reads it to prefill the
                // fields.
                f.pageNums = pageNums;
                if (f.ShowDialog() == DialogResult.OK) {
                    newFile = f.newFileName;
                }
            }
            // Checked after the using block, so the dialog is already disposed when the new file
            // is opened.
            if (!string.IsNullOrEmpty(newFile))
            {
                EditorFormMgr.Instance.OpenPDFFile(newFile, true);
            }
        }
        #endregion

        #region Construct / Destruct
        private ExtractPageForm()
        {
            InitializeComponent();
        }

        private void ExtractPageForm_Load(object sender, System.EventArgs e)
        {
            lblPageCount.Text = EditorProj.Document.PageCount.ToString();
            if (pageNums != null && pageNums.Count > 0) {
                edtPageRange.Text = CommonTools.SortToString(pageNums);
                // From and To take the first and last list entries as given, not the smallest and
                // largest.
                edtFrom.Text = pageNums[0].ToString();
                edtTo.Text = pageNums[pageNums.Count - 1].ToString();
                rbtnSelectedPage.Checked = true;
            }
        }

        private void ExtractPageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(this.DialogResult == DialogResult.OK) {
                pageRanges = new List<ClrPageRange>();
                int allCount = EditorProj.Document.PageCount;
                if(rbtnFrom.Checked) {
                    // The return code says which box to focus: 1 for From, anything else for To.
                    int errorType = TryParseUint(edtFrom.Text, edtTo.Text, allCount, pageRanges);
                    if (errorType != 0) {
                        MsgForm.ShowMsg(this, ML.GetText("Info_SomePageNumInvalid", "Please enter a valid page range."));
                        if (errorType == 1) {
                            edtFrom.Focus();
                        }
                        else {
                            edtTo.Focus();
                        }
                        e.Cancel = true;
                        return;
                    }
                }
                else{
                    // Covers both the Current Page(s) and Page range options, since choosing
                    // Current Page(s) writes the preselected pages into edtPageRange.
                    if (!GetNumberArray(edtPageRange.Text, allCount, pageRanges)) {
                        MsgForm.ShowMsg(this, ML.GetText("Info_SomePageNumInvalid", "Please enter a valid page range."));
                        edtPageRange.Focus();
                        e.Cancel = true;
                    }
                }
            }
        }

        private void ExtractPageForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK) {
                string tempPath = AppSetting.TempFilePath;
                string newFileName = Path.GetFileNameWithoutExtension(EditorProj.FileName);
                string newFile = null;
                int index = 0;
                // Tries "Pages from <name>.pdf", then "<name>-1.pdf", "<name>-2.pdf" and so on
                // until no file with that name exists.
                do {
                    newFile = Path.Combine(tempPath, string.Format("{0} {1}{2}.pdf", ML.GetText("Info_PageFrom","Pages from"), newFileName, index>0?string.Format("-{0}",index):string.Empty) );
                    ++index;
                } while (File.Exists(newFile));

                ClrExtractParams xParmas = new ClrExtractParams();
                xParmas.FileName = newFile;
                xParmas.Pages = pageRanges;
                if (EditorProj.Document.ExtractPages(xParmas)) {
                    this.newFileName = newFile;
                }
            }
        }
        #endregion

        #region Event

        private void rbtnCurrentPage_CheckedChanged(object sender, System.EventArgs e)
        {
            edtFrom.Enabled = edtTo.Enabled = rbtnFrom.Checked;
            edtPageRange.Enabled = rbtnPageRange.Checked;

            if (rbtnSelectedPage.Checked) {
                // Refills the range text every time Current Page(s) is chosen, replacing any text
                // typed there.
                edtPageRange.Text = CommonTools.SortToString(pageNums);
            }
        }
        #endregion

        #region Private functions
        /// <summary>
        /// Get number array
        /// </summary>
        /// <param name="somePages"> e.g. xx - xx , xxx , xxx</param>
        /// <param name="allPageCount"></param>
        /// <returns> false if the text is invalid or holds no page</returns>
        public static bool GetNumberArray(string somePages, int allPageCount,List<ClrPageRange> pageRanges)
        {
            if (string.IsNullOrEmpty(somePages.Trim())) {
                return false;
            }
            string[] array = somePages.Split(',');
            foreach (string item in array) {
                // An item with a dash must split into exactly two parts, so "1-2-3" fails the
                // whole input.
                if (item.Contains("-")) {
                    string[] startNum = item.Split('-');
                    if (startNum.Length == 2) {
                        int errorType = TryParseUint(startNum[0].Trim(), startNum[1].Trim(), allPageCount,pageRanges);
                        if (errorType == 0)
                            continue;
                    }
                    return false;
                }
                else {
                    // Empty items are skipped, so "1,,3" is accepted.
                    if (!string.IsNullOrEmpty(item.Trim())) {
                        uint pNum;
                        if (uint.TryParse(item.Trim(), out pNum) && pNum > 0 && pNum <= (uint)allPageCount) {
                            // End is exclusive: page 3 becomes Start=3, End=4. For example,
                            // "1,3,7-10" gives {1,2}, {3,4} and {7,11}.
                            pageRanges.Add(new ClrPageRange() { Start=pNum, End=pNum+1});
                        }
                        else {
                            return false;
                        }
                    }
                }
            }

            // Counts everything in the list, so the caller passes an empty list to make this mean
            // at least one page was parsed.
            return pageRanges.Count > 0;
        }
        /// <returns> 0 - success; 1 - start error; 2 - end error </returns>
        private static int TryParseUint(string startString, string endString, int allCount, List<ClrPageRange> pageRanges)
        {
            uint startNum;
            // Both numbers must be in 1..allCount. The start is checked first, so when both are
            // bad the result is 1.
            if (uint.TryParse(startString, out startNum) && startNum > 0 && startNum <= allCount) {
                uint endNum;
                if (uint.TryParse(endString, out endNum) && endNum > 0 && endNum <= allCount) {
                    if (startNum <= endNum) {
                        pageRanges.Add(new ClrPageRange() { Start=startNum, End=endNum+1 });
                    }
                    else {
                        // A reversed range adds one single-page range per page in descending
                        // order. For example, "5-3" gives {5,6}, {4,5} and {3,4}. The loop ends
                        // because endNum is at least 1.
                        for (uint ix = startNum; ix >= endNum; --ix) {
                            pageRanges.Add(new ClrPageRange() { Start=ix, End=ix+1 });
                        }
                    }
                    return 0;
                }
                else {
                    return 2;
                }
            }
            else {
                return 1;
            }
        }
        #endregion
    }
}
