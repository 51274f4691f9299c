// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: in-place editing of one text object. The plainest layout: the object's
// text is rewritten in the chosen installed font or one of the 14 standard fonts (ClrPage.NewText + FPDFText_SetText) at the same place and direction.
using System;
using System.Collections.Generic;
using System.Text;

namespace nsPDFEditor_CLR
{
    public class ClrTextLayout : ClrTextReader
    {
        internal readonly ClrTextElement element;
        internal readonly ClrNotification notify;
        internal ClrTextAttr attr;
        private bool recorded;

        internal ClrTextLayout(ClrPage page, ClrNotification notify)
            : base(page)
        {
            this.notify = notify;
        }

        internal ClrTextLayout(ClrTextElement element, ClrNotification notify)
            : this(element.Page, notify)
        {
            this.element = element;
            this.attr = element.GetTextAttr();
        }

        /// <summary>What is edited still exists; under Pdfium.Sync.</summary>
        internal virtual bool Live()
        {
            return this.element.Alive();
        }

        /// <summary>Tells the receiver about an edit; never under Pdfium.Sync.</summary>
        internal virtual void SendChanged()
        {
            this.page.SendChange(this.notify, ClrNotification.ClrTNotifyID.CLR_NOTIFY_CHANGE_UPDATE, new ClrElement[] { this.element }, this.element);
        }

        internal override List<Ch> Chars()
        {
            return this.page.ReadChars(this.element.Handle);
        }

        internal override List<ClrTextAttr> Attrs(List<Ch> c)
        {
            return new List<ClrTextAttr>() { this.attr };
        }

        /// <summary>The text as edited; under Pdfium.Sync.</summary>
        internal virtual string Text(List<Ch> c)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Ch ch in c)
                sb.Append(ch.C);
            return sb.ToString();
        }

        /// <summary>Puts a new text object in place of the old one: same place, direction and z-order; under Pdfium.Sync.</summary>
        internal virtual void Apply(string text)
        {
            IntPtr old = this.element.Handle;
            float[] m = new float[6];
            Pdfium.FPDFPageObj_GetMatrix(old, m);
            float k = ClrPage.MatrixScale(old);
            IntPtr obj = this.page.NewText(text, this.attr);
            Pdfium.FPDFPageObj_SetMatrix(obj, new float[] { m[0] / k, m[1] / k, m[2] / k, m[3] / k, m[4], m[5] });
            Pdfium.FPDFPage_InsertObjectAtIndex(this.page.Handle, obj, (UIntPtr)this.page.IndexOf(old));
            Pdfium.FPDFPage_RemoveObject(this.page.Handle, old);
            this.element.Handle = obj;
            this.page.Changed();
        }

        /// <summary>Caret of an empty text: at the object's origin, as high as the font.</summary>
        internal override bool EmptyCaret(out float x, out float top, out float bottom)
        {
            float[] m = new float[6];
            Pdfium.FPDFPageObj_GetMatrix(this.element.Handle, m);
            System.Drawing.PointF o = this.page.ToEngine(m[4], m[5]);
            x = o.X;
            top = o.Y - this.attr.FontSize * 0.8f;
            bottom = o.Y + this.attr.FontSize * 0.2f;
            return true;
        }

        /// <summary>The block's bounds in engine units (the caret's height when it is empty).</summary>
        public virtual ClrRect GetRect()
        {
            lock (Pdfium.Sync)
            {
                ClrRect r = this.element.Alive() ? this.page.Bounds(this.element.Handle) : null;
                float x, t, b;
                if (r == null && this.element.Alive() && this.EmptyCaret(out x, out t, out b))
                    r = new ClrRect(x, t, x + 1, b);
                return r ?? new ClrRect(0, 0, 0, 0);
            }
        }

        /// <summary>Replaces the selection with s; the caret goes after it.</summary>
        public void Insert(string s)
        {
            this.Replace(s, 0);
        }

        /// <summary>Deletes the selection, or else the character before (backspace) or after the caret.</summary>
        public void DeleteChar(bool backspace)
        {
            this.Replace(string.Empty, backspace ? -1 : 1);
        }

        /// <summary>Rewrites the whole block in the attributes a.</summary>
        public virtual bool SetTextAttr(ClrTextAttr a)
        {
            if (a.FontSize <= 0 || a.FontSize > 1000)
                return false;
            this.attr = a;
            return this.Replace(null, 0);
        }

        private bool Replace(string s, int extend)
        {
            lock (Pdfium.Sync)
            {
                if (!this.Live())
                    return false;
                if (!this.recorded)
                    this.page.Document.RecordUndo();
                this.recorded = true;
                List<Ch> c = this.Load();
                string text = this.Text(c);
                int lo = this.Lo, hi = this.Hi;
                if (s != null)
                {
                    if (lo == hi && extend != 0)
                    {
                        lo = Math.Max(0, lo + Math.Min(extend, 0));
                        hi = Math.Min(text.Length, hi + Math.Max(extend, 0));
                    }
                    if (s.Length == 0 && lo == hi)
                        return false;
                    text = text.Substring(0, lo) + s + text.Substring(hi);
                    this.anchor = this.caret = lo + s.Length;
                }
                this.Apply(text);
            }
            this.SendChanged();
            return true;
        }
    }
}
