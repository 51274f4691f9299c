// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: text search, one page per step.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace nsPDFEditor_CLR
{
    public enum ClrSearchCharType { ClrSchCharInsensitive, ClrSchCharSensitive, ClrSchWholeWord, ClrSchCharSensitiveWholeWord }

    /// <summary>One hit: its rectangles (one per line) in engine units.</summary>
    public class ClrSearchData
    {
        internal ClrSearchData(List<ClrRegn> rect, string text)
        {
            this.Rect = rect;
            this.Text = text;
        }
        public List<ClrRegn> Rect { get; private set; }
        /// <summary>The page text that matched.</summary>
        public string Text { get; private set; }
    }

    public partial class ClrDocument
    {
        /// <summary>A search cursor at the 1-based startPage; NextPage/PrevPage do the work.</summary>
        public ClrSearchResult SearchText(string text, ClrSearchCharType type, uint startPage)
        {
            if (string.IsNullOrEmpty(text) || this.handle == IntPtr.Zero) return null;
            return new ClrSearchResult(this, text, type, startPage);
        }
    }

    /// <summary>
    /// Search cursor: the first NextPage/PrevPage searches the start page, each later one steps a page (wrapping)
    /// and searches it, then sends ePgSearchResult with the 1-based page number; GetData gives that page's hits.
    /// </summary>
    public class ClrSearchResult
    {
        private readonly ClrDocument document;
        private readonly ushort[] text;
        private readonly ulong flags;
        private uint page;
        private bool started;
        private List<ClrSearchData> data = new List<ClrSearchData>();

        internal ClrSearchResult(ClrDocument document, string text, ClrSearchCharType type, uint startPage)
        {
            this.document = document;
            this.text = Pdfium.Wide(text);
            this.flags = type == ClrSearchCharType.ClrSchCharSensitive ? 1UL : type == ClrSearchCharType.ClrSchWholeWord ? 2UL
                : type == ClrSearchCharType.ClrSchCharSensitiveWholeWord ? 3UL : 0UL;
            this.page = Math.Max(1, startPage);
        }

        public void NextPage(ClrNotification notify) { this.Step(notify, 1); }

        public void PrevPage(ClrNotification notify) { this.Step(notify, -1); }

        public List<ClrSearchData> GetData() { return this.data; }

        private void Step(ClrNotification notify, int dir)
        {
            uint count = this.document.GetPageCount();
            if (count == 0)
            {
                ClrNotification.Send(notify, ClrNotification.ClrTNotifyID.ePgSearchAbort, 0u);
                return;
            }
            if (this.started)
                this.page = (uint)(((int)this.page - 1 + dir + count) % count) + 1;
            else if (this.page > count)
                this.page = count;
            this.started = true;
            this.data = this.SearchPage(this.document.GetPage((int)this.page - 1));
            ClrNotification.Send(notify, ClrNotification.ClrTNotifyID.ePgSearchResult, this.page);
        }

        private List<ClrSearchData> SearchPage(ClrPage page)
        {
            List<ClrSearchData> hits = new List<ClrSearchData>();
            lock (Pdfium.Sync)
            {
                IntPtr tp = page.Handle == IntPtr.Zero ? IntPtr.Zero : Pdfium.FPDFText_LoadPage(page.Handle);
                if (tp == IntPtr.Zero) return hits;
                IntPtr find = Pdfium.FPDFText_FindStart(tp, this.text, this.flags, 0);
                while (find != IntPtr.Zero && Pdfium.FPDFText_FindNext(find) != 0)
                {
                    int start = Pdfium.FPDFText_GetSchResultIndex(find), n = Pdfium.FPDFText_GetSchCount(find);
                    List<ClrRegn> rects = new List<ClrRegn>();
                    int rc = Pdfium.FPDFText_CountRects(tp, start, n);
                    for (int i = 0; i < rc; i++)
                    {
                        double l, t, r, b;
                        Pdfium.FPDFText_GetRect(tp, i, out l, out t, out r, out b);
                        PointF lt = page.ToEngine(l, t), rb = page.ToEngine(r, b);
                        rects.Add(new ClrRegn(Math.Min(lt.X, rb.X), Math.Min(lt.Y, rb.Y), Math.Max(lt.X, rb.X), Math.Max(lt.Y, rb.Y)));
                    }
                    hits.Add(new ClrSearchData(rects, Pdfium.ReadText(tp, start, n)));
                }
                if (find != IntPtr.Zero) Pdfium.FPDFText_FindClose(find);
                Pdfium.FPDFText_ClosePage(tp);
            }
            return hits;
        }
    }

    internal static partial class Pdfium
    {
        [System.Runtime.InteropServices.DllImport("pdfium")]
        internal static extern int FPDFText_GetText(IntPtr textPage, int startIndex, int count, ushort[] result);

        /// <summary>count characters of the text page from start; under Sync.</summary>
        internal static string ReadText(IntPtr textPage, int start, int count)
        {
            ushort[] buf = new ushort[count + 1];
            int n = FPDFText_GetText(textPage, start, count, buf);
            char[] chars = new char[Math.Max(0, n - 1)];
            for (int i = 0; i < chars.Length; i++) chars[i] = (char)buf[i];
            return new string(chars);
        }
    }
}
