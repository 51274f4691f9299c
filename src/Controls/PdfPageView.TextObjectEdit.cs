/*
 * Handles in-place editing on a PDF page view: following links, typing into and restyling text
 * blocks, and selecting, moving and scaling page elements through edit rectangles. A text block
 * becomes editable when a click or double-click hands its element to LibPdfPage.ModifyTextBlock.
 * The returned TextLayout is stored in CurrentTextlayout, which disposes the layout it replaces
 * and raises CurrentTextLayoutChanged. Mouse and key handlers then drive that layout; after each
 * change they re-render the page, reposition the caret and highlight, and republish
 * CurrentElementFonts so listeners can refresh font controls. Elements picked for arranging are
 * wrapped in EditRect objects held in currentObjEditRects, and each committed drag of one flows
 * into OnElementsRectChanged, which moves or scales the underlying elements while
 * PageStatus.ToolType is switched between the text and object editing modes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PdfEditor.Base;
using PdfEditor.BLL;
using PdfEditor.Forms;
using PdfEditor.Forms.CBS;
using PdfEditor.Utils;
using WUL.Ctrls;
using WUL.Forms;
using WUL.Localization;

namespace PdfEditor.Controls
{
	public partial class PdfPageView : GUserControl
	{
		/// <summary>
		/// The setter disposes the layout it replaces, so a caller still holding the old TextLayout
		/// must not use it afterwards. Assigning the same instance does nothing and raises nothing.
		/// Assigning null ends editing and still raises the change event, with a null layout.
		/// </summary>
		public TextLayout CurrentTextlayout {
			get {
				return this.currentTextlayout;
			}
			private set {
				if (!object.ReferenceEquals(value, this.currentTextlayout)) {
					if (this.currentTextlayout != null) {
						this.currentTextlayout.Dispose();
					}
					
					this.currentTextlayout = value;
					
					if (this.currentTextlayout != null) {
						// This subscription lets text inserted into the layout trigger a redraw
						// and caret update through currentTextlayout_InsertComplete.
						this.currentTextlayout.InsertComplete += new EventHandler(currentTextlayout_InsertComplete);
					}
					
					this.OnCurrentTextLayoutChanged(new TextLayoutArgs(this.currentTextlayout));
				}
			}
		}

		/// <summary>
		/// Every handled link ends by clearing the annotation controls, the edit rectangles and the
		/// current selection; a null annotation returns before any of that.
		/// </summary>
		void OnClickLink(LinkAnnotation linkAnnot)
        {
            if (linkAnnot == null)
            {
                return;
            }

            switch (linkAnnot.LinkType)
            {
                // Navigation needs Parent to be a PdfListView, or the cast throws. It passes the
                // annotation's page index minus one and the target position rounded up.
                case LinkType.Target:
                    ((PdfListView)this.Parent).GotoPage(linkAnnot.LinkTargetPageIndex - 1, Point.Ceiling(linkAnnot.LinkTargetPosition));
                    break;
                case LinkType.URI:
                    // URI links open only when the user answers Yes in a warning dialog; No or
                    // Cancel leave everything as it is, but the cleanup below still runs.
                    if (String.IsNullOrEmpty(linkAnnot.ActionUri))
                    {
                        MsgForm.ShowMsg(ML.GetText("EmptyLinkNote", "The link could not be opened, because it is empty."));
                    }
                    else
                    {
                        using (MsgForm msg = new MsgForm())
                        {
                            string info_OpenUrlWarnTitle = ML.GetText("Info_OpenUrlWarnTitle", "Warning");
                            string info_OpenUrlWarnMsgHead = ML.GetText("Info_OpenUrlWarnMsgHead",
                                "There is risk on the page you are trying to open.");
                            string info_OpenUrlWarnMsgFmt = ML.GetText("Info_OpenUrlWarnMsgFmt", "Allow Open Url \"{0}\"?");
                            string info_ClickResult = ML.GetText("Info_ClickResult", " Click Yes to Allow, Click No To forbid!");

                            // The dialog shows the shortened form of the URI, while the full
                            // ActionUri is what gets opened.
                            string info_OpenUrlWarnMsg = info_OpenUrlWarnMsgHead + "\r\n"
                                                         + string.Format(info_OpenUrlWarnMsgFmt, Url2ShortUrl(linkAnnot.ActionUri))
                                                         + "\r\n"
                                                         + info_ClickResult;

                            DialogResult warnResult =
                                msg.ShowMsg(info_OpenUrlWarnMsg, info_OpenUrlWarnTitle,
                                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                            if (DialogResult.Yes == warnResult)
                            {
                                CommonTools.OpenUrl(linkAnnot.ActionUri, true);
                            }
                        }
                    }
                    break;
                // Any other link type throws before the cleanup at the end runs, while Unknown
                // falls through to that cleanup.
                default:
                    throw new ArgumentException();
                case LinkType.Unknown:
                    break;
            }

            this.ClearAnnotControls();
            this.ClearCurrentObjEditRects();
            this.CurrentSelectObj = SelectObject.Empty;
        }

        /// <summary>
        /// A url longer than ShortUrlMaxLen keeps its first ShortUrlMaxLen - 2 characters and gains
        /// one ellipsis character. With a limit of 10, a 15-character address becomes 8 characters
        /// plus "…". Null or empty input gives an empty string.
        /// </summary>
        static string Url2ShortUrl(string url)
        {
            if (!String.IsNullOrEmpty(url))
            {
                return (url.Length > ShortUrlMaxLen)
                    ? url.Substring(0, ShortUrlMaxLen - 2) + "…"
                    : url;
            }
            return String.Empty;
        }
        
		void OnMouseOverAnnot(Annotation annot)
        {
            if (annot == null)
            {
                return;
            }
            Cursor = CursorTools.BlackArrow;
        }

		void OnMouseLeaveAnnot(EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

		void OnMosueOverLink(LinkAnnotation linkAnnot)
        {
            if(linkAnnot == null)
            {
                return;
            }
            
            // URI links get the web hand cursor; all other link types get the standard hand
            // cursor.
            Cursor = linkAnnot.LinkType == LinkType.URI?CursorTools.HandWebCursor:System.Windows.Forms.Cursors.Hand;
        }
        
		void OnMosueLeaveLink(EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

		/// <summary>
		/// object.Equals on two List instances compares references. A freshly built list from
		/// GetFontInfo therefore raises CurrentElementFontsChanged even when its contents match the
		/// previous list. Only reassigning the same instance is suppressed.
		/// </summary>
		public List<FontInfo> CurrentElementFonts {
			get {
				return this.currentElementFonts;
			}
			set {
				if (!object.Equals(this.currentElementFonts, value)) {
					this.currentElementFonts = value;
					this.OnCurrentElementFontsChanged(new FontInfoArgs(this.currentElementFonts));
				}
			}
		}
		
		/// <summary>
		/// Handlers are kept in the field textLayoutSelectionChangeEvent through explicit add and remove accessors.
		/// </summary>
		public event EventHandler<TextLayoutArgs> CurrentTextLayoutChanged {
			add {
                this.textLayoutSelectionChangeEvent = (EventHandler<TextLayoutArgs>)System.Delegate.Combine(this.textLayoutSelectionChangeEvent, value);
			}
			remove {
                this.textLayoutSelectionChangeEvent = (EventHandler<TextLayoutArgs>)System.Delegate.Remove(this.textLayoutSelectionChangeEvent, value);
			}
		}
		
		/// <summary>
		/// The field is copied into a local first, so the null check and the call use the same
		/// delegate even if a handler is removed between them.
		/// </summary>
		protected virtual void OnCurrentTextLayoutChanged(TextLayoutArgs e) {
            EventHandler<TextLayoutArgs> eh = this.textLayoutSelectionChangeEvent;
			if (eh != null) {
                eh(this, e);
			}
		}

		/// <summary>
		/// Handlers are kept in the field FillFormTextInfoOnTextElementSelectionChangeEvent, the same way as CurrentTextLayoutChanged.
		/// </summary>
		public event EventHandler<FontInfoArgs> CurrentElementFontsChanged {
			add {
                this.FillFormTextInfoOnTextElementSelectionChangeEvent = (EventHandler<FontInfoArgs>)System.Delegate.Combine(this.FillFormTextInfoOnTextElementSelectionChangeEvent, value);
			}
			remove {
                this.FillFormTextInfoOnTextElementSelectionChangeEvent = (EventHandler<FontInfoArgs>)System.Delegate.Remove(this.FillFormTextInfoOnTextElementSelectionChangeEvent, value);
			}
		}
		
		/// <summary>
		/// Raises the event through a local copy of the handler field, as
		/// OnCurrentTextLayoutChanged does.
		/// </summary>
		protected virtual void OnCurrentElementFontsChanged(FontInfoArgs e) {
            EventHandler<FontInfoArgs> eh = this.FillFormTextInfoOnTextElementSelectionChangeEvent;
			if (eh != null) {
                eh(this, e);
			}
		}

		/// <summary>
		/// Adds a new Bitmap copy of the image at the last mouse-up point. It scales the image
		/// about that same point when a non-empty target size differs from the image size: a
		/// 200x100 image requested at 100x100 gets factors 0.5 and 1.0. The new element becomes the
		/// mouse-down and edit element with one edit rectangle, replacing earlier ones, and the
		/// page is flagged as changed. A null result from the library only shows an error.
		/// </summary>
		public void InsertImage(Image image, Size imgSize) {
            ImageElement insElem = this.LibPdfPage.AddImageElement(this.lastMouseUpPoint, new Bitmap(image));

            if (insElem != null)
			{
				if (imgSize != Size.Empty && imgSize != image.Size)
                {
                    this.LibPdfPage.ScaleElement(insElem, imgSize.Width / (float)image.Width, imgSize.Height / (float)image.Height, this.lastMouseUpPoint);
                }
                
                this.CurrMouseDownElementType = MouseDownElementType.Image;
                this.MouseDownElement = insElem;
                this.CurrentObjEditElement = insElem;
                this.CreateEditRects4Elements(new Element[] { this.CurrentObjEditElement }, true);
                this.OnPageChanged(EventArgs.Empty);

			    this.CurrentSelectObj = new SelectObject(image);
            }
			else
			{
				MsgForm.ShowError(ML.GetText("Info_InsertImageErr", "Insert Image Fail!"));
			}
		}

		/// <summary>
		/// Returns true without touching the layout when it reports exactly one font run that
		/// already has this name and style; a selection spanning several runs always goes through
		/// SetFont. On success the page is flagged as changed and the highlight and caret are
		/// recomputed from the restyled text; on failure an error is shown. Either way
		/// CurrentElementFonts is refreshed from the layout. With no open layout the result is
		/// false.
		/// </summary>
		public bool SetCurrentElementFont(string fontName, FontStyle fontStyle) {
			TextLayout currLayout = this.CurrentTextlayout;
			bool result = false;
			if (currLayout != null) {
				List<FontInfo> fis = currLayout.GetFontInfo();
				if (fis.Count == 1 && fis[0].FontName == fontName && fis[0].FontStyle == fontStyle) {
					return true;
				}
				result = currLayout.SetFont(fontName, fontStyle);

				if (result) {
					this.OnPageChanged(EventArgs.Empty);
					this.ResetHighlightRegns(currLayout);
					this.ResetCaretPos(currLayout);
				} else {
					MsgForm.ShowError(ML.GetText("Error_InvalidFontNameStyle","Invalid Font Name && Style"));
				}
				this.CurrentElementFonts = currLayout.GetFontInfo();
			}
			return result;
		}
		
		/// <summary>
		/// Works like SetCurrentElementFont, with both the shortcut and the change limited to the
		/// font name.
		/// </summary>
		public bool SetCurrentElementFontName(string fontName) {
			TextLayout currLayout = this.CurrentTextlayout;
			bool result = false;
			if (currLayout != null) {
				List<FontInfo> fis = currLayout.GetFontInfo();
				if (fis.Count == 1 && fis[0].FontName == fontName) {
					return true;
				}

				result = currLayout.SetFontName(fontName);

				if (result) {
					this.OnPageChanged(EventArgs.Empty);
					this.ResetHighlightRegns(currLayout);
					this.ResetCaretPos(currLayout);
				} else {
					MsgForm.ShowError(ML.GetText("Error_InvalidFont", "Invalid Font Name"));
				}
				this.CurrentElementFonts = currLayout.GetFontInfo();
			}
			return result;
		}

		/// <summary>
		/// Works like SetCurrentElementFont, limited to the style. The shortcut compares only
		/// FontStyle, so a single run in another font with the same style counts as unchanged.
		/// </summary>
		public bool SetCurrentElementFontStyle(FontStyle fontStyle) {
			TextLayout currLayout = this.CurrentTextlayout;
			bool result = false;
			if (currLayout != null) {
				List<FontInfo> fis = currLayout.GetFontInfo();
				if (fis.Count == 1 && fis[0].FontStyle == fontStyle) {
					return true;
				}
				result = currLayout.SetFontStyle(fontStyle);

				if (result) {
					this.OnPageChanged(EventArgs.Empty);
					this.ResetHighlightRegns(currLayout);
					this.ResetCaretPos(currLayout);
				} else {
					MsgForm.ShowError(ML.GetText("Error_InvalidFontStyle", "Invalid Font Style"));
				}
				this.CurrentElementFonts = currLayout.GetFontInfo();
			}
			return result;
		}
		
		/// <summary>
		/// Works like SetCurrentElementFont for the size. The shortcut compares the float size
		/// exactly, so 12 and 12.5 count as different.
		/// </summary>
		public bool SetCurrentElementFontSize(float fontSize) {
			TextLayout currLayout = this.CurrentTextlayout;
			bool result = false;
			if (currLayout != null) {
				List<FontInfo> fis = currLayout.GetFontInfo();
				if (fis.Count == 1 && fis[0].FontSize == fontSize) {
					return true;
				}
				result = currLayout.SetFontSize(fontSize);

				if (result) {
					this.OnPageChanged(EventArgs.Empty);
					this.ResetHighlightRegns(currLayout);
					this.ResetCaretPos(currLayout);
				} else {
					MsgForm.ShowError(ML.GetText("Error_InvalidFontSize", "The font size can not be increased any more."));
				}
				this.CurrentElementFonts = currLayout.GetFontInfo();
			}
			return result;
		}

		/// <summary>
		/// Unlike the other setters there is no unchanged-value shortcut: every call reaches
		/// SetFontColor and flags a page change on success.
		/// </summary>
		public bool SetCurrentElementFontColor(Color fontColor) {
			TextLayout currLayout = this.CurrentTextlayout;
			bool result = false;
			if (currLayout != null) {
				result = currLayout.SetFontColor(fontColor);

				if (result) {
					this.OnPageChanged(EventArgs.Empty);
					this.ResetHighlightRegns(currLayout);
					this.ResetCaretPos(currLayout);
				} else {
					MsgForm.ShowError(ML.GetText("Error_InvalidFontColor", "Invalid Font Color"));
				}
				this.CurrentElementFonts = currLayout.GetFontInfo();
			}
			return result;
		}

		/// <summary>
		/// Returning true allows input method editors to be used with this control while typing
		/// into a layout.
		/// </summary>
		protected override bool CanEnableIme {
			get {
				return true;
			}
		}

		#region 编辑文本事件

		/// <summary>
		/// In text-edit mode, a click made while the page waits for an insert point creates a new
		/// text block there, and the edit status returns to its initial value.
		/// </summary>
		private void OnMouseDownTextEdit(MouseEventArgs e)
        {
            if (this.PageStatus.TextEditStatus == TextEditStatus.BeginSelectTextInsertPoint)
            {
                OnInsertText(e);
                this.PageStatus.TextEditStatus = TextEditStatus.InitStatus;
            }
            else
            { 
                if (this.currentObjEditRects != null && this.currentObjEditRects.Count > 0)
                {
                    // A press inside an existing edit rectangle is left to that rectangle so it
                    // can be dragged or resized; any other press drops all the rectangles.
                    if (currentObjEditRects.PointEnable(e.Location))
                    {
                        return;
                    }
                    this.currentObjEditRects.Clear();
                }

                TextLayout currLayout = this.CurrentTextlayout;
                // Inside the open layout, only the left button moves the caret and selection.
                // Other buttons keep the selection but still republish the fonts and the selected
                // string.
                if (currLayout != null && currLayout.GetRect().Contains(e.Location))
                {
                    if (e.Button == System.Windows.Forms.MouseButtons.Left)
                    {
                        currLayout.Select(e.Location);
                        this.ResetHighlightRegns(currLayout);
                        this.ResetCaretPos(currLayout);
                    }

                    this.CurrentElementFonts = currLayout.GetFontInfo();
					this.CurrentSelectObj = new SelectObject(currLayout.GetSelectedString());
                }
                else
                {
                    TextElement mouseDownTextEle = this.LibPdfPage.FetchTextBlockAtPoint(e.Location, GetMutilSelect());

                    this.CurrMouseDownElementType = mouseDownTextEle == null ? MouseDownElementType.Others : MouseDownElementType.Text;

                    // Clicking a different text block opens a new layout for it, and the
                    // CurrentTextlayout setter disposes the old one. Clicking empty space, or the
                    // block already being edited but outside its layout rectangle, ends editing:
                    // the caret hides, UnLockFetchElement is called and the selection is emptied.
                    if (mouseDownTextEle != null && !object.Equals(this.currentEditTextElement, mouseDownTextEle))
                    {
                        this.currentEditTextElement = mouseDownTextEle;
                        currLayout = this.CurrentTextlayout = this.LibPdfPage.ModifyTextBlock(mouseDownTextEle);
                        if (currLayout != null)
                        {
                            currLayout.Select(e.Location);
                            this.ResetHighlightRegns(currLayout);
                            this.ResetCaretPos(currLayout);

                            this.CurrentElementFonts = currLayout.GetFontInfo();
							this.CurrentSelectObj = new SelectObject(currLayout.GetSelectedString());
                        }
                    }
                    else
                    {
                        this.HideCaret();
                        this.LibPdfPage.UnLockFetchElement();
                        this.currentEditTextElement = null;
                        this.CurrentTextlayout = null;
                        this.CurrentSelectObj = SelectObject.Empty;
                    }
                }
            }
		}

		private void OnMouseUpTextEdit(MouseEventArgs e)
		{
            // Only a drag with no open layout, a distinct end point and no valid edit rectangles
            // selects the elements inside the dragged rectangle.
            if (this.CurrentTextlayout == null && e.Location != this.mouseDownPt && !this.currentObjEditRects.IsValid())
            {
                this.currentObjEditRects.Clear();
                Element[] elements =
                    this.LibPdfPage.FetchContentInRect(
                        GraphUtil.DoublePoint2Rect(this.mouseDownPt, e.Location), GetMutilSelect());

                if (elements != null && elements.Length > 0)
                {
                    foreach (Element element in elements)
                    {
                        // Each element gets its own EditRect tagged with it. Because tmpRect is
                        // declared inside the loop, each commit handler captures its own
                        // rectangle.
                        EditRect tmpRect = new EditRect(this, Rectangle.Ceiling(element.Rect)) {Tag = element};
                        tmpRect.RectChangeCommitted +=
                            delegate
                            {
                                this.OnElementsRectChanged(this.currentObjEditRects, tmpRect);
                                this.ReGetImage();
                                this.Invalidate();
                            };
                        this.currentObjEditRects.Add(tmpRect);
                    }
                    this.HideCaret();
                    this.Invalidate();
                    // When anything was picked, the caret hides and the tool switches to
                    // TemporaryObjEdit, so the next double-click goes through
                    // OnDoubleClickTemporaryObjEdit.
                    this.CurrMouseDownElementType = MouseDownElementType.Text;
                    this.PageStatus.ToolType = ToolType.TemporaryObjEdit;
                }
            }
		}

		private void OnMouseMoveTextEdit(MouseEventArgs e)
		{
			TextLayout currLayout = this.CurrentTextlayout;
			// While the button is held over an open layout, the selection runs from the press
			// point to the cursor, and a failed selection empties CurrentSelectObj. The caret
			// stays hidden while a range is highlighted.
			if (currLayout != null && this.isMouseDown) {
				bool selectResult = currLayout.Select(this.mouseDownPt, e.Location);

				if (selectResult)
				{
					this.selectedText = currLayout.GetSelectedString();
					this.CurrentSelectObj = new SelectObject(selectedText);
				}
				else
				{
				    this.CurrentSelectObj = SelectObject.Empty;
				}

				this.HideCaret();
				this.ResetHighlightRegns(currLayout);
				this.CurrentElementFonts = currLayout.GetFontInfo();

				this.Cursor = System.Windows.Forms.Cursors.IBeam;
			} else {
				// Without a drag, the cursor becomes an I-beam over the open layout or over any
				// text element the page reports at the point, and the default arrow elsewhere.
				bool isTextField = currLayout != null && currLayout.GetRect().Contains(e.Location);
				
				if (!isTextField)
				{
                    Element mouseDownElement = this.LibPdfPage.FetchContentAtPoint(e.Location, GetMutilSelect());
					isTextField = mouseDownElement != null && mouseDownElement.ElementType == ElementType.Text;
				}
				
				this.Cursor = isTextField?System.Windows.Forms.Cursors.IBeam:System.Windows.Forms.Cursors.Default;
			}
		}

        private void OnKeyDownTextEdit(KeyEventArgs e)
        {

        }

        private void OnKeyupTextEdit(KeyEventArgs e)
		{

		}

		private void OnKeyPressTextEdit(KeyPressEventArgs e)
		{
			var currLayout = this.CurrentTextlayout;
			// Only non-control characters are inserted here; keys such as Backspace, Delete and
			// Enter go through OnPreviewKeyDownTextEdit instead.
			if (currLayout != null && !Char.IsControl(e.KeyChar)) {
                currLayout.InsertAChar(e.KeyChar);
			}
		}
        

		private void OnPreviewKeyDownTextEdit(PreviewKeyDownEventArgs e)
        {
            // KeyData.ToString() includes modifiers, so Shift+Left reaches the layout as "Left,
            // Shift". Only the listed editing and navigation keys are forwarded, each is also
            // counted through UEDataCollect with its key type, and nothing happens without an open
            // layout.
            string keys = e.KeyData.ToString();
            if (CurrentTextlayout != null)
            {
                switch (e.KeyCode)
                {
                    case Keys.Return:
                    case Keys.Delete:
                    case Keys.Back:
                    case Keys.End:
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                    case Keys.Home:
                        CurrentTextlayout.InsrtControl(keys); //处理键盘操作.
                        UEDataCollect.AutoCreatedIncreaseDataCollect("101042020804",UEBaseData.GetKeyType(e.KeyCode));
                        break;
                }
            }
        }
		#endregion

	    /// <summary>
	    /// Creates a text element at the click point with the configured font, size and color in
	    /// Regular style, holding InsertTextInitValue. It then opens a layout on that element with
	    /// all of its text selected. If the library returns no element, the selection is just
	    /// cleared.
	    /// </summary>
	    void OnInsertText(MouseEventArgs e)
	    {
	        FontConfig fontSetting = Config.Instance.font;
	        TextAttr txtAttr = new TextAttr(fontSetting.TxtFont,FontStyle.Regular, fontSetting.TxtFontSize, fontSetting.TxtFontColor);
	        TextElement textElement = LibPdfPage.AddTextElement(e.Location, InsertTextInitValue, txtAttr);
	        TextLayout currLayout = null;

	        if (textElement != null)
	        {
                this.CurrentSelectObj = new SelectObject(textElement);

                CurrentObjEditElement = textElement;
	            this.MouseDownElement = this.CurrentObjEditElement;
                this.CurrMouseDownElementType = MouseDownElementType.Text;
	            currLayout = this.CurrentTextlayout = LibPdfPage.ModifyTextBlock(textElement);
	            if (currLayout != null)
	            {
	                currLayout.SelectAll();
	                ReGetImage();
	                this.ResetCaretPos(currLayout);
	                this.ResetHighlightRegns(currLayout);
	                this.CurrentElementFonts = currLayout.GetFontInfo();
	            }

	            this.CurrentSelectObj = new SelectObject(textElement);
            }
			else
			{
				this.CurrentSelectObj = SelectObject.Empty;
			}
	    }
        #region 编辑对象事件

        /// <summary>
        /// When the existing edit rectangles are valid, the press is left to them. Otherwise the
        /// rectangles are dropped and the press point is stored for a later drag. The element under
        /// the point, if any, gets a single edit rectangle and becomes the selection; a miss calls
        /// UnLockFetchElement and empties the selection.
        /// </summary>
        void OnMouseDownObjEdit(MouseEventArgs e)
        {
            if (this.currentObjEditRects.IsValid())
            {
                this.CurrMouseDownElementType = MouseDownElementType.Text;
            }
            else
            {
                CurrentObjEditElement = null;
                this.currentObjEditRects.Clear();

                mouseDownPt = e.Location;
                CurrentObjEditElement =this.MouseDownFetchContentAtPoint(this.mouseDownPt);
                if (CurrentObjEditElement != null)
                {
                    this.CreateEditRects4Elements(new Element[] { CurrentObjEditElement }, true);
                    this.CurrMouseDownElementType = MouseDownElementType.Text;
                    this.CurrentSelectObj = new SelectObject(CurrentObjEditElement);
                }
                else
                {
                    this.LibPdfPage.UnLockFetchElement();
					this.CurrentSelectObj = SelectObject.Empty;
                }
                
                this.Invalidate();
            }
        }

        void OnMouseMoveObjEdit(MouseEventArgs e)
        {

        }

        void OnMouseUpObjEdit(MouseEventArgs e)
        {
            // A drag that started on empty space, moved, and left no valid rectangles selects
            // every element inside the dragged area, replacing any rectangles.
            if(isMouseDown && CurrentObjEditElement == null  && mouseDownPt != e.Location && !currentObjEditRects.IsValid())
            {
                Element[] elements = LibPdfPage.FetchContentInRect(
                                        GraphUtil.DoublePoint2Rect(this.mouseDownPt,e.Location),GetMutilSelect());

                this.CreateEditRects4Elements(elements, true);
            }
        }

         private void OnDoubleClickObjEdit(EventArgs e)
        {
            // The event must be a MouseEventArgs, because its location is read directly.
            MouseEventArgs me = e as MouseEventArgs;
            TextLayout currLayout = null;
            // Clearing CurrentTextlayout first disposes any open layout before a new one may be
            // opened.
            this.CurrentTextlayout = null;

            if (this.currentObjEditRects.Count > 0 && this.currentObjEditRects.IsValid())
            {
                // A double-click inside a rectangle whose element is text opens a layout with the
                // caret at the click and switches to TemporaryTextEdit. Rectangles holding other
                // element types are passed over.
                foreach(EditRect tmpRect in this.currentObjEditRects)
                {
                    if (tmpRect.Rect.Contains(me.Location))
                    {
                        this.CurrentObjEditElement = tmpRect.Tag as Element;
                        if (this.CurrentObjEditElement != null && this.CurrentObjEditElement.ElementType == ElementType.Text)
                        {
                            currLayout = this.CurrentTextlayout =
                                this.LibPdfPage.ModifyTextBlock((TextElement) this.CurrentObjEditElement);
                            if (currLayout != null)
                            {
                                currLayout.Select(me.Location);
                                this.ResetCaretPos(currLayout);
                                this.Cursor = Cursors.IBeam;
                                this.CurrentSelectObj = new SelectObject(CurrentObjEditElement);
                            }

                            this.PageStatus.ToolType = ToolType.TemporaryTextEdit;
                            return;
                        }
                    }
                }

                this.currentObjEditRects.Clear();
            }
            
            // Reached when no edit rectangle qualified. The element under the point is tried the
            // same way, and the tool changes only if it is text.
            Point pt = ((MouseEventArgs)e).Location;
            this.CurrentObjEditElement = this.MouseDownFetchContentAtPoint(pt);
            if (this.CurrentObjEditElement != null && this.CurrentObjEditElement.ElementType == ElementType.Text)
            {
                currLayout = this.CurrentTextlayout = this.LibPdfPage.ModifyTextBlock((TextElement) this.CurrentObjEditElement);
                if (currLayout !=  null)
                {
                    currLayout.Select(pt);
                    this.ResetCaretPos(currLayout);
                    this.Cursor = Cursors.IBeam;
                    this.CurrentSelectObj = new SelectObject(CurrentObjEditElement);
                }
                
                this.PageStatus.ToolType = ToolType.TemporaryTextEdit;
            }
        }
        #endregion

        /// <summary>
        /// Each rectangle's Tag holds its element, as set by CreateEditRects4Elements and
        /// OnMouseUpTextEdit. A rectangle tagged with anything else would make the cast throw. The
        /// list follows the collection's order.
        /// </summary>
        private static List<Element> GetEditRectsElements(EditRects editRects)
        {
            List<Element> result = new List<Element>();
            foreach (EditRect rc in editRects)
            {
                result.Add((Element)rc.Tag);
            }

            return result;
        }

        private void OnElementsRectChanged(EditRects editRects, EditRect senderRect)
        {
            Element senderElement = (Element)senderRect.Tag;
            Rectangle newRect = senderRect.Rect;

			Rectangle clientRect = this.ClientRectangle;
			// Keeps a dragged rectangle from leaving the client area entirely. One above the top
			// is moved so that only its last row is inside, just below the client top: with height
			// 50 and top 0 it gets Y = -49. One left of the client likewise keeps only its last
			// column inside. One past the right edge gets its left edge one pixel inside. One past
			// the bottom moves fully inside, ending one pixel above the bottom.
			if (!clientRect.Contains(newRect)) {
                if (newRect.Bottom < this.ClientRectangle.Top) {
                    newRect.Location = new Point(newRect.Left, (this.ClientRectangle.Top - newRect.Height + 1));
                }

                if (newRect.Right < this.ClientRectangle.Left) {
                    newRect.Location = new Point((this.ClientRectangle.Left - newRect.Width + 1), newRect.Top);
                }

                if (newRect.Left > this.ClientRectangle.Right) {
                    newRect.Location = new Point(this.ClientRectangle.Right - 1, newRect.Top);
                }

                if (newRect.Top > this.ClientRectangle.Bottom) {
                    newRect.Location = new Point(newRect.Left, this.ClientRectangle.Bottom - newRect.Height - 1);
                }

				senderRect.Rect = newRect;
			}

            // If the rectangle still equals the element's bounds rounded up, nothing moved, and
            // the page is left untouched.
            if (Rectangle.Ceiling(senderElement.Rect) == senderRect.Rect)
			{
                return;
            }
            
            switch (senderRect.EditType)
            {
                case RectEditType.MoveRect:
                    // The offset is the rectangle's new corner minus the element's corner rounded
                    // up. An element at (10.3, 20.7) rounds to (11, 21), so a rectangle now at
                    // (31, 25) moves it by (20, 4). A single element is moved and its rectangle
                    // snapped to the element's new bounds; with several rectangles, every tagged
                    // element moves by the same offset.
                    Point offsetPt = senderRect.Rect.Location - (Size)(Point.Ceiling(senderElement.Rect.Location));
                    if (editRects.Count == 1)
                    {
                        this.LibPdfPage.MoveElement(senderElement, offsetPt.X, offsetPt.Y);
                        senderRect.ResetRect(Rectangle.Ceiling(senderElement.Rect));
                    }
                    else if (editRects.Count > 1)
                    {
                        this.libPdfPage.MoveElements(GetEditRectsElements(editRects), offsetPt.X, offsetPt.Y);
                    }
                    break;

                case RectEditType.DragLeftTop:
                case RectEditType.DragLeftBottom:
                case RectEditType.DragRightTop:
                case RectEditType.DragRightBottom:
            	    // Corner drags scale every tagged element by the sender's new size over its
            	    // element's current size, about the fixed corner. A 100-wide element dragged
            	    // to 150 gives a width factor of 1.5. Drags on the middle of an edge change
            	    // nothing here.
            	    float wScale = senderRect.Rect.Width/ senderElement.Rect.Width;
                    float hScale = senderRect.Rect.Height / senderElement.Rect.Height;
                    this.LibPdfPage.ScaleElements(GetEditRectsElements(editRects),wScale, hScale, senderRect.FixPoint);
                    break;

                case RectEditType.DragMidLeft:
                case RectEditType.DragMidRight:
                case RectEditType.DragMidTop:
                case RectEditType.DragMidBottom:
                    break;
            }
        }

		void currentTextlayout_InsertComplete(object sender, EventArgs e) {
			// When raised off the control's thread, the call is re-posted with BeginInvoke before
			// the control is touched. On the control's thread it redraws the page, moves the caret
			// and highlight, republishes fonts and takes focus back.
			if (this.InvokeRequired) {
				this.BeginInvoke(new EventHandler(this.currentTextlayout_InsertComplete), sender, e);
			} else {
				this.ReGetImage();
				TextLayout currLayout = this.CurrentTextlayout;
				if (currLayout != null) {
					this.ResetCaretPos(currLayout);
					this.ResetHighlightRegns(currLayout);
					this.CurrentElementFonts = currLayout.GetFontInfo();
				}
				this.Focus();
			}
		}

		/// <summary>
		/// Outlines the open layout one pixel outside its rectangle with a fixed pen color.
		/// </summary>
		void DrawTextBounds(SkinPaintEventArgs e) {
			if (this.CurrentTextlayout != null) {
				using (Pen pen = new Pen(Color.FromArgb(255, 128, 128, 192))) {
				    if (this.CurrentTextlayout != null)
				    {
				        RectangleF rect = this.CurrentTextlayout.GetRect();
				        rect.Inflate(1f, 1f);
				        e.Graphics.DrawRectangle(pen, Rectangle.Ceiling(rect));
				    }
				}
			}
		}

        /// <summary>
        /// Puts every element of the page into edit rectangles, replacing any existing ones.
        /// </summary>
        private void SelectAllElements()
        {
            List<Element> content = this.LibPdfPage.GetContent();
            this.CreateEditRects4Elements(content.ToArray(), true);
        }

        /// <summary>
        /// With clearOrg, the existing rectangles are discarded first; otherwise the new ones are
        /// appended to them. Null or empty input adds nothing and skips the repaint, though
        /// clearing still happens. Each rectangle's commit handler moves or scales the elements,
        /// re-renders the page image and repaints.
        /// </summary>
        private void CreateEditRects4Elements(Element[] elements, bool clearOrg)
        {
            if (clearOrg)
            {
                this.ClearCurrentObjEditRects();
            }

            if (elements != null && elements.Length > 0)
            {
                foreach (Element element in elements)
                {
                    EditRect tmpRect = new EditRect(this, Rectangle.Ceiling(element.Rect)) { Tag = element };
                    tmpRect.RectChangeCommitted +=
                    delegate
                    {
                        this.OnElementsRectChanged(this.currentObjEditRects, tmpRect);
                        this.ReGetImage();
                        this.Invalidate();
                    };
                    this.currentObjEditRects.Add(tmpRect);
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Leaves temporary object mode for TextEdit in every case. A double-click inside a
        /// rectangle tagged with a text element opens a layout there, with the caret at the click.
        /// A hit on a rectangle of any other type, or no hit at all, just clears the rectangles.
        /// </summary>
        private void OnDoubleClickTemporaryObjEdit(EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            TextLayout currLayout = null;
            if (this.currentObjEditRects != null && this.currentObjEditRects.Count > 0)
            {
                foreach (EditRect tmpRect in this.currentObjEditRects)
                {
                    if (tmpRect.Rect.Contains(me.Location))
                    {
                        this.currentEditTextElement = tmpRect.Tag as TextElement;
                        if (this.currentEditTextElement != null && this.currentEditTextElement.ElementType == ElementType.Text)
                        {
                            currLayout = this.CurrentTextlayout = 
                                this.LibPdfPage.ModifyTextBlock(this.currentEditTextElement);
                            
                            if (currLayout != null)
                            {
                                currLayout.Select(me.Location);
                                this.ResetHighlightRegns(currLayout);
                                this.ResetCaretPos(currLayout);

                                this.CurrentElementFonts = currLayout.GetFontInfo();
								this.CurrentSelectObj = new SelectObject(currLayout.GetSelectedString());
                            }
                        }

                        this.currentObjEditRects.Clear();
                        this.PageStatus.ToolType = ToolType.TextEdit;
                        return;
                    }
                }

                this.currentObjEditRects.Clear();
            }
            this.PageStatus.ToolType = ToolType.TextEdit;
        }
    }
}
