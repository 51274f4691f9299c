/*
 * Dialog that deletes either the pages the caller already selected or a typed From–To range.
 * Callers pass zero-based indexes; the form turns them into one-based numbers in selectedIndexs,
 * which is what Document.DeletePages receives. Validation runs in FormClosing after OK and cancels
 * the close for an invalid range or one that would delete every page. DeletePagesFromForm shows
 * the dialog and then rewrites the caller's list with the zero-based indexes deleted;
 * DeletePagesWithoutForm skips the dialog and converts the caller's list in place.
 */
using System;
using System.Collections.Generic;
using WUL.Localization;
using WUL.Ctrls;
using PdfEditor.BLL;
using WUL.Utils;
using System.Windows.Forms;

namespace PdfEditor.Forms
{
    public class DeletePagesForm : BaseDialogForm
    {
        // 定义窗体要处理的数据对象
        List<uint> selectedIndexs;
        /// <summary>
        /// Zero-based indexes from the caller; selectedIndexs holds the one-based result.
        /// </summary>
        List<uint> oldSelectedIndexs;

        #region 设计器生成代码

        private System.ComponentModel.IContainer components = null;
        private WUL.Ctrls.GRadioButton rbtnSelected;
        private WUL.Ctrls.GRadioButton rbtnFrom;
        private WUL.Ctrls.GEdit edtFrom;
        private WUL.Ctrls.GEdit edtTo;
        private WUL.Ctrls.GLabel gLabel1;
        private WUL.Ctrls.GLabel gLabel2;
        private WUL.Ctrls.GLabel lblPageCount;
        private WUL.Ctrls.GButton btnOk;
        private WUL.Ctrls.GButton btnCancel;

        /// <summary>
        ///	清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///		设计器支持所需的方法 - 不要使用代码编辑器修改这个方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.rbtnSelected = new WUL.Ctrls.GRadioButton();
            this.rbtnFrom = new WUL.Ctrls.GRadioButton();
            this.edtFrom = new WUL.Ctrls.GEdit();
            this.edtTo = new WUL.Ctrls.GEdit();
            this.gLabel1 = new WUL.Ctrls.GLabel();
            this.gLabel2 = new WUL.Ctrls.GLabel();
            this.lblPageCount = new WUL.Ctrls.GLabel();
            this.btnOk = new WUL.Ctrls.GButton();
            this.btnCancel = new WUL.Ctrls.GButton();
            this.SuspendLayout();
            // 
            // rbtnSelected
            // 
            this.rbtnSelected.AutoSize = true;
            this.rbtnSelected.Checked = true;
            this.rbtnSelected.Location = new System.Drawing.Point(27, 21);
            this.rbtnSelected.Name = "rbtnSelected";
            this.rbtnSelected.Size = new System.Drawing.Size(67, 17);
            this.rbtnSelected.TabIndex = 0;
            this.rbtnSelected.TabStop = true;
            this.rbtnSelected.Text = "Selected";
            // 
            // rbtnFrom
            // 
            this.rbtnFrom.AutoSize = true;
            this.rbtnFrom.Location = new System.Drawing.Point(27, 67);
            this.rbtnFrom.Name = "rbtnFrom";
            this.rbtnFrom.Size = new System.Drawing.Size(54, 17);
            this.rbtnFrom.TabIndex = 1;
            this.rbtnFrom.TabStop = true;
            this.rbtnFrom.Text = "From:";
            this.rbtnFrom.CheckedChanged += new System.EventHandler(this.rbtnFrom_CheckedChanged);
            // 
            // edtFrom
            // 
            this.edtFrom.Enabled = false;
            this.edtFrom.Location = new System.Drawing.Point(87, 66);
            this.edtFrom.Name = "edtFrom";
            this.edtFrom.NumberOnly = true;
            this.edtFrom.Size = new System.Drawing.Size(37, 20);
            this.edtFrom.TabIndex = 2;
            this.edtFrom.TabStop = true;
            // 
            // edtTo
            // 
            this.edtTo.Enabled = false;
            this.edtTo.Location = new System.Drawing.Point(171, 65);
            this.edtTo.Name = "edtTo";
            this.edtTo.NumberOnly = true;
            this.edtTo.Size = new System.Drawing.Size(37, 20);
            this.edtTo.TabIndex = 3;
            this.edtTo.TabStop = true;
            // 
            // gLabel1
            // 
            this.gLabel1.AutoSize = true;
            this.gLabel1.Location = new System.Drawing.Point(142, 69);
            this.gLabel1.Name = "gLabel1";
            this.gLabel1.Size = new System.Drawing.Size(23, 13);
            this.gLabel1.TabStop = false;
            this.gLabel1.Text = "To:";
            // 
            // gLabel2
            // 
            this.gLabel2.AutoSize = true;
            this.gLabel2.Location = new System.Drawing.Point(214, 69);
            this.gLabel2.Name = "gLabel2";
            this.gLabel2.Size = new System.Drawing.Size(17, 13);
            this.gLabel2.TabStop = false;
            this.gLabel2.Text = "of";
            // 
            // lblPageCount
            // 
            this.lblPageCount.AutoSize = true;
            this.lblPageCount.Location = new System.Drawing.Point(237, 69);
            this.lblPageCount.Name = "lblPageCount";
            this.lblPageCount.Size = new System.Drawing.Size(0, 13);
            this.lblPageCount.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(171, 114);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(252, 114);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            // 
            // DeletePagesForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(336, 148);
            this.GControls.Add(this.rbtnFrom);
            this.GControls.Add(this.rbtnSelected);
            this.GControls.Add(this.edtTo);
            this.GControls.Add(this.edtFrom);
            this.GControls.Add(this.gLabel1);
            this.GControls.Add(this.lblPageCount);
            this.GControls.Add(this.gLabel2);
            this.GControls.Add(this.btnOk);
            this.GControls.Add(this.btnCancel);
            this.Name = "DeletePagesForm";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Text = "Delete Pages";
            this.Load += new System.EventHandler(this.DeletePagesForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeletePagesForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
        public DeletePagesForm(EditorProj editorProj, List<uint> pageIndexs)
        {
            this.InitializeComponent();
            this.EditorProj = editorProj;
            // A null list is treated as empty, which disables the Selected option on load.
            if (pageIndexs == null)
            {
                oldSelectedIndexs = new List<uint>();
            }
            else
            {
                oldSelectedIndexs = pageIndexs;
            }
            selectedIndexs = new List<uint>();
        }
        // 从窗体中删除页面
        public static bool DeletePagesFromForm(Form parentForm, EditorProj editorProj, List<int> pageIndexs)
        {
            bool result = false;
            List<uint> uintPageIndexs = new List<uint>();
            foreach (int index in pageIndexs)
            {
                uintPageIndexs.Add((uint)index);
            }
            using (DeletePagesForm dlg = new DeletePagesForm(editorProj, uintPageIndexs))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    parentForm.Cursor = Cursors.WaitCursor;
                    // DeletePages receives one-based numbers. Result stays false if the dialog is
                    // cancelled.
                    result = editorProj.Document.DeletePages(dlg.selectedIndexs);
                    // The caller's list now holds the zero-based indexes deleted, e.g. typed range
                    // 2 to 4 gives [2,3,4] here and [1,2,3] in pageIndexs.
                    pageIndexs.Clear();
                    foreach (uint index in dlg.selectedIndexs)
                    {
                        pageIndexs.Add((int)(index-1));
                    }
                    parentForm.Cursor = Cursors.Default;
                }
            }
            return result;
        }
        /// <summary>
        /// 不通过窗体删除多个页面
        /// </summary>
        /// <param name="editorProj"></param>
        /// <param name="pageIndexs"></param>
        public static void DeletePagesWithoutForm(Form parentForm,EditorProj editorProj, List<uint> pageIndexs)
        {
            // No all-pages check happens on this path.
            parentForm.Cursor = Cursors.WaitCursor;
            for (int i = 0; i < pageIndexs.Count; i++)
            {
                // Converts the caller's list in place to one-based numbers, e.g. [0,2] becomes
                // [1,3].
                pageIndexs[i] = pageIndexs[i]+1;
            }
            editorProj.Document.DeletePages(pageIndexs);
            parentForm.Cursor = Cursors.Default;
        }
        /// <summary>
        /// 删页警告
        /// </summary>
        /// <param name="pageCount"></param>
        /// <returns></returns>
        private static DialogResult ShowWarn(int pageCount)
        {
            DialogResult result;
            // More than one page picks the plural text; zero or one picks the singular.
            if (pageCount > 1)
            {
                result = MsgForm.ShowQuestion(Form.ActiveForm, ML.GetText("Info_DeletePagesWarn", "Are you sure you want to delete the pages from the document?"));
            }
            else
            {
                result = MsgForm.ShowQuestion(Form.ActiveForm, ML.GetText("Info_DeletePageWarn", "Are you sure you want to delete the page from the document?"));
            }
            return result;
        }

        private void DeletePagesForm_Load(object sender, EventArgs e)
        {
            // With no prior selection only range mode is possible.
            rbtnFrom.Checked = (this.oldSelectedIndexs.Count == 0 ? true : false);
            this.rbtnSelected.Enabled = (oldSelectedIndexs.Count == 0? false: true);
            this.lblPageCount.Text = EditorProj.Document.PageCount.ToString();
            // Both boxes default to the current page as a one-based number.
            edtTo.Text = edtFrom.Text = (EditorProj.CurPageIndex + 1).ToString();
        }
        private void rbtnFrom_CheckedChanged(object sender, EventArgs e)
        {
            // The range boxes are editable only in range mode.
            edtFrom.Enabled = edtTo.Enabled = rbtnFrom.Checked;
        }

        private void DeletePagesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 校验页码输入是否正确
            if (DialogResult == DialogResult.OK)
            {
                // Only the OK path is validated; Cancel closes without checks.
                if (rbtnSelected.Checked)
                {
                    // Compares counts: selecting as many pages as the document has is refused.
                    if (oldSelectedIndexs.Count == EditorProj.Document.PageCount)
                    {
                        MsgForm.ShowMsg(this, ML.GetText("Info_DeleteAllPageWarning", "You cannot delete all pages.At least one page must remain."));
                        e.Cancel = true;
                        return;
                    }
                    selectedIndexs.Clear();
                    foreach(uint index in oldSelectedIndexs)
                    {
                        // Converts to the one-based numbers DeletePages takes.
                        selectedIndexs.Add(index + 1);
                    }
                }
                else
                {
                    uint from;
                    // A failed parse leaves 0, which the from > 0 check rejects.
                    uint.TryParse(edtFrom.Text, out from);
                    uint to;
                    uint.TryParse(edtTo.Text, out to);
                    int pageCount = EditorProj.Document.PageCount;
                    // With 10 pages, 3 to 5 gives [3,4,5]; 5 to 3 or 0 to 2 falls to the error
                    // message.
                    if ( (from > 0) && (from <= pageCount)
                        && (to >= from) && (to <= pageCount))
                    {
                        selectedIndexs.Clear();
                        for (uint i = from; i <= to; i++)
                        {
                            selectedIndexs.Add(i);
                        }
                        // A range of 1 to pageCount would empty the document, so it is refused.
                        if (selectedIndexs.Count == pageCount)
                        {
                            MsgForm.ShowMsg(this, ML.GetText("Info_DeleteAllPageWarning", "You cannot delete all pages.At least one page must remain."));
                            e.Cancel = true;
                            return;
                        }
                    }
                    else
                    {
                        // Cancelling the close keeps the dialog open for a corrected range.
                        MsgForm.ShowMsg(this, ML.GetText("Info_SomePageNumInvalid", "Please enter a valid page range."));
                        e.Cancel = true;
                    }
                }
            }
        }
    }
}
