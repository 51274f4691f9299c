/*
 * Builds the Info page of the File panel from the EditorProj held in DataObject. Each Reload
 * empties the control collection and stacks new rows downward. The document facts come from the
 * document's information record, the file system entry and the first page's size, and the
 * permission rows come from the project's PermissionInfo. AddLabel and AddPermission both place
 * their controls at a running offset passed by ref and then advance it, so rows appear in call
 * order and each row depends on the offset left by the call before.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PdfEditor.Base;
using PdfEditor.BLL;
using PdfEditor.Utils;
using WUL.Ctrls;
using WUL.Localization;

namespace PdfEditor.Controls
{
    /// <summary>
    /// "Info" page of the File panel: the document information of the open file and the actions
    /// its permissions allow.
    /// </summary>
    [ToolboxItem(true)]
    public class FileProperty : GUserControl, IFileTabControl
    {
        /// <summary>
        /// Vertical step of one row. Headings take 8 pixels more, and value labels are 4 pixels
        /// shorter than the step so rows do not touch.
        /// </summary>
        const int RowHeight = 22;

        public FileProperty()
        {
            this.Name = "FileProperty";
            this.AutoScroll = true;
            // The minimum layout size that FileTabPanel sets as the scroll minimum of its page
            // area when this tab is selected.
            this.PageMininumSize = new Size(420, 520);
        }

        #region IFileTabControl 成员
        public object DataObject { get; set; }

        public void Reload()
        {
            // The collection is cleared first, so repeated Reload calls (FileTabPanel calls it on
            // each tab selection) rebuild the page rather than append to it. With no project, or
            // one that is not loaded, the page stays empty.
            this.GControls.Clear();
            EditorProj proj = this.DataObject as EditorProj;
            if (proj == null || !proj.Loaded)
            {
                return;
            }
            PdfDocument doc = proj.Document;
            nsPDFEditor_CLR.ClrDocument.ClrInformation info = doc.GetDocumentInfo();
            FileInfo file = new FileInfo(proj.FileName);
            // The size is taken at 72 per inch, so the page size row divides by 72: 612 x 792
            // shows as 8.5 x 11 in. A document without pages gives Size.Empty and shows 0 x 0 in.
            Size pageSize = doc.Pages.Count > 0 ? doc.Pages[0].GetOriginalSize(72) : Size.Empty;
            nsPDFEditor_CLR.ClrFileInformation fileInfo = PdfDocument.FileInfo(proj.FileName);

            // Running vertical offset that every AddLabel and AddPermission call reads and then
            // advances.
            int top = 20;
            this.AddLabel(ML.GetText("FileInfo_Title", "Document Properties"), null, ref top, true);
            this.AddLabel(ML.GetText("FileInfo_FileName", "File name:"), file.Name, ref top, false);
            this.AddLabel(ML.GetText("FileInfo_Location", "Location:"), file.DirectoryName, ref top, false);
            this.AddLabel(ML.GetText("FileInfo_FileSize", "File size:"), CommonTools.FileLengthToString(file.Length), ref top, false);
            this.AddLabel(ML.GetText("FileInfo_PageCount", "Pages:"), doc.PageCount.ToString(), ref top, false);
            // The first page in inches (72 points each).
            this.AddLabel(ML.GetText("FileInfo_PageSize", "Page size:"), string.Format("{0:0.##} x {1:0.##} in", pageSize.Width / 72f, pageSize.Height / 72f), ref top, false);
            this.AddLabel(ML.GetText("FileInfo_Version", "PDF version:"), info.Version, ref top, false);
            this.AddLabel(ML.GetText("FileInfo_DocTitle", "Title:"), info.Title, ref top, false);
            this.AddLabel(ML.GetText("FileInfo_Author", "Author:"), info.Author, ref top, false);
            this.AddLabel(ML.GetText("FileInfo_Subject", "Subject:"), info.Subject, ref top, false);
            this.AddLabel(ML.GetText("FileInfo_Keywords", "Keywords:"), info.Keywords, ref top, false);
            this.AddLabel(ML.GetText("FileInfo_Creator", "Creator:"), info.Creator, ref top, false);
            this.AddLabel(ML.GetText("FileInfo_Producer", "Producer:"), info.Producer, ref top, false);
            this.AddLabel(ML.GetText("FileInfo_Created", "Created:"), info.CreationDate, ref top, false);
            this.AddLabel(ML.GetText("FileInfo_Modified", "Modified:"), info.ModDate, ref top, false);
            // Encryption comes from the file-level information. When that call returns null, the
            // row reads as no security.
            this.AddLabel(ML.GetText("FileInfo_Security", "Security:"), fileInfo != null && fileInfo.Encrypted
                ? ML.GetText("FileInfo_Encrypted", "Password security") : ML.GetText("FileInfo_NoSecurity", "No security"), ref top, false);

            // Adds half a row of extra gap before the permissions heading.
            top += RowHeight / 2;
            this.AddLabel(ML.GetText("FileInfo_Permissions", "Permissions"), null, ref top, true);
            // Each permission row shows one flag of the project's permission object as allowed or
            // not allowed.
            PermissionInfo permission = proj.PermissionInstance;
            this.AddPermission(ML.GetText("FileInfo_Printing", "Printing"), permission.IsPrinting, ref top);
            this.AddPermission(ML.GetText("FileInfo_Changing", "Changing the document"), permission.IsChangingTheDoc, ref top);
            this.AddPermission(ML.GetText("FileInfo_Copying", "Content copying"), permission.IsContentCopying, ref top);
            this.AddPermission(ML.GetText("FileInfo_Commenting", "Commenting"), permission.IsCommenting, ref top);
            this.AddPermission(ML.GetText("FileInfo_Assembly", "Document assembly"), permission.IsDocAssembly, ref top);
            this.AddPermission(ML.GetText("FileInfo_Extraction", "Page extraction"), permission.IsPageExtraction, ref top);
        }

        public Size PageMininumSize { get; set; }
        #endregion

        /// <summary>
        /// A row "caption value"; a heading is a bold caption alone.
        /// </summary>
        private void AddLabel(string caption, string value, ref int top, bool heading)
        {
            // The caption sits at x 26. Ordinary rows also get a value label at x 140, anchored
            // left and right so it widens with the page and ends in an ellipsis when its text is
            // too long.
            GLabel lblCaption = new GLabel();
            lblCaption.AutoSize = true;
            lblCaption.Location = new Point(26, top);
            lblCaption.Text = caption;
            if (heading)
            {
                lblCaption.Font = new Font("Tahoma", 12F, FontStyle.Bold);
                lblCaption.ForeColor = SystemColors.ControlDarkDark;
            }
            this.GControls.Add(lblCaption);
            if (!heading)
            {
                GLabel lblValue = new GLabel();
                lblValue.AutoEllipsis = true;
                lblValue.Location = new Point(140, top);
                lblValue.Size = new Size(260, RowHeight - 4);
                lblValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                // A null value shows as empty text rather than failing.
                lblValue.Text = value ?? string.Empty;
                this.GControls.Add(lblValue);
            }
            // A heading advances the offset by 30 pixels, an ordinary row by 22.
            top += heading ? RowHeight + 8 : RowHeight;
        }

        private void AddPermission(string text, bool allowed, ref int top)
        {
            // Both the icon skin and the localized suffix follow the flag, e.g. "Printing:
            // Allowed" with the allowed icon.
            PermissionCtrl ctrl = new PermissionCtrl();
            ctrl.Location = new Point(26, top);
            ctrl.Width = 300;
            ctrl.ImgSkinName = allowed ? "PermissionAllowed" : "PermissionDenied";
            ctrl.PermissionText = string.Format("{0}: {1}", text, allowed ? ML.GetText("FileInfo_Allowed", "Allowed") : ML.GetText("FileInfo_NotAllowed", "Not Allowed"));
            this.GControls.Add(ctrl);
            top += RowHeight;
        }
    }
}
