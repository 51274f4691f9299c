/*
 * Provides a modal dialog that splits the open PDF into several files, either in fixed-size page
 * chunks or at each top-level bookmark. The caller sets EditorProj before the dialog shows,
 * because Load reads it to pick a default output folder. When the user presses OK, FormClosing
 * checks that the chosen mode would give more than one piece and cancels the close if not.
 * FormClosed then builds one page range and one base name per piece, makes the names unique on
 * disk in GetRenames, and hands each range to the document's ExtractPages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PdfEditor.Base;
using WUL.Ctrls;
using PdfEditor.Utils;
using System.IO;
using System.Text;
using WUL.Localization;
using System.Linq;
using PdfEditor.BLL;
using nsPDFEditor_CLR;

namespace PdfEditor.Forms
{
    /// <summary>
    /// Its results are written straight to disk from its closing handlers and are not returned to
    /// the caller.
    /// </summary>
    public class SpliterDocumentForm : BaseDialogForm
    {
        private IContainer components;
        private GButton btnCancel;
        private GButton btnOk;
        private GLabel gLabel1;
        private GRadioButton rbtnNumber;
        private GRadioButton rbtnBookmarks;
        private GLabel gLabel2;
        /// <summary>
        /// Holds the page count per piece when splitting by number; its minimum of 1 keeps the
        /// division in FormClosed from dividing by zero.
        /// </summary>
        private GSpinEdit sedtMaxPages;
        private GLabel gLabel3;
        /// <summary>
        /// Read-only, so it can only be changed through the folder browser.
        /// </summary>
        private GEdit gEditOutputFolder;
        private GButton btnOpenDialog;
        private GLabel gLabel8;
        private GPanel gPanel1;
        private GPanel gPanel2;

        private SpliterDocumentForm()
        {
            InitializeComponent();
        }

        public static void ShowSpliterDocumentWnd(EditorProj Proj)
        {
            // EditorProj must be set before ShowDialog because the Load handler reads it at once.
            using (SpliterDocumentForm frm = new SpliterDocumentForm())
            {
                frm.EditorProj = Proj;
                frm.ShowDialog();
            }
        }

        private void btnOpenDialog_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = AppSetting.ProductName;
                fbd.SelectedPath = gEditOutputFolder.Text;
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    gEditOutputFolder.Text = fbd.SelectedPath;
                    // The chosen folder is also saved as the default for new, unsaved documents.
                    AppSetting.Insance.DefaultPdfFolder = fbd.SelectedPath;
                }
            }
        }

        private void SpliterDocumentForm_Load(object sender, EventArgs e)
        {
            if (EditorProj.IsNewFile)
            {
                gEditOutputFolder.Text = AppSetting.Insance.DefaultPdfFolder;
            }
            else
            {
                gEditOutputFolder.Text = Path.GetDirectoryName(EditorProj.FileName);
            }

            // The spin edit has no real upper limit; the page count is checked only when the
            // dialog closes.
            sedtMaxPages.Maximum = int.MaxValue;
        }

        private void SpliterDocumentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                if (rbtnNumber.Checked)
                {
                    // A limit that reaches or passes the page count would give a single piece, so
                    // the close is cancelled. For example, a 20-page document with a limit of 20
                    // is refused.
                    if (sedtMaxPages.Value >= EditorProj.Document.PageCount)
                    {
                        StringBuilder sb = new StringBuilder();
                        // A limit of 1 can only get here when the document has at most one page.
                        if (sedtMaxPages.Value == 1)
                        {
                            sb.AppendLine(ML.GetText("Info_OnlyOnePage", "The document can't be split because it is already 1 page."));
                        }
                        else
                        {
                            sb.AppendLine(string.Format(ML.GetText("Info_NumberTooBig",
                                "The document can't be split because it is already {0} pages or smaller."), sedtMaxPages.Value));
                        }
                        sb.AppendLine(ML.GetText("Info_ChangedOptions", "Please change the options and try again."));
                        MsgForm.ShowMsg(sb.ToString());
                        e.Cancel = true;
                    }
                }
                else
                {
                    // Counts top-level bookmarks, stopping at the first null child; at least two
                    // are needed to give more than one piece.
                    uint bookmarkCount = EditorProj.Document.BookmarkMgr.ChildCount;
                    int validBookmarkCount = 0;
                    for (uint i = 0; i < bookmarkCount; i++)
                    {
                        ClrIBookmark cib = EditorProj.Document.BookmarkMgr.GetChild(i);
                        if (cib == null)
                            break;
                        ++validBookmarkCount;
                    }
                    if (validBookmarkCount <= 1)//必需大于1书签才有分割的意义
                    {
                        StringBuilder sb = new StringBuilder();
                        if (validBookmarkCount == 0)
                        {
                            sb.AppendLine(ML.GetText("Info_NotContainAnyBookmark", "The document can't be split because it does not contain any top-level bookmarks."));
                        }
                        else
                        {
                            sb.AppendLine(ML.GetText("Info_OnlyOneBookmark", "The document can't be split because it is already 1 bookmark."));
                        }
                        sb.AppendLine(ML.GetText("Info_ChangedOptions", "Please change the options and try again."));
                        MsgForm.ShowMsg(sb.ToString());
                        e.Cancel = true;
                    }
                }
            }
        }

        private void SpliterDocumentForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                List<ClrDocument.ClrExtractParams> outFiles = new List<ClrDocument.ClrExtractParams>();
                int pageCount = EditorProj.Document.PageCount;
                string folderPath = gEditOutputFolder.Text;
                string baseName = Path.GetFileNameWithoutExtension(EditorProj.FileName);
                //用文件名保存临时的增加页码的文件，然后再批量重命名
                List<string> fullNames = new List<string>();
                if (rbtnNumber.Checked)//按照指定页面分割
                {
                    int splitPages = sedtMaxPages.Value;
                    // For example, 45 pages with a limit of 20 gives 2 whole files and 5 remaining
                    // pages, so the ranges are 1-20, 21-40 and 41-45, named _part1, _part2 and
                    // _part3.
                    int wholeFiles = pageCount / splitPages;
                    int remainPages = pageCount % splitPages;
                    int start = 0, end = 0;
                    for (int i = 0; i < wholeFiles; i++)
                    {
                        start = end + 1;
                        end = start + splitPages - 1;
                        AddExtractParas(outFiles, start, end);
                        // The part number is taken from the list length, so numbering stays in
                        // step with the ranges added.
                        fullNames.Add(Path.Combine(folderPath, string.Format("{0}_part{1}", baseName, fullNames.Count + 1)));
                    }
                    if (remainPages > 0)
                    {
                        start = end + 1;
                        end = start + remainPages - 1;
                        AddExtractParas(outFiles, start, end);
                        fullNames.Add(Path.Combine(folderPath, string.Format("{0}_part{1}", baseName, fullNames.Count + 1)));
                    }
                }
                else//按照最高级的书签分割
                {
                    LibBookmarkMgr bookmarkMgr = EditorProj.Document.BookmarkMgr;
                    uint bookmarkCount = bookmarkMgr.ChildCount;
                    ClrIBookmark cib = null;
                    List<KeyValuePair<string, int>> bookmarkNames = new List<KeyValuePair<string, int>>();
                    for (uint i = 0; i < bookmarkCount; i++)
                    {
                        cib = bookmarkMgr.GetChild(i);
                        if (cib == null)
                            break;

                        // Each name is paired with the page its bookmark points to; those pages
                        // become the range starts in the next loop.
                        int pn = (int)cib.GetTarget(bookmarkMgr.Bookmarks).PageNum;
                        string bookmarkTitle = string.Format("{0}_{1}", baseName, cib.GetTitle());
                        int bookmarkRenameCount = 1;
                        // The title is passed through CommonTools.ValidFileOrFolderName so it can
                        // be used as a file name, and an empty result falls back to a fixed name.
                        bookmarkTitle = CommonTools.ValidFileOrFolderName(bookmarkTitle, false);
                        if (string.IsNullOrEmpty(bookmarkTitle))
                        {
                            bookmarkTitle = "bookmark";
                        }
                        // The 30-character cut applies only to names that collide. A second
                        // "Intro" becomes base_Intro1, a third base_Intro2, and so on.
                        string newTitle = bookmarkTitle.Length > 30 ? bookmarkTitle.Substring(0, 30) : bookmarkTitle;
                        while (bookmarkNames.Exists(item => item.Key == bookmarkTitle))
                        {
                            bookmarkTitle = string.Format("{0}{1}", newTitle, bookmarkRenameCount);
                            bookmarkRenameCount++;
                        }
                        bookmarkNames.Add(new KeyValuePair<string, int>(bookmarkTitle, pn));
                    }

                    for (int i = 0; i < bookmarkNames.Count; i++)
                    {
                        // The first piece always starts at page 1, whatever page its bookmark
                        // targets, so pages before it are not lost.
                        int start = i == 0 ? 1 : bookmarkNames[i].Value;
                        int end;
                        if (i == bookmarkNames.Count - 1)
                            end = pageCount;
                        else
                        {
                            int s = bookmarkNames[i].Value;
                            int nextStart = bookmarkNames[i + 1].Value;
                            // Each piece ends just before the next bookmark's page. If the next
                            // bookmark does not come later, the piece is only its own page. For
                            // example, bookmarks at 1, 5 and 12 in a 20-page file give 1-4, 5-11
                            // and 12-20.
                            if (s < nextStart)
                                end = nextStart - 1;
                            else
                                end = s;
                        }
                        AddExtractParas(outFiles, start, end);
                        fullNames.Add(Path.Combine(folderPath, string.Format("{0}", bookmarkNames[i].Key)));
                    }
                }

                //重命名要分割的文件名
                List<string> renamedNames = GetRenames(fullNames);
                List<string> extractPdfs = new List<string>();
                //批量拆分
                foreach (ClrDocument.ClrExtractParams item in outFiles)
                {
                    // IndexOf pairs each set of parameters with the name at the same position,
                    // because both lists were filled in the same order.
                    item.FileName = renamedNames[outFiles.IndexOf(item)];
                    // Bookmarks are copied into the pieces only in bookmark mode.
                    item.ExtraceBookmarks = rbtnBookmarks.Checked;
                    if (EditorProj.Document.ExtractPages(item))
                    {
                        extractPdfs.Add(item.FileName);
                    }
                }
                // Only successful extractions are counted. The first one is selected through
                // CommonTools.SelectFiles.
                if (extractPdfs.Count > 0)
                {
                    MsgForm.ShowMsg(string.Format(ML.GetText("Info_SplitDocumentSuccess", "Success to split {0} documents."),
                        extractPdfs.Count));
                    CommonTools.SelectFiles(new string[1] { extractPdfs[0] });
                }
                else
                {
                    MsgForm.ShowMsg(ML.GetText("Info_SplitDocumentFailed", "Failed to split the document!"));
                }
            }
        }

        /// <summary>
        /// Adds ".pdf" to every base name. If any resulting file already exists, the whole list is
        /// rebuilt with a shared "(n)" suffix, raising n until no name clashes. For example, if
        /// doc_part2.pdf exists, every name becomes doc_partN(1).pdf. The loop keeps going until
        /// every name is free.
        /// </summary>
        private List<string> GetRenames(List<string> oldNames)
        {
            List<string> newNames = new List<string>();
            int maxTry = 0;//循环尝试次数
            bool isFinished = false;
            while (!isFinished)
            {
                isFinished = true;
                newNames.Clear();
                for (int i = 0; i < oldNames.Count; i++)
                {
                    string name;
                    if (maxTry == 0)
                        name = string.Format("{0}.pdf", oldNames[i]);
                    else
                        name = string.Format("{0}({1}).pdf", oldNames[i], maxTry);
                    if (File.Exists(name))
                    {
                        isFinished = false;
                        ++maxTry;
                        // Breaking on the first clash restarts the whole list, so all pieces end
                        // up with the same suffix.
                        break;
                    }
                    newNames.Add(name);
                }
            }
            return newNames;
        }

        private string GetNewNameEx(string folderPath, string oldFileName)
        {
            return string.Empty;
        }

        private static void AddExtractParas(List<ClrDocument.ClrExtractParams> extractFiles, int start, int end)
        {
            ClrDocument.ClrExtractParams extractPara = new ClrDocument.ClrExtractParams();
            extractPara.Pages = new List<ClrDocument.ClrPageRange>();
            // End is stored one past the inclusive end it is given. For example, the range 1-20 is
            // passed as Start 1, End 21.
            extractPara.Pages.Add(new ClrDocument.ClrPageRange() { Start = (uint)start, End = (uint)end + 1});
            extractFiles.Add(extractPara);
        }

        private void rbtnBookmarks_CheckedChanged(object sender, EventArgs e)
        {
            // The page limit only matters in number mode, so it is greyed out while bookmarks are
            // chosen.
            sedtMaxPages.Enabled = !rbtnBookmarks.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only when called from Dispose and not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls. The OK and Cancel buttons close the dialog through their
        /// DialogResult values, which the FormClosing and FormClosed handlers test. Number mode is
        /// checked by default with a limit of 20.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new GButton();
            this.btnOk = new GButton();
            this.gLabel1 = new GLabel();
            this.rbtnNumber = new GRadioButton();
            this.rbtnBookmarks = new GRadioButton();
            this.gLabel2 = new GLabel();
            this.sedtMaxPages = new GSpinEdit();
            this.gLabel3 = new GLabel();
            this.gEditOutputFolder = new GEdit();
            this.btnOpenDialog = new GButton();
            this.gLabel8 = new GLabel();
            this.gPanel1 = new GPanel();
            this.gPanel2 = new GPanel();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(423, 252);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(342, 252);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "&OK";
            // 
            // gLabel1
            // 
            this.gLabel1.AutoSize = true;
            this.gLabel1.Location = new Point(17, 22);
            this.gLabel1.Name = "gLabel1";
            this.gLabel1.Size = new Size(96, 13);
            this.gLabel1.TabIndex = 0;
            this.gLabel1.TabStop = false;
            this.gLabel1.Text = "Split document by:";
            // 
            // rbtnNumber
            // 
            this.rbtnNumber.AutoSize = true;
            this.rbtnNumber.Checked = true;
            this.rbtnNumber.Location = new Point(61, 56);
            this.rbtnNumber.Name = "rbtnNumber";
            this.rbtnNumber.Size = new Size(109, 17);
            this.rbtnNumber.TabIndex = 0;
            this.rbtnNumber.TabStop = true;
            this.rbtnNumber.Text = "Number of pages";
            // 
            // rbtnBookmarks
            // 
            this.rbtnBookmarks.AutoSize = true;
            this.rbtnBookmarks.Location = new Point(61, 120);
            this.rbtnBookmarks.Name = "rbtnBookmarks";
            this.rbtnBookmarks.Size = new Size(125, 17);
            this.rbtnBookmarks.TabIndex = 2;
            this.rbtnBookmarks.TabStop = true;
            this.rbtnBookmarks.Text = "Top-level bookmarks";
            this.rbtnBookmarks.CheckedChanged += new EventHandler(this.rbtnBookmarks_CheckedChanged);
            // 
            // gLabel2
            // 
            this.gLabel2.AutoSize = true;
            this.gLabel2.Location = new Point(79, 89);
            this.gLabel2.Name = "gLabel2";
            this.gLabel2.Size = new Size(87, 13);
            this.gLabel2.TabIndex = 0;
            this.gLabel2.TabStop = false;
            this.gLabel2.Text = "Maximum pages:";
            // 
            // sedtMaxPages
            // 
            this.sedtMaxPages.ButtonWidth = 17;
            this.sedtMaxPages.Location = new Point(168, 86);
            this.sedtMaxPages.Minimum = 1;
            this.sedtMaxPages.Name = "sedtMaxPages";
            this.sedtMaxPages.Size = new Size(45, 20);
            this.sedtMaxPages.TabIndex = 1;
            this.sedtMaxPages.TabStop = true;
            this.sedtMaxPages.Value = 20;
            // 
            // gLabel3
            // 
            this.gLabel3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.gLabel3.AutoSize = true;
            this.gLabel3.Location = new Point(17, 170);
            this.gLabel3.Name = "gLabel3";
            this.gLabel3.Size = new Size(76, 13);
            this.gLabel3.TabIndex = 0;
            this.gLabel3.TabStop = false;
            this.gLabel3.Text = "Output folder:";
            // 
            // gEditOutputFolder
            // 
            this.gEditOutputFolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.gEditOutputFolder.Location = new Point(61, 201);
            this.gEditOutputFolder.Name = "gEditOutputFolder";
            this.gEditOutputFolder.ReadOnly = true;
            this.gEditOutputFolder.Size = new Size(356, 20);
            this.gEditOutputFolder.TabIndex = 3;
            this.gEditOutputFolder.TabStop = true;
            // 
            // btnOpenDialog
            // 
            this.btnOpenDialog.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnOpenDialog.Location = new Point(423, 200);
            this.btnOpenDialog.Name = "btnOpenDialog";
            this.btnOpenDialog.Size = new Size(27, 23);
            this.btnOpenDialog.TabIndex = 4;
            this.btnOpenDialog.Text = "...";
            this.btnOpenDialog.Click += new EventHandler(this.btnOpenDialog_Click);
            // 
            // gLabel8
            // 
            this.gLabel8.AutoSize = true;
            this.gLabel8.Location = new Point(319, 58);
            this.gLabel8.Name = "gLabel8";
            this.gLabel8.Size = new Size(0, 13);
            this.gLabel8.TabIndex = 0;
            this.gLabel8.TabStop = false;
            // 
            // gPanel1
            // 
            this.gPanel1.BackgroundSkin = "SplitLine";
            this.gPanel1.Location = new Point(119, 29);
            this.gPanel1.Name = "gPanel1";
            this.gPanel1.Size = new Size(381, 2);
            this.gPanel1.TabIndex = 7;
            this.gPanel1.TabStop = false;
            // 
            // gPanel2
            // 
            this.gPanel2.BackgroundSkin = "SplitLine";
            this.gPanel2.Location = new Point(99, 177);
            this.gPanel2.Name = "gPanel2";
            this.gPanel2.Size = new Size(401, 2);
            this.gPanel2.TabIndex = 1;
            this.gPanel2.TabStop = false;
            // 
            // SpliterDocumentForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(507, 285);
            this.GControls.Add(this.gPanel2);
            this.GControls.Add(this.btnCancel);
            this.GControls.Add(this.btnOk);
            this.GControls.Add(this.gLabel2);
            this.GControls.Add(this.gLabel3);
            this.GControls.Add(this.gLabel1);
            this.GControls.Add(this.rbtnBookmarks);
            this.GControls.Add(this.rbtnNumber);
            this.GControls.Add(this.sedtMaxPages);
            this.GControls.Add(this.gEditOutputFolder);
            this.GControls.Add(this.btnOpenDialog);
            this.GControls.Add(this.gLabel8);
            this.GControls.Add(this.gPanel1);
            this.Name = "SpliterDocumentForm";
            this.Text = "Split Document";
            this.FormClosing += new FormClosingEventHandler(this.SpliterDocumentForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.SpliterDocumentForm_FormClosed);
            this.Load += new EventHandler(this.SpliterDocumentForm_Load);
            this.ResumeLayout(false);
        }
    }
}
