/*
 * Routes the page view's mouse, keyboard, click, double-click, IME and paint events to per-tool
 * handlers chosen by PageStatus.ToolType, so each editing mode reacts in its own way inside one
 * control. Painting draws the rendered page image rotated about its centre under lockPageImage,
 * then annotation icons, search results and the overlays of the current tool. Annotation child
 * controls live in base.GControls: a mouse-down on an annotation adds a PdfAnnotation control, its
 * change and delete events are wired as it is added, and the next mouse-down removes it again.
 * Page notifications are marshalled to the UI thread before the page image is fetched again, and a
 * tool switch clears the selections and edit frames of the tool being left.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using LiveUpdate;
using PdfEditor;
using PdfEditor.Base;
using PdfEditor.BLL;
using PdfEditor.Controls.AnnotationCtrls;
using PdfEditor.Forms;
using PdfEditor.Utils;
using PdfEditor.Controls.Search;

using WUL.Ctrls;
using WUL.Forms;
using WUL.Localization;

namespace PdfEditor.Controls
{
	public partial class PdfPageView : GUserControl
	{
		#region Method

		/// <summary>
		/// 清除当前显示的批注窗体
		/// </summary>
		public void ClearAnnotControls()
		{
			// Count is checked before and again inside the lock. Every control is removed except
			// popup controls opened by double-click. For example, with [A, double-click popup, B],
			// A goes at i=0, the popup shifts to index 0 and is kept, then B at index 1 is
			// removed.
			if (base.GControls.Count > 0)
			{
				lock (base.GControls)
				{
					if (base.GControls.Count > 0)
					{
						for (int i = 0; i < base.GControls.Count; i++)
						{
                            GControl ctrl = base.GControls[i];

							PdfPopupAnnotCtrl popup = ctrl as PdfPopupAnnotCtrl;

							if (popup == null || popup.PopType != PopType.DoubleClick)
							{
								base.GControls.Remove(ctrl);
								// Removal shifts later controls down one slot, so the index steps
								// back to revisit the same position.
								i--;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 清除编辑外框
		/// </summary>
		public void ClearObjRects()
		{
			currentObjEditRects.Clear();
		}

		/// <summary>
		/// 清除所有外框
		/// </summary>
		public void ClearLinkRects()
		{
			linkEditRects.Clear();
			mouseOverLinkEditRects.Clear();
		}

		/// <summary>
		/// 清除高亮部分
		/// </summary>
		public void ClearHighlightRegns()
		{
			selectedTextRegns.Clear();

			HideCaret();
		}

        /// <summary>
        /// Edits the first PdfAnnotation control found in GControls and does nothing when none is
        /// shown. Changes are written to the page only when the dialog returns OK, and the form is
        /// disposed afterwards.
        /// </summary>
        public void AnnotPropertySet()
        {
            PdfAnnotation pdfAnnotCtrl = GetCurrentAnnotCtrl();
            if (pdfAnnotCtrl != null)
            {
                Annotation selectedAnnot = pdfAnnotCtrl.Annotation;
                AnnotPropertyForm apf = null;
                if (selectedAnnot.AnnotType != AnnotationType.FreeText)
                {
                    apf = new AnnotPropertyForm(selectedAnnot);
                }
                else
                {
                    // Free-text annotations use the dialog overload that also takes the text
                    // layout, so their control is cast to PdfFreeTextCtrl here.
                    apf = new AnnotPropertyForm((FreeTextAnnotation)selectedAnnot, ((PdfFreeTextCtrl)pdfAnnotCtrl).FreeTextLayout);
                }
                apf.StartPosition = FormStartPosition.CenterParent;
                if (DialogResult.OK == apf.ShowDialog(this))
                {
                    // ModifyAnnotation receives the same annotation object that was handed to the
                    // dialog.
                    LibPdfPage.ModifyAnnotation(selectedAnnot);
                }
                apf.Dispose();
            }
        }
		#endregion

		#region Override Methods
		protected override BorderStyle DefaultBorderStyle
		{
			get
			{
				return BorderStyle.FixedSingle;
			}
		}

		protected override void OnPaintForeground(SkinPaintEventArgs e)
		{
			base.OnPaintForeground(e);

			// After the base foreground, the control's Text is drawn across the whole client
			// rectangle in its font and fore colour.
			WUL.Forms.TextRenderer.DrawText(e.DC, this.Text, this.Font, this.ClientRectangle, this.ForeColor);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Menu captions come from the localisation table, with the English words as fallbacks.
			tsmiFinish.Text = ML.GetText("Menu_tcmsDraf_tsmiFinish", "Finish");
			tsmiCancel.Text = ML.GetText("Menu_tcmsDraf_tsmiCancel", "Cancel");

			// A subscription is added on every load, and the handler below has an empty body.
			PdfDocument.DocumentChanged += PdfDocument_DocumentChanged;
		}

		private void PdfDocument_DocumentChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// 在添加控制的同时向编辑管理器中注册事件
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGControlAdded(GControlEventArgs e)
		{
            // Each PdfAnnotation added here gets two lambda handlers: edits go straight to the
            // page through ModifyAnnotation, and the delete button goes through DeleteAnnotCtrl.
            base.OnGControlAdded(e);

            if (e.Control is PdfAnnotation)
			{
				PdfAnnotation pdfAnnot = (PdfAnnotation)e.Control;

                //编辑批注后，将批注的修改，更新到批注管理集合窗口，以实现所要的持久化
                pdfAnnot.AnnotationChanged += (sender, e2) =>
                {
                    Annotation annot = e2.Annotation;

                    LibPdfPage.ModifyAnnotation(annot);
                };

				//点击批注控件中的删除按钮后触发的事件，将批注从编辑集合，批注集合中移除
				pdfAnnot.DeleteButtonClicked += (sender, e2) =>
					{
						DeleteAnnotCtrl(e2.Annotation);
					};
            }
		}

		/// <summary>
		/// Removes from GControls every annotation control and popup control whose Annotation
		/// equals annot, then asks LibAnnotationMgr to delete it. Listeners are notified and the
		/// view repainted only when that call returns true.
		/// </summary>
		private void DeleteAnnotCtrl(Annotation annot)
		{
			for (int i = 0; i < base.GControls.Count; i++)
			{
				GControl control = base.GControls[i];

				PdfAnnotation pdfAnnotCtrl = control as PdfAnnotation;
				PdfPopupAnnotCtrl popupCtrl = control as PdfPopupAnnotCtrl;

				if (pdfAnnotCtrl != null && pdfAnnotCtrl.Annotation == annot)
				{
					base.GControls.Remove(control);
					// Steps back after removal so the control that moved into this slot is still
					// checked.
					i--;
				}

				// The second test runs on the same control even if the first branch already removed
				// it; it only matches when control is a popup control.
				if (popupCtrl != null && popupCtrl.Annotation == annot)
				{
					base.GControls.Remove(control);
					i--;
				}
			}

			if (LibAnnotationMgr.DeleteAnnot(annot))
			{
				OnPageChanged(EventArgs.Empty);
			}
		}

		protected override void OnGControlRemoving(GControlEventArgs e)
		{
			base.OnGControlRemoving(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);

			// Taking focus records this view's LibPdfPage as the current page.
			LibPdfPage.CurrentLibPdfPage = this.LibPdfPage;
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
		}

		protected override void OnGControlRemoved(GControlEventArgs e)
		{
			base.OnGControlRemoved(e);
		}

		protected override void OnPaint(WUL.Forms.SkinPaintEventArgs e)
		{
			// Page content is drawn only while the library page is not released. Base painting
			// still runs afterwards.
			if (LibPdfPage.Released != true)
				DrawContent(e);

			base.OnPaint(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// Any button but the right one clears the selection in the parent list view.
			if (e.Button != MouseButtons.Right)
			{
				ClearListViewSelection();
			}

			this.Selected = true;

			this.isMouseDown = true;

			mouseDownPt = e.Location;

			// The element type is reset before dispatch. The fetch helpers below set it again when
			// the press hits text, an image, an annotation or a link.
			CurrMouseDownElementType = MouseDownElementType.Null;

			if (e.Button == MouseButtons.Left)
			{
				// Only a left press drops the text highlight, so right and middle presses keep it.
				selectedTextRegns.Clear();
			}

			// Annotation controls from the previous selection are removed before the tool handler
			// runs, so a fresh hit can add its own control.
			ClearAnnotControls();
			switch (PageStatus.ToolType)
			{
				case ToolType.AnnotationEdit:
					OnMouseDownAnnotationEdit(e);
					break;
				case ToolType.LinkEdit:
					OnMouseDownLinkEdit(e);
					break;
				case ToolType.Read:
					OnMouseDownRead(e);
					break;
				case ToolType.Hand:
					OnMouseDownHand(e);
					break;
				case ToolType.TextEdit:
					OnMouseDownTextEdit(e);
					break;
				case ToolType.TemporaryTextEdit:
					OnMouseDownTemporaryTextEdit(e);
					break;
				case ToolType.ObjEdit:
					OnMouseDownObjEdit(e);
					break;
				case ToolType.TemporaryObjEdit:
					OnMouseDownTemporaryObjEdit(e);
					break;
			}
        }

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			// The release point is stored before dispatch so handlers can read it.
			lastMouseUpPoint = e.Location;

			switch (PageStatus.ToolType)
			{
				case ToolType.AnnotationEdit:
					OnMouseUpAnnotationEdit(e);
					break;
				case ToolType.LinkEdit:
					OnMouseUpLinkEdit(e);
					break;
				case ToolType.TextEdit:
					OnMouseUpTextEdit(e);
					break;
				case ToolType.TemporaryTextEdit:
					OnMouseUpTemporaryTextEdit(e);
					break;
				case ToolType.Read:
					OnMouseUpRead(e);
					break;
				case ToolType.Hand:
					OnMouseUpHand(e);
					break;
				case ToolType.ObjEdit:
					OnMouseUpObjEdit(e);
					break;
				case ToolType.TemporaryObjEdit:
					OnMouseUpTemporaryObjEdit(e);
					break;
			}

			// isMouseDown is cleared only after dispatch, so the up handlers still see the button
			// as held.
			isMouseDown = false;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			switch (PageStatus.ToolType)
			{
				case ToolType.AnnotationEdit:
					OnMouseMoveAnnotationEdit(e);
					break;
				case ToolType.LinkEdit:
					OnMouseMoveLinkEdit(e);
					break;
				case ToolType.TextEdit:
					OnMouseMoveTextEdit(e);
					break;
				case ToolType.TemporaryTextEdit:
					OnMouseMoveTemporaryTextEdit(e);
					break;
				case ToolType.Read:
					OnMouseMoveRead(e);
					break;
				case ToolType.Hand:
					OnMouseMoveHand(e);
					break;
				case ToolType.ObjEdit:
					OnMouseMoveObjEdit(e);
					break;
				case ToolType.TemporaryObjEdit:
					OnMouseMoveTemporaryObjEdit(e);
					break;
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			// Dropping both hover targets and repainting erases the annotation and link notes that
			// Read and Hand modes draw.
			annotationNote.Annotation = null;
			linkNote.Link = null;

			this.Invalidate();
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);

			// Every click clears the parent's search highlights. The event is cast to
			// MouseEventArgs to read the button.
			ClearSearchResults();
			MouseEventArgs me = (MouseEventArgs)e;
			if (me.Button == MouseButtons.Right)
			{
				switch (PageStatus.ToolType)
				{
					case ToolType.AnnotationEdit:
						OnRightClickAnnotationEdit(me);
						break;
				}
			}

			// This switch runs for every button, so a right click in Hand or Read mode also
			// reaches these handlers.
			switch (PageStatus.ToolType)
			{
				case ToolType.Hand:
					OnClickHand(me);
					break;
				case ToolType.Read:
					OnClickRead(me);
					break;
			}
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);

			switch (PageStatus.ToolType)
			{
				case ToolType.ObjEdit:
					OnDoubleClickObjEdit(e);
					break;
				case ToolType.TemporaryObjEdit:
					OnDoubleClickTemporaryObjEdit(e);
					break;
				case ToolType.TemporaryTextEdit:
					OnDoubleClickTemporaryTextEdit(e);
					break;
				case ToolType.AnnotationEdit:
					OnDoubleClickAnnotationEdit(e);
					break;
				case ToolType.LinkEdit:
					OnDoubleClickLinkEdit(e);
					break;
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// For arrows, Home and End, returning false skips base dialog-key processing, which
			// would otherwise use them for focus navigation.
			switch(keyData)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Right:
				case Keys.Left:
				case Keys.Home:
				case Keys.End:
					return false;
			}
			return base.ProcessDialogKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			switch (PageStatus.ToolType)
			{
				case ToolType.AnnotationEdit:
					OnKeyDownAnnotationEdit(e);
					break;
				case ToolType.LinkEdit:
					OnKeyDownLinkEdit(e);
					break;
				case ToolType.TextEdit:
					OnKeyDownTextEdit(e);
					break;
				case ToolType.TemporaryTextEdit:
					OnKeyDownTemporaryTextEdit(e);
					break;
				case ToolType.Read:
					OnKeyDownRead(e);
					break;
				// Object-edit mode takes no key-down action. Modes not listed are ignored.
				case ToolType.ObjEdit:
					break;
			}
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);

			switch (PageStatus.ToolType)
			{
				case ToolType.AnnotationEdit:
					OnKeyUpAnnotationEdit(e);
					break;
				case ToolType.TextEdit:
					OnKeyupTextEdit(e);
					break;
				case ToolType.TemporaryTextEdit:
					OnKeyUpTemporaryTextEdit(e);
					break;
				case ToolType.Read:
					OnKeyUpRead(e);
					break;
			}
		}
		protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
		{
			base.OnPreviewKeyDown(e);

			// These are separate ifs, so a handler that changes ToolType could let a later check
			// run too. The return after the text-edit handler stops that for that mode.
			if (PageStatus.ToolType == ToolType.Read)
			{
				OnPreviewKeyDownRead(e);
			}
			if (PageStatus.ToolType == ToolType.TextEdit)
			{
				OnPreviewKeyDownTextEdit(e);
				return;
			}
			if (PageStatus.ToolType == ToolType.TemporaryTextEdit)
			{
				OnPreviewKeyDownTemporaryTextEdit(e);
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);

			switch (PageStatus.ToolType)
			{
				case ToolType.TextEdit:
					OnKeyPressTextEdit(e);
					break;
				case ToolType.TemporaryTextEdit:
					OnKeyPressTemporaryTextEdit(e);
					break;
				case ToolType.Read:
					OnKeyPressRead(e);
					break;
			}
		}

		protected override void OnImeStartComposition(EventArgs e)
		{
			base.OnImeStartComposition(e);

			// In text modes the IME candidate and composition windows are placed at the caret's
			// top point, rounded up by Point.Ceiling and shifted by CandidateWindows. For example,
			// top (10.2, 20.7) becomes (11, 21) plus that offset. Nothing moves when there is no
			// layout or no caret point.
			if (PageStatus.ToolType == ToolType.TextEdit || PageStatus.ToolType == ToolType.TemporaryTextEdit)
			{
                TextLayout layout = CurrentTextlayout;
                if (layout != null)
                {
                    PointF topPt = PointF.Empty, bottomPt = PointF.Empty;
                    if (layout.GetCaretPoint(ref topPt, ref bottomPt))
                    {
                        SetImeCandidateWindowPos(Point.Ceiling(topPt) + CandidateWindows);
                        SetImeCompositionWindowPos(Point.Ceiling(topPt) + CandidateWindows, true);
                    }
                }
			}
		}
		#endregion

		#region Event Handler
		protected virtual void OnPageChanged(EventArgs e)
		{
			// The delegate is copied to a local first, so an unsubscribe between the null test and
			// the call cannot leave a null to invoke. The view is always invalidated afterwards.
			EventHandler ph = onControlPointChangeEvent;
			if (ph != null)
			{
				ph(this, e);
			}

			Invalidate();
		}
		#endregion

		/// <summary>
		/// 用于绘制页面内容
		/// </summary>
		private void DrawContent(WUL.Forms.SkinPaintEventArgs e)
		{
			// lockPageImage guards pageImage while it is drawn.
			lock (lockPageImage)
			{
				if (pageImage != null)
				{
					Rectangle r = new Rectangle(0, 0, this.Width, this.Height);

					// The image is centred in the control using integer halves. A control of
					// 801x601 and an image of 600x400 give centre (400, 300) and a top-left of
					// (100, 100).
					PointF centerPt = new PointF(r.Width / 2, r.Height / 2);
					float imageLeft = centerPt.X - pageImage.Width / 2;
					float imageTop = centerPt.Y - pageImage.Height / 2;

					RectangleF pageRect = new RectangleF(imageLeft, imageTop,
											  pageImage.Width, pageImage.Height);
					PointF pageCenterPt = new PointF(pageRect.X + pageRect.Width / 2, pageRect.Y + pageRect.Height / 2);

					// The transform moves the origin to the image centre, rotates by
					// pageOrientation degrees and moves back, so the page turns about its own
					// centre.
					e.Graphics.TranslateTransform(pageCenterPt.X, pageCenterPt.Y);
					e.Graphics.RotateTransform(Convert.ToSingle(pageOrientation));
					e.Graphics.TranslateTransform(-pageCenterPt.X, -pageCenterPt.Y);

					e.Graphics.DrawImage(pageImage, pageRect);

					// The reset keeps the rotation away from the icons and overlays drawn after
					// it.
					e.Graphics.ResetTransform();
				}
			}

			// Annotation icons and search results are drawn in every tool. The switch then adds
			// each mode's own overlays.
			DrawAnnotIcon(e);
			DrawSearchResult(e);

			switch (PageStatus.ToolType)
            {
                case ToolType.AnnotationEdit:
                    DrawAnnotations(e);
                    DrawHighlight(e);
                    break;
                case ToolType.LinkEdit:
                    DrawLinkArea(e);
                    break;
                case ToolType.Read:
                    DrawHighlight(e);
                    DrawAnnotationNote(e);
                    DrawImageObjBorder(e);

                    DrawLinkNote(e);
                    break;
				case ToolType.Hand:
					DrawAnnotationNote(e);
					DrawLinkNote(e);
					break;
                case ToolType.TextEdit:
                case ToolType.TemporaryTextEdit:
                    DrawHighlight(e);
                    DrawTextBounds(e);
                    break;
                case ToolType.ObjEdit:
                    DrawObjEditRect(e);
                    break;
			}
		}

		private void DrawObjEditRect(SkinPaintEventArgs e)
		{
		}

		/// <summary>
		/// 绘制注释的图片
		/// </summary>
		/// <param name="e"></param>
		private void DrawAnnotIcon(SkinPaintEventArgs e)
		{
			// Draws AnnotIcon for each annotation on the page that is a MarkupAnnotWithPopup with
			// non-empty content. It draws nothing when there is no project or document.
			if (EditorProj == null || EditorProj.Document == null)
			{
				return;
			}

			List<Annotation> selectableAnnots = AnnotsInPage;
			if (selectableAnnots != null && selectableAnnots.Count > 0)
			{
				PointF locationPoint = PointF.Empty;
                // (-1, -1) marks "no anchor". Text annotations keep it and get no icon, as does a
                // real anchor that falls on exactly that point.
                PointF invalidPoint = new PointF(-1, -1);

				foreach (Annotation annot in selectableAnnots)
				{
					locationPoint = invalidPoint;

					bool flag = annot != null && annot is MarkupAnnotWithPopup && !string.IsNullOrEmpty(annot.Content);
					if (flag)
					{
						switch (annot.AnnotType)
						{
							case AnnotationType.Line:
								locationPoint = GraphUtil.MidleLine(((LineAnnotation)annot).StartPoint,
									((LineAnnotation)annot).EndPoint);
								break;
							case AnnotationType.Square:
							case AnnotationType.Circle:
								locationPoint = GraphUtil.RectRightTop(annot.Rect);
								break;
							case AnnotationType.Highlight:
							case AnnotationType.Underline:
							case AnnotationType.StrikeOut:
								locationPoint = GraphUtil.RectLeftTop(annot.Rect);
								// Text-markup icons are moved up by the icon's own height from
								// RectLeftTop. For a corner of (50, 120) and an icon 16 high, the
								// icon sits at (50, 104).
								locationPoint.Y -= AnnotIcon.Height;
								break;
							case AnnotationType.Ink:
								InkAnnotation inkAnnot = (InkAnnotation)annot;
								PdfInk PdfInk = inkAnnot.InkPath;
								// An ink icon anchors at the first point of the first arc, and
								// only when that arc has points.
								if (PdfInk != null && PdfInk.Arcs != null && PdfInk.Arcs[0] != null
									 && PdfInk.Arcs[0].Count > 0)
								{
									locationPoint = PdfInk.Arcs[0][0];
								}
								break;
							case AnnotationType.Polygon:
							case AnnotationType.PolyLine:
								PolygonAnnotation polyAnnot = (PolygonAnnotation)annot;
								// Polygons and polylines anchor at their first vertex when one
								// exists.
								if (polyAnnot.Vertices != null && polyAnnot.Vertices.Count > 0)
								{
									locationPoint = polyAnnot.Vertices[0];
								}
								break;

							case AnnotationType.Text:
								break;

							default:
								// Any other type with content throws here and stops the paint
								// pass.
								throw new ArgumentException("AnnotType:" + annot.AnnotType);
						}

						if (locationPoint != invalidPoint)
						{
							e.Graphics.DrawImage(AnnotIcon, locationPoint.X, locationPoint.Y);
						}
					}
				}
			}
		}

		private void DrawImageObjBorder(SkinPaintEventArgs e)
		{
			// Only a locked image element that was hit on mouse-down gets a border.
			// Rectangle.Ceiling rounds each value up and Inflate adds one pixel on every side, so
			// (10.4, 20.6, 30.2, 40.1) becomes (11, 21, 31, 41) and is drawn as (10, 20, 33, 43)
			// with a 2-pixel pen.
			if (mouseDownElement != null && mouseDownElement.ElementType==ElementType.Image && mouseDownElement.Locked)
			{
                ImageElement imageObj = mouseDownElement as ImageElement;
                if (imageObj != null)
                {
                    Rectangle rect = Rectangle.Ceiling(imageObj.Rect);
                    rect.Inflate(1, 1);
                    using (Pen pen = new Pen(ImageObjBorderColor, 2))
                    {
                        e.Graphics.DrawRectangle(pen, rect);
                    }
                }
			}
		}

		#region Fetch things
		private bool GetMutilSelect()
		{
			// Multi-select holds while multiSelectKey is physically down, read straight from the
			// keyboard state.
			return IsControlKeyDown(this.multiSelectKey);
		}

		private Element MouseDownFetchContentAtPoint(PointF fetchPosition)
		{
			// Text and image hits record their type. Null, shading and other types leave
			// CurrMouseDownElementType as it was, which after OnMouseDown is Null.
			Element element = LibPdfPage.FetchContentAtPoint(fetchPosition, GetMutilSelect());

			if (element != null)
			{
				switch (element.ElementType)
				{
					case ElementType.Null:
					case ElementType.Shading:
						break;
					case ElementType.Text:
						CurrMouseDownElementType = MouseDownElementType.Text;
						break;
					case ElementType.Image:
						CurrMouseDownElementType = MouseDownElementType.Image;
						break;
				}
			}

			return element;
		}

		private Annotation MouseDownFetchAnnotAtPoint(PointF fetchPosition)
		{
			// A non-link annotation hit adds a new PdfAnnotation control, which goes through
			// OnGControlAdded wiring, and becomes CurrentSelectObj. A link hit only records its
			// type and gets no control.
			Annotation annot = LibPdfPage.FetchAnnotationAtPoint(fetchPosition, GetMutilSelect());

			if (annot != null && annot.AnnotType != AnnotationType.Link)
			{
				CurrMouseDownElementType = MouseDownElementType.Annot;

				PdfAnnotation pdfAnnot = PdfAnnotation.FromAnnotation(annot);
				base.GControls.Add(pdfAnnot);

				CurrentSelectObj = new SelectObject(annot);
			}
			else if (annot != null && annot.AnnotType == AnnotationType.Link)
			{
				CurrMouseDownElementType = MouseDownElementType.Link;
			}

			return annot;
		}

		/// <summary>
		/// Returns the first PdfAnnotation in GControls, or null when there is none.
		/// </summary>
		private PdfAnnotation GetCurrentAnnotCtrl()
		{
			if (base.GControls.Count > 0)
			{
				for (int i = 0; i < base.GControls.Count; i++)
				{
                    if (base.GControls[i] is PdfAnnotation)
					    return (PdfAnnotation)base.GControls[i];
				}
			}
			return null;
		}
		#endregion

		private void ClearCurrentObjEditRects()
		{
			if (currentObjEditRects != null && currentObjEditRects.Count > 0)
			{
				currentObjEditRects.Clear();
			}
		}

		/// <summary>
		/// 检测Ctrl键是否按下
		/// </summary>
		/// <param name="ctrlKeycode"></param>
		/// <returns></returns>
		private static bool IsControlKeyDown(int ctrlKeycode)
		{
			// GetKeyState sets the high bit (0x8000) when the key is down.
			short key = Win32NativeMethods.GetKeyState(ctrlKeycode);
			if ((key & 0x8000) != 0)
				return true;
			return false;
		}

		private static bool IsControlKeyDown(Keys key)
		{
			return IsControlKeyDown((int)key);
		}

		private void ClearSearchResults()
		{
			// The parent is cast directly, so a parent of another type throws. A null parent skips
			// clearing. The list is locked while it is emptied.
			PdfListView page = (PdfListView)this.Parent;

			if (page != null && page.SearchResultHighlightRects != null)
			{
				lock (page.SearchResultHighlightRects)
				{
					if (page.SearchResultHighlightRects != null &&
						page.SearchResultHighlightRects.Count > 0)
					{
						page.SearchResultHighlightRects.Clear();
					}
				}

				Invalidate();
			}
		}

		private void ClearListViewSelection()
		{
			// The as cast makes this a no-op when the parent is not a PdfListView.
			PdfListView listView = this.Parent as PdfListView;
			if (listView != null)
			{
				listView.ClearSelection(this);
			}
		}

		#region Event Handle
		private void editorProj_ZoomChanged(object sender, ZoomChangeArgs e)
		{
			// Each child control's bounds are rescaled by ZoomNow / ZoomOrg, and annotation
			// controls rebuild their vertices for the new size.
			if (GControls.Count > 0)
			{
				foreach (GControl ctrl in GControls)
				{
					ctrl.Bounds = GraphUtil.ZoomRect(ctrl.Bounds, (e.ZoomNow / e.ZoomOrg));
					if (ctrl is PdfAnnotation)
					{
						((PdfAnnotation)ctrl).ResetVertex();
					}
					Invalidate();
					ctrl.Invalidate();
				}
			}
		}

		#region Pdf Document Events

		private void libPdfPageNotify_OnNotifyEvent(object sender, PdfEventArgs e)
		{
			// Calls from other threads are re-posted to the UI thread with BeginInvoke and return
			// at once. The image is then fetched again on the UI thread.
			if (InvokeRequired)
			{
				BeginInvoke(new PDFNotifyEventHandler(libPdfPageNotify_OnNotifyEvent),
					new object[] { sender, e });

				return;
			}

			ReGetImage();
		}

		private void libPdfPageNotify_EditContentEvented(object sender, ContentChangedEventArgs e)
		{
			// CanSave is set before the thread check, so it takes effect on the raising thread and
			// is set once more when the call re-runs on the UI thread.
			libPdfPage.ParentDocument.CanSave = true;
			if (InvokeRequired)
			{
				BeginInvoke(new PDFNotifyEventHandler<ContentChangedEventArgs>(libPdfPageNotify_EditContentEvented),
					new object[] { sender, e });

				return;
			}

			ReGetImage();
		}
		#endregion
		#endregion

		/// <summary>
		/// 工具栏切换时清空部分识别数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pageStatus_PageStatusChanged(object sender, PageStatus.PageStatusChangedArgs e)
		{
			// Entering a text-markup selection state with text already selected marks that text
			// at once (the ribbon's one-shot strikeout, underline or highlight).
			if (this.PageStatus.ToolType == ToolType.AnnotationEdit)
			{
				if (PageStatus.AnnotationStatus == AnnotationEditStatus.BeginSelectStrikeoutText)
				{
					if (isSelectedText && selectedTextRegns != null && selectedTextRegns.Count != 0)
						OnEndStrikeoutText(null);
				}
				else if (PageStatus.AnnotationStatus == AnnotationEditStatus.BeginSelectUnderlineText)
				{
					if (isSelectedText && selectedTextRegns != null && selectedTextRegns.Count != 0)
						OnEndUnderlineText(null);
				}
				else if (PageStatus.AnnotationStatus == AnnotationEditStatus.BeginSelectHighlightText)
				{
					if (isSelectedText && selectedTextRegns != null && selectedTextRegns.Count != 0)
						OnEndHighlightText(null);
				}

				// Erasing clears the WinForms Controls collection, not GControls.
				if (this.PageStatus.ToolType == ToolType.AnnotationEdit &&
					this.PageStatus.AnnotationStatus == AnnotationEditStatus.Erasing)
				{
					base.Controls.Clear();
				}
			}

			// Leaving object-edit mode drops its edit frames when they are valid.
			if (e.OrgToolType == ToolType.ObjEdit && PageStatus.ToolType != ToolType.ObjEdit &&
				currentObjEditRects.IsValid())
			{
				currentObjEditRects.Clear();
			}

			// Leaving link-edit mode clears the link frames but not the hover frames.
			if (PageStatus.ToolType != ToolType.LinkEdit && e.OrgToolType == ToolType.LinkEdit)
			{
				linkEditRects.Clear();
			}

			// The caret stays visible only in Read, TextEdit and TemporaryTextEdit.
			if (PageStatus.ToolType != ToolType.Read && PageStatus.ToolType != ToolType.TextEdit && PageStatus.ToolType != ToolType.TemporaryTextEdit)
			{
				HideCaret();
			}

			// Leaving pencil drawing with unfinished strokes completes them as an annotation
			// through OnEndPencil, then removes the annotation controls.
			if (e.OrgToolType == ToolType.AnnotationEdit && e.OrgStatus == (int)AnnotationEditStatus.DrawingArc)
			{
				if ((PageStatus.ToolType != ToolType.AnnotationEdit || PageStatus.AnnotationStatus != AnnotationEditStatus.DrawingArc)
					&& pencilArcs != null && pencilArcs.Count > 0)
				{
					OnEndPencil(null);

					ClearAnnotControls();
				}
			}
		}

		private void EditRect_Resized(object sender, EventArgs e2)
		{
			// A resize pushes the new frames to the elements, fetches the page image again and
			// repaints.
			OnElementsRectChanged(currentObjEditRects, (EditRect)sender);
			ReGetImage();
			this.Invalidate();
		}

		private void EditRect8_Resized(object sender, EventArgs e2)
		{
			OnElementsRectChanged(currentObjEditRects, (EditRect)sender);
			ReGetImage();
			this.Invalidate();
		}

		private void EditRects_RectsInvalidate()
		{
			this.Invalidate();
		}

		private void EditRect_Moved(object sender, EventArgs e)
		{
			// A move pushes the new frames and raises OnPageChanged, which notifies listeners and
			// invalidates, without fetching the image again.
			OnElementsRectChanged(currentObjEditRects, (EditRect)sender);
			OnPageChanged(EventArgs.Empty);
		}
	}
}
