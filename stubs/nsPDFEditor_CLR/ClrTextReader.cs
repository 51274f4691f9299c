// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: text selection, caret and hit-testing on a page (FPDFText_*).
using System;
using System.Collections.Generic;
using System.Text;
using PdfEditor.Base;

namespace nsPDFEditor_CLR
{
    public class ClrTextReader
    {
        /// <summary>One character with its box in engine units and the text object it comes from.</summary>
        internal struct Ch
        {
            public char C;
            public IntPtr Obj;
            public float L, T, R, B;
        }

        internal readonly ClrPage page;
        /// <summary>Selection from anchor to caret, both positions between characters (0..count).</summary>
        internal int anchor, caret;

        internal ClrTextReader(ClrPage page)
        {
            this.page = page;
        }

        /// <summary>The characters this reader covers; under Pdfium.Sync.</summary>
        internal virtual List<Ch> Chars()
        {
            return this.page.ReadChars(IntPtr.Zero);
        }

        /// <summary>The attributes of the selected characters (or of the one at the caret); under Pdfium.Sync.</summary>
        internal virtual List<ClrTextAttr> Attrs(List<Ch> c)
        {
            List<ClrTextAttr> list = new List<ClrTextAttr>();
            int lo = this.Lo, hi = Math.Max(this.Hi, Math.Min(lo + 1, c.Count));
            for (int i = Math.Min(lo, Math.Max(c.Count - 1, 0)); i < hi; i++)
            {
                if (c[i].Obj == IntPtr.Zero)
                    continue;
                ClrTextAttr a = ClrTextElement.ReadAttr(c[i].Obj);
                if (!list.Exists(x => x.SameAs(a)))
                    list.Add(a);
            }
            return list;
        }

        /// <summary>Where the caret stands when there is no character; under Pdfium.Sync.</summary>
        internal virtual bool EmptyCaret(out float x, out float top, out float bottom)
        {
            x = top = bottom = 0;
            return false;
        }

        internal int Lo { get { return Math.Min(this.anchor, this.caret); } }
        internal int Hi { get { return Math.Max(this.anchor, this.caret); } }

        /// <summary>The characters, with the selection kept inside them; under Pdfium.Sync.</summary>
        internal List<Ch> Load()
        {
            List<Ch> c = this.Chars();
            this.anchor = Math.Min(this.anchor, c.Count);
            this.caret = Math.Min(this.caret, c.Count);
            return c;
        }

        public string GetSelectedString()
        {
            lock (Pdfium.Sync)
            {
                List<Ch> c = this.Load();
                StringBuilder sb = new StringBuilder();
                for (int i = this.Lo; i < this.Hi; i++)
                    sb.Append(c[i].C);
                return sb.ToString();
            }
        }

        public void GetTextAttr(ref List<ClrTextAttr> attrs)
        {
            lock (Pdfium.Sync)
                attrs = this.Attrs(this.Load());
        }

        /// <summary>One rectangle per line of the selection.</summary>
        public bool GetRefRegn(ref List<ClrRegn> regns)
        {
            regns = new List<ClrRegn>();
            lock (Pdfium.Sync)
            {
                List<Ch> c = this.Load();
                for (int i = this.Lo; i < this.Hi; )
                {
                    Ch r = c[i];
                    for (i++; i < this.Hi && SameLine(c[i], r); i++)
                    {
                        r.L = Math.Min(r.L, c[i].L);
                        r.R = Math.Max(r.R, c[i].R);
                        r.T = Math.Min(r.T, c[i].T);
                        r.B = Math.Max(r.B, c[i].B);
                    }
                    regns.Add(new ClrRegn(r.L, r.T, r.R, r.B));
                }
            }
            return regns.Count > 0;
        }

        public bool GetCaretPoint(ref ClrPoint top, ref ClrPoint bottom)
        {
            lock (Pdfium.Sync)
            {
                List<Ch> c = this.Load();
                float x, t, b;
                if (c.Count == 0)
                {
                    if (!this.EmptyCaret(out x, out t, out b))
                        return false;
                }
                else
                {
                    Ch ch = c[Math.Min(this.caret, c.Count - 1)];
                    x = this.caret < c.Count ? ch.L : ch.R;
                    t = ch.T;
                    b = ch.B;
                }
                top = new ClrPoint(x, t);
                bottom = new ClrPoint(x, b);
                return true;
            }
        }

        /// <summary>Puts the caret at the character boundary nearest pt.</summary>
        public bool Select(ClrPoint pt)
        {
            lock (Pdfium.Sync)
            {
                List<Ch> c = this.Load();
                if (c.Count == 0)
                    return false;
                this.anchor = this.caret = PosAt(c, pt.X, pt.Y);
                return true;
            }
        }

        /// <summary>Selects from the boundary nearest pt1 to the one nearest pt2; true when something is selected.</summary>
        public bool Select(ClrPoint pt1, ClrPoint pt2)
        {
            lock (Pdfium.Sync)
            {
                List<Ch> c = this.Load();
                if (c.Count == 0)
                    return false;
                this.anchor = PosAt(c, pt1.X, pt1.Y);
                this.caret = PosAt(c, pt2.X, pt2.Y);
                return this.anchor != this.caret;
            }
        }

        public bool SelectAll()
        {
            lock (Pdfium.Sync)
            {
                List<Ch> c = this.Load();
                this.anchor = 0;
                this.caret = c.Count;
                return c.Count > 0;
            }
        }

        /// <summary>Moves the caret; with shift the selection grows, without it the selection collapses.</summary>
        public void MoveCaret(MoveCaretType type, bool shift, bool ctrl)
        {
            lock (Pdfium.Sync)
            {
                List<Ch> c = this.Load();
                int p = this.caret, n = c.Count;
                switch (type)
                {
                    case MoveCaretType.Left:
                        p = !shift && this.anchor != this.caret ? this.Lo : p - 1;
                        break;
                    case MoveCaretType.Right:
                        p = !shift && this.anchor != this.caret ? this.Hi : p + 1;
                        break;
                    case MoveCaretType.Home:
                        p = ctrl || n == 0 ? 0 : LineStart(c, p);
                        break;
                    case MoveCaretType.End:
                        p = ctrl || n == 0 ? n : LineEnd(c, p);
                        break;
                    default:
                        p = n == 0 ? p : Vertical(c, p, type == MoveCaretType.Up);
                        break;
                }
                this.caret = Math.Max(0, Math.Min(p, n));
                if (!shift)
                    this.anchor = this.caret;
            }
        }

        #region layout of characters
        private static bool SameLine(Ch a, Ch b)
        {
            float overlap = Math.Min(a.B, b.B) - Math.Max(a.T, b.T);
            return overlap > 0.5f * Math.Min(a.B - a.T, b.B - b.T);
        }

        private static int LineStart(List<Ch> c, int p)
        {
            Ch r = c[Math.Min(p, c.Count - 1)];
            while (p > 0 && SameLine(c[p - 1], r))
                p--;
            return p;
        }

        private static int LineEnd(List<Ch> c, int p)
        {
            Ch r = c[Math.Min(p, c.Count - 1)];
            int s = p;
            while (p < c.Count && SameLine(c[p], r))
                p++;
            while (p > s && (c[p - 1].C == '\r' || c[p - 1].C == '\n'))
                p--;
            return p;
        }

        /// <summary>The boundary on the line of character k nearest to x.</summary>
        private static int PosOnLine(List<Ch> c, int k, float x)
        {
            int best = k;
            float dist = float.MaxValue;
            for (int i = 0; i < c.Count; i++)
            {
                if (!SameLine(c[i], c[k]))
                    continue;
                float dl = Math.Abs(x - c[i].L), dr = Math.Abs(x - c[i].R);
                if (Math.Min(dl, dr) < dist)
                {
                    dist = Math.Min(dl, dr);
                    best = dl <= dr ? i : i + 1;
                }
            }
            return best;
        }

        /// <summary>The boundary nearest a point: on the line under it, or on the nearest line.</summary>
        private static int PosAt(List<Ch> c, float x, float y)
        {
            int k = 0;
            float dist = float.MaxValue;
            for (int i = 0; i < c.Count; i++)
            {
                float d = y < c[i].T ? c[i].T - y : (y > c[i].B ? y - c[i].B : 0);
                d = d * 1000 + (x < c[i].L ? c[i].L - x : (x > c[i].R ? x - c[i].R : 0));
                if (d < dist)
                {
                    dist = d;
                    k = i;
                }
            }
            return PosOnLine(c, k, x);
        }

        /// <summary>The boundary on the line above (up) or below, nearest the caret's x.</summary>
        private static int Vertical(List<Ch> c, int p, bool up)
        {
            Ch r = c[Math.Min(p, c.Count - 1)];
            float x = p < c.Count ? r.L : r.R;
            int best = -1;
            for (int i = 0; i < c.Count; i++)
            {
                float cy = (c[i].T + c[i].B) / 2, by = best < 0 ? 0 : (c[best].T + c[best].B) / 2;
                if ((up ? cy < r.T : cy > r.B) && (best < 0 || (up ? cy > by : cy < by)))
                    best = i;
            }
            return best < 0 ? p : PosOnLine(c, best, x);
        }
        #endregion
    }
}
