using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using nsPDFEditor_CLR;
using PdfEditor.BLL;
using WUL.Ctrls;
using WUL.Forms;
using WUL.Localization;
using PdfEditor.Base;

namespace PdfEditor.Controls.AnnotationCtrls
{
    /// <summary>
    /// 附注控件。包含标题栏、内容编辑文本框。记录附注的相关信息。
    /// </summary>
    public partial class PdfPopupAnnotCtrl : GUserControl
    {
        /// <summary>
        /// Subject labels keep at most 15 characters; longer text is cut to 13 characters plus an
        /// ellipsis by Str2ShortStr.
        /// </summary>
        private const int ShortSubjectMaxLength = 15;
        /// <summary>
        /// Author labels keep at most 20 characters, so longer names become 18 characters plus an
        /// ellipsis.
        /// </summary>
        private const int ShortAuthorMaxLength = 20;

        private PopupAnnotation popupAnnotation;
        private PdfAnnotation pdfAnnotation;
        private bool isMouseDown;
        private Point mouseDownCurPos;
        private Cursor mouseOverCursor = Cursors.Default;

        /// <summary>
        /// 附注控件
        /// </summary>
        /// <param name="pdfAnnot">批注对象</param>
        public PdfPopupAnnotCtrl(PdfAnnotation pdfAnnot)
        {
            this.InitializeComponent();
            // Setting this also caches the popup object, so later calls read PopupAnnotation from
            // this cache and not from the annotation again.
            this.PdfAnnotation = pdfAnnot;

            this.tsmMiniSize.Text = ML.GetText("Menu_cmsOpinions_tsmMiniSize", "最小化附注");
            this.tsmDelete.Text = ML.GetText("Menu_cmsOpinions_tsmDelete", "删除附注");

            // 附注保留内容编辑有“选择”操作功能
            txtContent.EditMode = EditorProj.CurrentEditProj.PermissionInstance.IsCommenting;

            // This subscription is made per control and is never removed here, so the project
            // keeps each control reachable after it is discarded.
            EditorProj.CurrentEditProj.NeedOwnerPwdChanged += CurrentEditProj_NeedOwnerPwdChanged;
        }

        // 密码权限发生变化
        private void CurrentEditProj_NeedOwnerPwdChanged(object sender, EventArgs e)
        {
            // Read-only mode follows the commenting permission again whenever the owner-password
            // state changes.
            txtContent.EditMode = EditorProj.CurrentEditProj.PermissionInstance.IsCommenting;
        }

        #region Properties
        /// <summary>
        /// 关联的批注对象
        /// </summary>
        public PdfAnnotation PdfAnnotation
        {
            get { return this.pdfAnnotation; }
            private set
            {
                if (value != this.pdfAnnotation)
                {
                    this.pdfAnnotation = value;
                    // Annotation casts to MarkupAnnotWithPopup, so the assigned annotation must
                    // hold that type or this line throws; a null value leaves the cached popup
                    // unchanged.
                    this.popupAnnotation = this.Annotation.PopupAnnot;
                }
            }
        }

        /// <summary>
        /// 当前附注控件对应的批注对象
        /// </summary>
        public MarkupAnnotWithPopup Annotation
        {
            get
            {
                if (this.PdfAnnotation != null && this.PdfAnnotation.Annotation != null)
                {
                    // A hard cast is used; an annotation of another type throws here instead of
                    // returning null.
                    return (MarkupAnnotWithPopup)this.pdfAnnotation.Annotation;
                }
                return null;
            }
        }

        /// <summary>
        /// 批注的附注对象
        /// </summary>
        public PopupAnnotation PopupAnnotation
        {
            get
            {
                return this.popupAnnotation;
            }
        }

        /// <summary>
        /// 鼠标在附注控件边框时，鼠标光标的显示样式
        /// </summary>
        public Cursor MouseOverCursor
        {
            get
            {
                return this.mouseOverCursor;
            }
            set
            {
                this.mouseOverCursor = value;
            }
        }

        /// <summary>
        /// 弹出附注的类型：正向弹出；逆向弹出；初始化
        /// </summary>
        public PopType PopType { get; set; }
        #endregion

        #region Event declares
        /// <summary>
        /// Popup annotation changed
        /// </summary>
        public event EventHandler PopAnnotChanged;

        /// <summary>
        /// Delete button clicked to delete the current popup annotation
        /// </summary>
        public event EventHandler DeleteButtonClicked;
        #endregion

        #region Control Events
        /// <summary>
        /// Raises the Load event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ((PdfPageView)this.Parent).LibAnnotationMgr.AnnotationEvented += LibAnnotationMgr_AnnotationEvented;

            this.UpdateAnnotInfo();

            // The control starts hidden; it only appears when something sets Visible, and hiding
            // resets PopType to Init.
            this.Visible = false;
            this.Cursor = Cursors.Arrow;

            // Annotation must be non-null here, because these three subscriptions dereference it
            // without a check.
            this.HandleMessage = false;

            Annotation.SubjectChanged += Annotation_SubjectChanged;
            Annotation.AuthorChanged += Annotation_AuthorChanged;
            Annotation.ColorChanged += Annotation_ColorChanged;
        }

        /// <summary>
        /// Raises the VisibleChanged event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (!this.Visible)
            {
                // Any hide, whether by button, Escape or the menu, resets the pop direction so the
                // next show starts from Init.
                this.PopType = AnnotationCtrls.PopType.Init;
            }
        }

        /// <summary>
        /// Raises the <see cref="E:Control.PaintBackground"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:Viewer.Forms.SkinPaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaintBackground(SkinPaintEventArgs e)
        {
            base.OnPaintBackground(e);

            //BackGround
            e.Graphics.FillRectangle(Brushes.White, this.ClientRectangle);

            if (this.Annotation != null)
            {
                // The annotation colour is drawn at alpha 80 over white, so a red annotation gives
                // a pale pink background.
                using (Brush brh = new SolidBrush(AnnotColor2BackColor(this.Annotation.Color)))
                {
                    e.Graphics.FillRectangle(brh, this.ClientRectangle);
                }
            }
        }

        /// <summary>
        /// Raises the SizeChanged event
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Both resizing and moving run through OnBoundChanged so the stored popup rectangle
            // follows the control.
            this.OnBoundChanged(e);
        }

        /// <summary>
        /// Raises the LocationChanged event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            this.OnBoundChanged(e);
        }

        /// <summary>
        /// Raises the LostFocus event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            try
            {
                // Edits are written back only when focus leaves the control, and only if the text
                // differs, which avoids raising PopAnnotChanged when nothing changed.
                if (this.txtContent.Text != this.Annotation.Content)
                {
                    this.Annotation.Content = txtContent.Text;
                    this.OnPopAnnotChanged(EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                // Failures are only traced; the edit is then lost without notice to the user.
                Trace.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Raises the MouseDown event.
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            this.isMouseDown = true;
            this.Capture = true;
            // Screen coordinates are kept so the drag offset remains correct while the control
            // itself moves.
            this.mouseDownCurPos = Cursor.Position;
        }

        /// <summary>
        /// Raises the MouseUp event.
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.Capture = false;
            base.OnMouseUp(e);

            // The control moves only on release, by the total screen offset; for example, pressing
            // at (100,100) and releasing at (130,90) moves it 30 right and 10 up. A click without
            // movement does nothing.
            if (this.isMouseDown && Cursor.Position != this.mouseDownCurPos)
            {
                this.Location = this.Location + (Size)(Cursor.Position - (Size)this.mouseDownCurPos);
                this.OnPopAnnotChanged(EventArgs.Empty);
            }

            this.isMouseDown = false;
        }

        /// <summary>
        /// Raises the MouseMove event.
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Raises the MouseEnter event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            this.Cursor = Cursors.Arrow;
            this.Invalidate();
        }

        /// <summary>
        /// OnBoundChanged
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnBoundChanged(EventArgs e)
        {
            // The rectangle is rounded up with Ceiling before comparing, so fractional stored
            // values do not trigger a rewrite every time the layout runs.
            if (PopupAnnotation != null && this.Bounds != Rectangle.Ceiling(PopupAnnotation.Rect))
            {
                // This writes integer bounds back into the popup rectangle and raises
                // PopAnnotChanged, so any listener that moves this control will re-enter here; the
                // comparison above stops the loop once the values agree.
                PopupAnnotation.Rect = this.Bounds;
                this.OnPopAnnotChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// OnPopAnnotChanged
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnPopAnnotChanged(EventArgs e)
        {
            EventHandler handler = this.PopAnnotChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// OnDeleteButtonClicked
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnDeleteButtonClicked(EventArgs e)
        {
            EventHandler handler = this.DeleteButtonClicked;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        #region Control Private Method
        private void btnHide_Click(object sender, EventArgs e)
        {
            this.ClosePopu();
        }

        private void lbOpinions_Click(object sender, EventArgs e)
        {
            // The context menu opens at the current cursor position in screen coordinates.
            cmsOpinions.Show(this.PointToScreen(this.PointToClient(Cursor.Position)));
        }

        private void tsmDelete_Click(object sender, EventArgs e)
        {
            this.OnDeleteButtonClicked(e);
        }

        private void tsmMiniSize_Click(object sender, EventArgs e)
        {
            // Minimise only hides the control and does not invalidate the parent, unlike
            // ClosePopu.
            this.Visible = false;
        }

        private void PdfPopupAnnotCtrl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.ClosePopu();
            }
        }

        private void txtContent_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void LibAnnotationMgr_AnnotationEvented(object sender, PdfEditor.Base.PdfEventArgs e)
        {
            // Any annotation event from the page's manager reloads every label and also overwrites
            // the content box, discarding unsaved typing.
            this.UpdateAnnotInfo();
        }

        private void Annotation_ColorChanged(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void Annotation_AuthorChanged(object sender, EventArgs e)
        {
            this.lbAuthor.Text = Str2ShortStr(this.Annotation.Author, ShortAuthorMaxLength);
        }

        private void Annotation_SubjectChanged(object sender, EventArgs e)
        {
            this.lbAnnotationName.Text = Str2ShortStr(this.Annotation.Subject, ShortSubjectMaxLength);
        }

        private string Str2ShortStr(string str, int maxLen)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            if (str.Length <= maxLen)
            {
                return str;
            }

            // maxLen must be at least 2 or Substring throws; two characters are dropped so the
            // result, with its ellipsis, is one character shorter than maxLen.
            return str.Substring(0, maxLen - 2) + "…";
        }

        private Color AnnotColor2BackColor(Color annotColor)
        {
            return Color.FromArgb(80, annotColor);
        }
        #endregion

        private void PdfPopupAnnotCtrl_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Showing the control takes focus, so the next loss of focus saves the content.
                this.Focus();
            }
        }

        /// <summary>
        /// Close the current popup control
        /// </summary>
        private void ClosePopu()
        {
            this.Visible = false;
            // The parent is repainted so the area where the popup was drawn is cleared.
            this.Parent.Invalidate();
        }

        /// <summary>
        /// Update the information of the associated annotation
        /// </summary>
        private void UpdateAnnotInfo()
        {
            try
            {
                var subject = this.Annotation.Subject;
                this.lbAnnotationName.Text = Str2ShortStr(subject, ShortSubjectMaxLength);
                // Uses the current culture's default date format.
                this.lbTime.Text = this.Annotation.CreateDate.ToString();
                this.lbAuthor.Text = Str2ShortStr(this.Annotation.Author, ShortAuthorMaxLength);
                this.txtContent.Text = this.Annotation.Content;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        private void cmsOpinions_Opening(object sender, CancelEventArgs e)
        {
            // Delete is enabled again on every opening, so permission changes are reflected
            // without any other event.
            this.tsmDelete.Enabled = EditorProj.CurrentEditProj.PermissionInstance.IsCommenting;
        }//end f cmsOpinions_Opening()
    }//end c
}//end n
