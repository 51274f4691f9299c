/*
 * Dialog that edits a link annotation as either a web address or a page target, browsing pages in
 * an embedded list view. The constructor builds its own EditorProj from pdfDocument.Clone() and
 * docks a PdfListView over it; on load the page fields are filled and the radio choice and value
 * are taken from the annotation. Typing a URL or scrolling the view switches the radio buttons,
 * and Set Link writes the chosen kind back into the annotation before closing with OK.
 */
namespace PdfEditor.Forms
{
    using PdfEditor.Base;
    using PdfEditor.BLL;
    using PdfEditor.Controls;
    using PdfEditor.Utils;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using WUL.Ctrls;
    using WUL.Localization;

    public class LinkForm : BaseDialogForm
    {
        private IContainer components;
        private GLabel lbPageTotalNums;
        private GButton btnSetLink;
        private GButton btnCancel;
        private GRadioButton rbOpenWebPage;
        private GRadioButton rbGotoPageView;
        private GPanel plPageView;
        private GEdit edtPageNum;
        private GEdit txtUrl;
        private LinkAnnotation linkAnnot;
        private PdfListView pdfListView;
        private EditorProj editProj;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout only; the "/ 18" label text is overwritten at load, txtUrl's TextChanged goes to
        /// the EventArgs overload of txtUrl_LinkClicked, and btnCancel doubles as the form's
        /// CancelButton so Esc closes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbPageTotalNums = new GLabel();
            this.btnSetLink = new GButton();
            this.btnCancel = new GButton();
            this.rbOpenWebPage = new GRadioButton();
            this.rbGotoPageView = new GRadioButton();
            this.plPageView = new GPanel();
            this.edtPageNum = new GEdit();
            this.txtUrl = new GEdit();
            base.SuspendLayout();
            this.lbPageTotalNums.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lbPageTotalNums.AutoSize = true;
            this.lbPageTotalNums.Location = new Point(0x134, 0x239);
            this.lbPageTotalNums.Name = "lbPageTotalNums";
            this.lbPageTotalNums.Size = new Size(0x1a, 13);
            this.lbPageTotalNums.TabIndex = 0;
            this.lbPageTotalNums.TabStop = false;
            this.lbPageTotalNums.Text = "/ 18";
            this.btnSetLink.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSetLink.Location = new Point(0x1d2, 0x24c);
            this.btnSetLink.Name = "btnSetLink";
            this.btnSetLink.Size = new Size(0x4e, 0x17);
            this.btnSetLink.TabIndex = 0;
            this.btnSetLink.Text = "Set Link";
            this.btnSetLink.Click += new EventHandler(this.btnSetLink_Click);
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(550, 0x24c);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x17);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.rbOpenWebPage.AutoSize = true;
            this.rbOpenWebPage.Location = new Point(0x15, 14);
            this.rbOpenWebPage.Name = "rbOpenWebPage";
            this.rbOpenWebPage.Size = new Size(0x74, 0x11);
            this.rbOpenWebPage.TabIndex = 0;
            this.rbOpenWebPage.TabStop = true;
            this.rbOpenWebPage.Text = "Open a web page:";
            this.rbGotoPageView.AutoSize = true;
            this.rbGotoPageView.Checked = true;
            this.rbGotoPageView.Location = new Point(0x15, 0x24);
            this.rbGotoPageView.Name = "rbGotoPageView";
            this.rbGotoPageView.Size = new Size(0x76, 0x11);
            this.rbGotoPageView.TabIndex = 0;
            this.rbGotoPageView.TabStop = true;
            this.rbGotoPageView.Text = "Go to a page view:";
            this.plPageView.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
            this.plPageView.Location = new Point(0x15, 0x3e);
            this.plPageView.Name = "plPageView";
            this.plPageView.Size = new Size(0x25c, 0x1f1);
            this.plPageView.TabIndex = 0;
            this.plPageView.TabStop = false;
            this.edtPageNum.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.edtPageNum.Location = new Point(0x113, 0x236);
            this.edtPageNum.Name = "edtPageNum";
            this.edtPageNum.NumberOnly = true;
            this.edtPageNum.Size = new Size(0x1f, 20);
            this.edtPageNum.TabIndex = 0;
            this.edtPageNum.TabStop = true;
            this.edtPageNum.TextAlign = HorizontalAlignment.Center;
            this.edtPageNum.KeyUp += new KeyEventHandler(this.edtPageNum_KeyUp);
            this.txtUrl.Location = new Point(0x8b, 13);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new Size(0x1e4, 20);
            this.txtUrl.TabIndex = 0;
            this.txtUrl.TabStop = true;
            this.txtUrl.TextChanged += new EventHandler(this.txtUrl_LinkClicked);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(0x284, 622);
            base.GControls.Add(this.lbPageTotalNums);
            base.GControls.Add(this.btnCancel);
            base.GControls.Add(this.btnSetLink);
            base.GControls.Add(this.rbGotoPageView);
            base.GControls.Add(this.rbOpenWebPage);
            base.GControls.Add(this.plPageView);
            base.GControls.Add(this.edtPageNum);
            base.GControls.Add(this.txtUrl);
            base.Name = "LinkForm";
            this.Text = "Edit Link";
            base.Load += new EventHandler(this.LinkForm_Load);
            base.Shown += new EventHandler(this.LinkForm_Shown);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The list view is added after InitializeComponent so it fills plPageView; its page
        /// changes and scrolling feed UpdatePageInfo and the radio buttons.
        /// </summary>
        public LinkForm(PdfDocument pdfDocument, LinkAnnotation linkAnnotation)
        {
            this.InitializeComponent();
            this.linkAnnot = linkAnnotation;
            this.pdfListView = new PdfListView();
            this.editProj = new EditorProj();
            this.editProj.Document = pdfDocument.Clone();
            this.pdfListView.Name = "LinkForm::pdfListView";
            this.editProj.Loaded = true;
            this.pdfListView.Dock = DockStyle.Fill;
            this.pdfListView.EditorProj = this.editProj;
            this.pdfListView.PageSizeMode = PageSizeMode.FitPage;
            this.pdfListView.PageStatus.ToolType = ToolType.Null;
            this.editProj.CurrentPageIndexChanged += new EventHandler(this.editProj_CurrentPageIndexChanged);
            this.pdfListView.Scroll += new ScrollEventHandler(this.pdfListView_Scroll);
            this.plPageView.GControls.Add(this.pdfListView);
        }

        private void editProj_CurrentPageIndexChanged(object sender, EventArgs e)
        {
            this.UpdatePageInfo();
        }

        /// <summary>
        /// Scrolling means a page is being picked, so the page-target option is selected, then the
        /// visible pages are requested for rendering.
        /// </summary>
        private void pdfListView_Scroll(object sender, ScrollEventArgs e)
        {
            this.rbGotoPageView.Checked = true;
            this.pdfListView.GetNeedRenderPages();
        }

        private void txtUrl_LinkClicked(object sender, EventArgs e)
        {
            this.rbOpenWebPage.Checked = true;
        }

        /// <summary>
        /// Shows topIndex + 1, or 1 when topIndex is -1, and the total as the list view's child
        /// control count, which is also the upper bound in TryParsePageNum.
        /// </summary>
        private void UpdatePageInfo()
        {
            if (this.pdfListView.topIndex == -1)
            {
                this.edtPageNum.Text = 1.ToString();
            }
            else
            {
                this.edtPageNum.Text = (this.pdfListView.topIndex + 1).ToString();
            }
            this.lbPageTotalNums.Text = "/ " + this.pdfListView.Controls.Count.ToString();
        }

        /// <summary>
        /// Page controls are released after the base closing handlers run.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            this.pdfListView.ReleaseAllPageControls();
        }

        /// <summary>
        /// base.OnLoad raises Load, so LinkForm_Load has already filled the list and page info
        /// before the annotation is applied. Target links pass the stored page index minus one to
        /// GotoPage.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.linkAnnot != null)
            {
                if (this.linkAnnot.LinkType == LinkType.URI)
                {
                    this.rbGotoPageView.Checked = false;
                    this.rbOpenWebPage.Checked = true;
                    this.txtUrl.Text = this.linkAnnot.ActionUri;
                }
                else if (this.linkAnnot.LinkType == LinkType.Target)
                {
                    this.rbOpenWebPage.Checked = false;
                    this.rbGotoPageView.Checked = true;
                    this.pdfListView.GotoPage(this.linkAnnot.LinkTargetPageIndex - 1, Point.Ceiling(this.linkAnnot.LinkTargetPosition));
                }
            }
        }

        /// <summary>
        /// For a page target the typed number only has to be valid; the saved page and position
        /// come from the list view's current page, using its view rectangle's X and negated Y. An
        /// invalid number leaves the dialog open.
        /// </summary>
        private void btnSetLink_Click(object sender, EventArgs e)
        {
            if (this.rbOpenWebPage.Checked)
            {
                this.linkAnnot.LinkType = LinkType.URI;
                this.linkAnnot.ActionUri = this.txtUrl.Text;
            }
            else if (this.rbGotoPageView.Checked)
            {
                int num;
                if (!this.TryParsePageNum(out num))
                {
                    return;
                }
                this.linkAnnot.LinkType = LinkType.Target;
                this.linkAnnot.LinkTargetPageIndex = this.pdfListView.CurrentPage.PageNum;
                this.linkAnnot.LinkTargetPosition = new Point(this.pdfListView.CurrentPage.ViewRectangle.X, -this.pdfListView.CurrentPage.ViewRectangle.Y);
            }
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Accepts whole numbers from 1 to the control count; e.g. with 18 controls, "0", "19" or
        /// "abc" show a message, refocus the box and return false.
        /// </summary>
        private bool TryParsePageNum(out int curPage)
        {
            bool flag = true;
            curPage = 0;
            if ((!int.TryParse(this.edtPageNum.Text, out curPage) || (curPage <= 0)) || (curPage > this.pdfListView.Controls.Count))
            {
                MsgForm.ShowMsg(this, ML.GetText("Info_SomePageNumInvalid", "Please enter a valid page range."));
                this.edtPageNum.Focus();
                flag = false;
            }
            return flag;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void LinkForm_Load(object sender, EventArgs e)
        {
            this.pdfListView.UpdateControls();
            this.UpdatePageInfo();
        }

        private void LinkForm_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enter jumps the view to a valid typed page by setting the 0-based CurPageIndex.
        /// </summary>
        private void edtPageNum_KeyUp(object sender, KeyEventArgs e)
        {
            int num;
            if ((e.KeyCode == Keys.Return) && this.TryParsePageNum(out num))
            {
                this.editProj.CurPageIndex = num - 1;
            }
        }

        private void txtUrl_LinkClicked(object sender, LinkMouseEventArgs e)
        {
            CommonTools.OpenUrl(e.LinkText, true);
        }
    }
}
