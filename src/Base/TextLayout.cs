using System;
using System.Collections.Generic;
using System.Drawing;
using nsPDFEditor_CLR;

namespace PdfEditor.Base
{
    /// <summary>
    /// An editable text block (LibPdfPage.ModifyTextBlock): the reading and selection members of TextReader, plus typing,
    /// deleting and font changes. InsertComplete is raised after every edit or key, so the view can redraw.
    /// </summary>
    public class TextLayout : TextReader, IDisposable
    {
        public TextLayout(ClrTextLayout clrTextLayout)
            : base(clrTextLayout)
        {
        }

        public ClrTextLayout ClrTextLayout
        {
            get { return (ClrTextLayout)this.ClrTextReader; }
        }

        public event EventHandler InsertComplete;

        protected virtual void OnInsertComplete()
        {
            if (InsertComplete != null)
                InsertComplete(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            // Nothing native is held; a disposed layout only stops raising InsertComplete.
            InsertComplete = null;
        }

        public RectangleF GetRect()
        {
            return this.ClrConvertTools.ClrRect2Rect(this.ClrTextLayout.GetRect());
        }

        public void InsertAChar(char c)
        {
            InsertChars(c.ToString());
        }

        /// <summary>
        /// Replaces the selection with the text; the caret goes after it.
        /// </summary>
        public void InsertChars(string text)
        {
            lock (ModifyRenderLockObject)
            {
                this.ClrTextLayout.Insert(text);
            }
            OnInsertComplete();
        }

        public void DeleteAChar(DeleteCharType type)
        {
            lock (ModifyRenderLockObject)
            {
                this.ClrTextLayout.DeleteChar(type == DeleteCharType.BackSpace);
            }
            OnInsertComplete();
        }

        /// <summary>
        /// A control key by its Keys name with modifiers, e.g. "Left, Shift": Back and Delete delete, the arrows, Home and
        /// End move the caret. Return is not taken: a text block holds one line.
        /// </summary>
        public void InsrtControl(string keys)
        {
            string key = keys.Split(',')[0].Trim();
            MoveCaretType moveType;
            if (key == "Back" || key == "Delete")
            {
                DeleteAChar(key == "Back" ? DeleteCharType.BackSpace : DeleteCharType.Delete);
                return;
            }
            if (Enum.TryParse(key, out moveType))
            {
                MoveCaret(moveType, keys.Contains("Shift"), keys.Contains("Control"));
            }
            OnInsertComplete();
        }

        public bool SetFont(string fontName, FontStyle fontStyle)
        {
            return SetTextAttr(a => { a.FontName = fontName; a.FontStyle = fontStyle; });
        }

        public bool SetFontName(string fontName)
        {
            return SetTextAttr(a => a.FontName = fontName);
        }

        public bool SetFontStyle(FontStyle fontStyle)
        {
            return SetTextAttr(a => a.FontStyle = fontStyle);
        }

        public bool SetFontSize(float fontSize)
        {
            return SetTextAttr(a => a.FontSize = fontSize);
        }

        public bool SetFontColor(Color fontColor)
        {
            return SetTextAttr(a => a.FontColor = fontColor);
        }

        /// <summary>
        /// Rewrites the whole block in its current attributes changed by change.
        /// </summary>
        private bool SetTextAttr(Action<TextAttr> change)
        {
            List<TextAttr> attrs = GetTextAttr();
            TextAttr attr = attrs.Count > 0 ? new TextAttr(attrs[0].FontName, attrs[0].FontStyle, attrs[0].FontSize, attrs[0].FontColor) : new TextAttr();
            change(attr);
            lock (ModifyRenderLockObject)
            {
                return this.ClrTextLayout.SetTextAttr(attr.ClrTextAttr);
            }
        }
    }
}
