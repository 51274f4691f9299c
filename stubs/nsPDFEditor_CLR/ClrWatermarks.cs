// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: the watermarks of a document, found again by their marks.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace nsPDFEditor_CLR
{
    public class ClrWatermarks
    {
        internal const string Mark = "Watermark", RegisterMark = "RegisterWatermark";
        private readonly ClrDocument document;

        internal ClrWatermarks(ClrDocument document)
        {
            this.document = document;
        }

        /// <summary>The watermarks on the pages, in the order first met (text and rotation read back from the page).</summary>
        private List<ClrWatermark> List()
        {
            List<ClrWatermark> list = new List<ClrWatermark>();
            lock (Pdfium.Sync)
            {
                this.document.ForMarked(Mark, null, (page, obj, mark) =>
                {
                    string id = Param(mark, "id");
                    if (list.Exists(w => w.Id == id))
                        return false;
                    ClrWatermark wm = new ClrWatermark() { Id = id };
                    int rotation;
                    if (int.TryParse(Param(mark, "rotation"), NumberStyles.Integer, CultureInfo.InvariantCulture, out rotation))
                        wm.Rotation = rotation;
                    if (Pdfium.FPDFPageObj_GetType(obj) == Pdfium.FPDF_PAGEOBJ_TEXT)
                        wm.InsertElement(new ClrWaterText() { Text = new ClrTextElement(page, obj).GetTextString() });
                    list.Add(wm);
                    return false;
                });
            }
            return list;
        }

        public int Count
        {
            get { return this.List().Count; }
        }

        public ClrWatermark this[int index]
        {
            get { return this.List()[index]; }
        }

        /// <summary>A new watermark, not yet on any page.</summary>
        public ClrWatermark CreateWatermark()
        {
            return new ClrWatermark();
        }

        public bool Add(ClrWatermark watermark, ClrNotification n)
        {
            if (watermark == null)
                return false;
            lock (Pdfium.Sync)
            {
                this.document.RecordUndo();
                this.document.Stamp(watermark, Mark);
            }
            ClrNotification.Send(n, ClrNotification.ClrTNotifyID.NI_SET_WATERMARK_MSG, watermark);
            return true;
        }

        public bool Delete(ClrWatermark watermark, ClrNotification n)
        {
            return this.Remove(new List<ClrWatermark>() { watermark }, null, n);
        }

        public bool DeleteAll(ClrNotification n)
        {
            return this.Remove(null, null, n);
        }

        /// <summary>Takes the old watermarks off the pages and puts the new one on.</summary>
        public bool Replace(List<ClrWatermark> oldWatermarks, ClrWatermark watermark, ClrNotification n)
        {
            return this.Remove(oldWatermarks ?? new List<ClrWatermark>(), watermark, n);
        }

        /// <summary>Removes the given watermarks (all when null), then stamps watermark if any.</summary>
        private bool Remove(List<ClrWatermark> old, ClrWatermark watermark, ClrNotification n)
        {
            int removed;
            lock (Pdfium.Sync)
            {
                this.document.RecordUndo();
                removed = this.document.Unstamp(Mark, old == null ? null : old.ConvertAll(w => w.Id));
                if (watermark != null)
                    this.document.Stamp(watermark, Mark);
            }
            if (removed == 0 && watermark == null)
                return false;
            ClrNotification.Send(n, watermark == null ? ClrNotification.ClrTNotifyID.NI_DEL_WATERMARK_MSG : ClrNotification.ClrTNotifyID.NI_MOD_WATERMARK_MSG, watermark);
            return true;
        }

        /// <summary>Renders page as it would look with watermark instead of toReplace; the image goes to render's output.</summary>
        public void Preview(ClrWatermark watermark, List<ClrWatermark> toReplace, ClrPage page, ClrPageRender render, float dpi, ClrRect rect, int rotation)
        {
            System.Drawing.Bitmap bmp = null;
            lock (Pdfium.Sync)
            {
                ClrDocument scratch = this.document.ScratchCopy(page.Index);
                ClrPage p = scratch.GetPage(0);
                scratch.Unstamp(Mark, toReplace == null ? new List<string>() : toReplace.ConvertAll(w => w.Id));
                if (watermark != null)
                    watermark.StampOn(p, Mark);
                bmp = ClrPageRender.Render(p, rect, dpi, rotation, false);
                scratch.Dispose();
            }
            render.SetOutput(bmp == null ? null : new ClrRenderBitmap(bmp));
        }

        /// <summary>The name of the watermark mark an object carries (Mark or RegisterMark), or null; under Pdfium.Sync.</summary>
        internal static string MarkOf(IntPtr obj)
        {
            return MarkNamed(obj, Mark) != IntPtr.Zero ? Mark : (MarkNamed(obj, RegisterMark) != IntPtr.Zero ? RegisterMark : null);
        }

        internal static IntPtr MarkNamed(IntPtr obj, string name)
        {
            for (int i = 0, n = Pdfium.FPDFPageObj_CountMarks(obj); i < n; i++)
            {
                IntPtr m = Pdfium.FPDFPageObj_GetMark(obj, (ulong)i);
                ulong len;
                if (Pdfium.ReadUtf16((b, l) => Pdfium.FPDFPageObjMark_GetName(m, b, l, out len) != 0 ? len : 0) == name)
                    return m;
            }
            return IntPtr.Zero;
        }

        internal static string Param(IntPtr mark, string key)
        {
            ulong len;
            return Pdfium.ReadUtf16((b, l) => Pdfium.FPDFPageObjMark_GetParamStringValue(mark, key, b, l, out len) != 0 ? len : 0);
        }
    }
}
