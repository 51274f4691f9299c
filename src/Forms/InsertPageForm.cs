/*
 * Lets the user pick another PDF and insert all of its pages into the current project, and also
 * inserts a blank page sized like the current one. InsertPagesFromFile runs a file dialog and a
 * password check, then opens the source document or reuses one already open in an editor window,
 * and shows this form modally. On OK, FormClosing turns the chosen radio button into
 * DestPageNumber and FormClosed collects the source pages into Pages for the caller to insert.
 * ReleaseDocument must be called afterwards to close a source document that this form opened
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using nsPDFEditor_CLR;
using PdfEditor.BLL;
using PdfEditor.Base;
using WUL.Ctrls;
using System.IO;
using WUL.Localization;

namespace PdfEditor.Forms
{
    public class InsertPageForm : BaseDialogForm
    {
        public InsertPageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One-based position that the first inserted page will take in the destination document,
        /// set only when the dialog closes with OK.
        /// </summary>
        public int DestPageNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Pages of the source document, filled in FormClosed on OK, so they are read after
        /// ShowDialog returns.
        /// </summary>
        public List<ClrPage> Pages
        {
            get;
            set;
        }

        /// <summary>
        /// Returns false when there is no current page. Otherwise it creates a page sized like the
        /// current one and places it right after it.
        /// </summary>
        public static bool InsertBlankPage(EditorProj proj)
        {
            LibPdfPage curPage = proj.CurPage;
            if (curPage == null)
                return false;
            Size size = curPage.PageSize;
            // Rescales the page size from LibPdfPage.DefaultDpi units to 72 units per inch.
            float dpi = 72f / LibPdfPage.DefaultDpi;
            // CurPageIndex is zero-based, so adding 2 gives the one-based slot after the current
            // page. For example, index 0 (page 1) inserts at position 2.
            return proj.Document.CreateNewPage(proj.CurPageIndex + 2, size.Width * dpi, size.Height * dpi);
        }

        /// <summary>
        /// Closes the source only when InsertPagesFromFile opened it. A document borrowed from
        /// another editor window stays open for that window.
        /// </summary>
        public void ReleaseDocument()
        {
            if (needReleaseSrcDocument)
            {
                this.srcDocument.CloseFile();
                this.srcDocument = null;
            }
        }

        /// <summary>
        /// Returns true only if the insert dialog closed with OK. Cancelling the file dialog
        /// returns false.
        /// </summary>
        public bool InsertPagesFromFile(EditorProj proj)
        {
            bool flag = false;
            // Set when the choice failed (same file, failed password check, unreadable file), so
            // the file dialog is shown again.
            bool flag1 = false;
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "PDF files(*.pdf)|*.pdf";
                openFileDialog.Title = AppSetting.ProductName;
                openFileDialog.InitialDirectory = AppSetting.Insance.DefaultPdfFolder;
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    AppSetting.Insance.DefaultPdfFolder = Path.GetDirectoryName(openFileDialog.FileName);
                    string fileName = openFileDialog.FileName;
                    // Inserting a document into itself is refused.
                    if (fileName != proj.FileName)
                    {
                        // A file already open in another editor is used through that editor's
                        // document instead of being opened a second time.
                        EditorForm editorForm = EditorFormMgr.Instance.FindEditorForm(fileName);
                        if (editorForm == null)
                        {
                            string empty;
                            if (InsertPageForm.CheckPassword(this.Owner, fileName, out empty))
                            {
                                PdfDocument pdfDocument = new PdfDocument();
                                // A return value of 0 means the file opened.
                                if (pdfDocument.OpenFile(fileName, empty) == 0)
                                {
                                    flag = this.ShowInsertPagesForm(proj, pdfDocument, Path.GetFileName(fileName));
                                    // Marks the document as owned here so that ReleaseDocument
                                    // will close it.
                                    this.needReleaseSrcDocument = true;
                                }
                                else
                                {
                                    flag1 = true;
                                    MsgForm.ShowMsg(this,
                                        string.Format(ML.GetText("Info_FileNotValid", "Could not open '{0}' because it is either not a supported file type or because the file has been damaged."),
                                        Path.GetFileName(fileName)));
                                }
                            }
                            else
                            {
                                flag1 = true;
                            }
                        }
                        else
                        {
                            flag = this.ShowInsertPagesForm(proj, editorForm.EditorProj.Document, Path.GetFileName(fileName));
                        }
                    }
                    else
                    {
                        flag1 = true;
                        MsgForm.ShowMsg(this,
                            ML.GetText("Info_SameFileName", "A document cannot be inserted into itself.Please select a different document."));
                    }
                }
            }
            if (flag1)
            {
                // Recursion reopens the file dialog until the user inserts or cancels it.
                flag = this.InsertPagesFromFile(proj);
            }
            return flag;
        }

        /// <summary>
        /// The project and source must be set before ShowDialog, because the Load and FormClosing
        /// handlers read them.
        /// </summary>
        private bool ShowInsertPagesForm(EditorProj proj, PdfDocument document, string fileName)
        {
            this.EditorProj = proj;
            this.srcDocument = document;
            this.lblFileName.Text = fileName;
            return base.ShowDialog() == System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// For encrypted files, keeps asking for a password until OwnerPwdFileState returns 0
        /// (true) or the dialog ends another way. Cancel gives false. For unencrypted files, it
        /// checks readability with an empty password and warns and returns false when the state is
        /// 0.
        /// </summary>
        private static bool CheckPassword(Form owner, string filePath, out string pwd)
        {
            ClrFileInformation clrFileInformation = PdfDocument.FileInfo(filePath);
            pwd = string.Empty;
            uint num = 0;
            if (clrFileInformation != null && clrFileInformation.Encrypted)
            {
                DialogResult dialogResult;
                bool flag = false;
                PasswordType pasType = PasswordType.Unknow;
                do
                {
                    using (PasswordForm passwordForm = new PasswordForm(System.IO.Path.GetFileName(filePath), flag, pasType))
                    {
                        dialogResult = passwordForm.ShowDialog(owner);
                        if (dialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            pwd = passwordForm.UserPassword;
                            bool flag2 = false;
                            if (PdfDocument.OwnerPwdFileState(filePath, pwd, out num, out flag2) == 0)
                            {
                                return true;
                            }
                            // After a failed attempt, the next password dialog is told it is a
                            // retry. It is also told whether the state points to an owner
                            // password.
                            flag = true;
                            if (flag2)
                            {
                                pasType = PasswordType.Owner;
                            }
                            else
                            {
                                pasType = PasswordType.Unknow;
                            }
                        }
                    }
                }
                while (dialogResult == System.Windows.Forms.DialogResult.OK);
                if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    return false;
                }
            }
            else
            {
                PdfDocument.GetOpenFileState(filePath, string.Empty, out num);
                if (num == 0)
                {
                    MsgForm.ShowMsg(owner,
                        string.Format(ML.GetText("Info_AddMergeFileWarn", "'{0}' can not be read by Syromex PDF Editor, please change another one."),
                        System.IO.Path.GetFileName(filePath)));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shows the destination page count and prefills the page box with the one-based current
        /// page number.
        /// </summary>
        private void InsertPageForm_Load(object sender, EventArgs e)
        {
            this.lblDestPageCount.Text = base.EditorProj.Document.PageCount.ToString();
            this.edtLocationPage.Text = (base.EditorProj.CurPageIndex + 1).ToString();
        }

        /// <summary>
        /// The page number box is editable only while "After page" is selected.
        /// </summary>
        private void rbtnOtherPage_CheckedChanged(object sender, EventArgs e)
        {
            this.edtLocationPage.Enabled = this.rbtnOtherPage.Checked;
        }

        /// <summary>
        /// On OK, converts the chosen location into a one-based insert position. For example, with
        /// 5 pages: before first gives 1, after page 3 gives 4, and after last gives 6.
        /// </summary>
        private void InsertPageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                int pageCount = this.srcDocument.PageCount;
                // The whole source document is always taken, from page 1 to its last page.
                this.srcPageFrom = 1;
                this.srcPageTo = pageCount;
                int dstPageIndex;
                int destDocumentPageCount = base.EditorProj.Document.PageCount;
                if (this.rbtnBeforeFirst.Checked)
                {
                    dstPageIndex = 1;
                }
                else if (this.rbtnAfterCurrent.Checked)
                {
                    dstPageIndex = base.EditorProj.CurPageIndex + 2;
                }
                else if (this.rbtnOtherPage.Checked)
                {
                    // Text that cannot be parsed leaves 0, which the range check below rejects.
                    int.TryParse(this.edtLocationPage.Text, out dstPageIndex);
                    if (dstPageIndex < 1 || dstPageIndex > destDocumentPageCount)
                    {
                        MsgForm.ShowMsg(string.Format(ML.GetText("Info_NotExistPageNumber", "There is no page numbered '{0}' in the document."),
                            this.edtLocationPage.Text));
                        // Cancelling the close keeps the dialog open so the user can correct the
                        // number, and FormClosed does not run.
                        e.Cancel = true;
                        return;
                    }
                    dstPageIndex += 1;
                }
                else
                {
                    dstPageIndex = destDocumentPageCount + 1;
                }
                DestPageNumber = dstPageIndex;
            }
        }

        /// <summary>
        /// Runs only after FormClosing allowed the close. It copies the one-based range
        /// srcPageFrom..srcPageTo using zero-based indexes.
        /// </summary>
        private void InsertPageForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                Pages = new List<ClrPage>();
                for (int i = srcPageFrom - 1; i < srcPageTo; i++)
                {
                    Pages.Add(srcDocument.Pages[i].ClrPage);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The OK and Cancel buttons close the dialog through their DialogResult values. "After the
        /// current page" is preselected, and the page box starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new WUL.Ctrls.GButton();
            this.btnCancel = new WUL.Ctrls.GButton();
            this.lblFileName = new WUL.Ctrls.GLabel();
            this.gLabel5 = new WUL.Ctrls.GLabel();
            this.rbtnOtherPage = new WUL.Ctrls.GRadioButton();
            this.rbtnAfterLast = new WUL.Ctrls.GRadioButton();
            this.edtLocationPage = new WUL.Ctrls.GEdit();
            this.rbtnAfterCurrent = new WUL.Ctrls.GRadioButton();
            this.rbtnBeforeFirst = new WUL.Ctrls.GRadioButton();
            this.gLabel8 = new WUL.Ctrls.GLabel();
            this.lblDestPageCount = new WUL.Ctrls.GLabel();
            this.gPanel1 = new WUL.Ctrls.GPanel();
            this.gLabel1 = new WUL.Ctrls.GLabel();
            this.gPanel2 = new WUL.Ctrls.GPanel();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(280, 268);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(361, 268);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "&Cancel";
            // 
            // lblFileName
            // 
            this.lblFileName.AutoEllipsis = true;
            this.lblFileName.AutoHeight = true;
            this.lblFileName.Location = new System.Drawing.Point(33, 40);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(382, 13);
            this.lblFileName.TabIndex = 0;
            this.lblFileName.TabStop = false;
            // 
            // gLabel5
            // 
            this.gLabel5.AutoSize = true;
            this.gLabel5.Location = new System.Drawing.Point(14, 12);
            this.gLabel5.Name = "gLabel5";
            this.gLabel5.Size = new System.Drawing.Size(35, 13);
            this.gLabel5.TabIndex = 0;
            this.gLabel5.TabStop = false;
            this.gLabel5.Text = "From:";
            // 
            // rbtnOtherPage
            // 
            this.rbtnOtherPage.AutoSize = true;
            this.rbtnOtherPage.GroupIndex = 1;
            this.rbtnOtherPage.Location = new System.Drawing.Point(36, 189);
            this.rbtnOtherPage.Name = "rbtnOtherPage";
            this.rbtnOtherPage.Size = new System.Drawing.Size(79, 17);
            this.rbtnOtherPage.TabIndex = 8;
            this.rbtnOtherPage.TabStop = true;
            this.rbtnOtherPage.Text = "After page";
            this.rbtnOtherPage.CheckedChanged += new System.EventHandler(this.rbtnOtherPage_CheckedChanged);
            // 
            // rbtnAfterLast
            // 
            this.rbtnAfterLast.AutoSize = true;
            this.rbtnAfterLast.GroupIndex = 1;
            this.rbtnAfterLast.Location = new System.Drawing.Point(36, 224);
            this.rbtnAfterLast.Name = "rbtnAfterLast";
            this.rbtnAfterLast.Size = new System.Drawing.Size(118, 17);
            this.rbtnAfterLast.TabIndex = 7;
            this.rbtnAfterLast.TabStop = true;
            this.rbtnAfterLast.Text = "After the last page";
            // 
            // edtLocationPage
            // 
            this.edtLocationPage.Enabled = false;
            this.edtLocationPage.Location = new System.Drawing.Point(118, 189);
            this.edtLocationPage.Name = "edtLocationPage";
            this.edtLocationPage.NumberOnly = true;
            this.edtLocationPage.Size = new System.Drawing.Size(37, 20);
            this.edtLocationPage.TabIndex = 9;
            this.edtLocationPage.TabStop = true;
            // 
            // rbtnAfterCurrent
            // 
            this.rbtnAfterCurrent.AutoSize = true;
            this.rbtnAfterCurrent.Checked = true;
            this.rbtnAfterCurrent.GroupIndex = 1;
            this.rbtnAfterCurrent.Location = new System.Drawing.Point(36, 154);
            this.rbtnAfterCurrent.Name = "rbtnAfterCurrent";
            this.rbtnAfterCurrent.Size = new System.Drawing.Size(136, 17);
            this.rbtnAfterCurrent.TabIndex = 6;
            this.rbtnAfterCurrent.TabStop = true;
            this.rbtnAfterCurrent.Text = "After the current page";
            // 
            // rbtnBeforeFirst
            // 
            this.rbtnBeforeFirst.AutoSize = true;
            this.rbtnBeforeFirst.GroupIndex = 1;
            this.rbtnBeforeFirst.Location = new System.Drawing.Point(36, 119);
            this.rbtnBeforeFirst.Name = "rbtnBeforeFirst";
            this.rbtnBeforeFirst.Size = new System.Drawing.Size(127, 17);
            this.rbtnBeforeFirst.TabIndex = 5;
            this.rbtnBeforeFirst.TabStop = true;
            this.rbtnBeforeFirst.Text = "Before the first page";
            // 
            // gLabel8
            // 
            this.gLabel8.AutoSize = true;
            this.gLabel8.Location = new System.Drawing.Point(164, 192);
            this.gLabel8.Name = "gLabel8";
            this.gLabel8.Size = new System.Drawing.Size(17, 13);
            this.gLabel8.TabIndex = 0;
            this.gLabel8.TabStop = false;
            this.gLabel8.Text = "of";
            // 
            // lblDestPageCount
            // 
            this.lblDestPageCount.AutoSize = true;
            this.lblDestPageCount.Location = new System.Drawing.Point(187, 193);
            this.lblDestPageCount.Name = "lblDestPageCount";
            this.lblDestPageCount.Size = new System.Drawing.Size(0, 13);
            this.lblDestPageCount.TabIndex = 0;
            this.lblDestPageCount.TabStop = false;
            // 
            // gPanel1
            // 
            this.gPanel1.BackgroundSkin = "SplitLine";
            this.gPanel1.Location = new System.Drawing.Point(51, 19);
            this.gPanel1.Name = "gPanel1";
            this.gPanel1.Size = new System.Drawing.Size(364, 2);
            this.gPanel1.TabIndex = 0;
            this.gPanel1.TabStop = false;
            // 
            // gLabel1
            // 
            this.gLabel1.AutoSize = true;
            this.gLabel1.Location = new System.Drawing.Point(15, 91);
            this.gLabel1.Name = "gLabel1";
            this.gLabel1.Size = new System.Drawing.Size(23, 13);
            this.gLabel1.TabIndex = 13;
            this.gLabel1.TabStop = false;
            this.gLabel1.Text = "To:";
            // 
            // gPanel2
            // 
            this.gPanel2.BackgroundSkin = "SplitLine";
            this.gPanel2.Location = new System.Drawing.Point(42, 98);
            this.gPanel2.Name = "gPanel2";
            this.gPanel2.Size = new System.Drawing.Size(374, 2);
            this.gPanel2.TabIndex = 12;
            this.gPanel2.TabStop = false;
            // 
            // InsertPageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(446, 302);
            this.GControls.Add(this.lblFileName);
            this.GControls.Add(this.rbtnOtherPage);
            this.GControls.Add(this.gLabel5);
            this.GControls.Add(this.rbtnAfterLast);
            this.GControls.Add(this.btnOk);
            this.GControls.Add(this.edtLocationPage);
            this.GControls.Add(this.btnCancel);
            this.GControls.Add(this.rbtnAfterCurrent);
            this.GControls.Add(this.rbtnBeforeFirst);
            this.GControls.Add(this.gLabel8);
            this.GControls.Add(this.gPanel1);
            this.GControls.Add(this.lblDestPageCount);
            this.GControls.Add(this.gLabel1);
            this.GControls.Add(this.gPanel2);
            this.Name = "InsertPageForm";
            this.Text = "Insert Page";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InsertPageForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.InsertPageForm_FormClosed);
            this.Load += new System.EventHandler(this.InsertPageForm_Load);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;

        private GButton btnOk;

        private GButton btnCancel;

        private GLabel lblFileName;

        private GLabel gLabel5;

        private GRadioButton rbtnOtherPage;

        private GRadioButton rbtnAfterLast;

        private GEdit edtLocationPage;

        private GRadioButton rbtnAfterCurrent;

        private GRadioButton rbtnBeforeFirst;

        private GLabel gLabel8;

        private GLabel lblDestPageCount;

        private GPanel gPanel1;

        private GLabel gLabel1;

        private GPanel gPanel2;

        /// <summary>
        /// True when this form opened srcDocument and ReleaseDocument must close it.
        /// </summary>
        private bool needReleaseSrcDocument;

        private PdfDocument srcDocument;

        /// <summary>
        /// One-based, inclusive bounds of the source pages to copy, set in FormClosing.
        /// </summary>
        private int srcPageFrom;

        private int srcPageTo;
    }
}
