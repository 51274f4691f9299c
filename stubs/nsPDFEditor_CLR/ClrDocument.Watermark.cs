// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: the document's watermarks and the register (trial) watermark.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace nsPDFEditor_CLR
{
    public partial class ClrDocument
    {
        private ClrWatermarks watermarks;
        private ClrWatermark registerWatermark;

        public ClrWatermarks GetWatermarks()
        {
            return this.watermarks ?? (this.watermarks = new ClrWatermarks(this));
        }

        /// <summary>Puts the register watermark on every page it names.</summary>
        public bool AddRegisterWatermarks(ClrWatermark watermark, ClrNotification n)
        {
            if (watermark == null)
                return false;
            this.registerWatermark = watermark;
            lock (Pdfium.Sync)
                this.Stamp(watermark, ClrWatermarks.RegisterMark);
            ClrNotification.Send(n, ClrNotification.ClrTNotifyID.NI_SET_WATERMARK_MSG, watermark);
            return true;
        }

        /// <summary>
        /// Puts the register watermark on every page again (so new pages get it too). When it was not added in this session it is
        /// taken from the pages: its image as drawn, as wide against the page and as far from its top left; false when none is there.
        /// </summary>
        public bool UpdateRegisterWateramrks(ClrNotification n)
        {
            lock (Pdfium.Sync)
            {
                if (this.registerWatermark == null)
                    this.ForMarked(ClrWatermarks.RegisterMark, null, (page, obj, m) =>
                    {
                        Bitmap image = new ClrImageElement(page, obj).GetBitmap();
                        ClrRect box = page.Bounds(obj);
                        if (image == null || box == null)
                            return false;
                        this.registerWatermark = new ClrWatermark() { Id = ClrWatermarks.Param(m, "id"), Scale = (box.Right - box.Left) / Pdfium.FPDF_GetPageWidthF(page.Handle) };
                        this.registerWatermark.InsertElement(new ClrWaterImage() { Bitmap = image });
                        this.registerWatermark.Location = new ClrWatermark.WatermarkLocation()
                        {
                            HorizontalBase = ClrPosKind.PosKindLeft, VerticalBase = ClrPosKind.PosKindTop,
                            HorizontalDistance = box.Left, VerticalDistance = box.Top
                        };
                        return true;
                    });
                if (this.registerWatermark == null)
                    return false;
                this.registerWatermark.PageRange = null;
                this.Unstamp(ClrWatermarks.RegisterMark, null);
                this.Stamp(this.registerWatermark, ClrWatermarks.RegisterMark);
            }
            ClrNotification.Send(n, ClrNotification.ClrTNotifyID.NI_MOD_WATERMARK_MSG, this.registerWatermark);
            return true;
        }

        public bool RemoveRegisterWatermarks(ClrNotification n)
        {
            int removed;
            lock (Pdfium.Sync)
                removed = this.Unstamp(ClrWatermarks.RegisterMark, null);
            if (removed > 0)
                ClrNotification.Send(n, ClrNotification.ClrTNotifyID.NI_DEL_WATERMARK_MSG, null);
            return removed > 0;
        }

        /// <summary>A register watermark is on some page.</summary>
        public bool NeedRemoveRegisterWatermarks()
        {
            bool found = false;
            lock (Pdfium.Sync)
                this.ForMarked(ClrWatermarks.RegisterMark, null, (p, o, m) => found = true);
            return found;
        }

        #region marked page objects (under Pdfium.Sync)
        /// <summary>
        /// Calls visit for each object carrying mark (with an id in ids, when ids is given); stops when visit returns true.
        /// Pages are opened afresh and all page handles closed after, so every open page sees the same content.
        /// </summary>
        internal void ForMarked(string mark, List<string> ids, Func<ClrPage, IntPtr, IntPtr, bool> visit)
        {
            for (int i = 0, count = this.handle == IntPtr.Zero ? 0 : Pdfium.FPDF_GetPageCount(this.handle); i < count; i++)
            {
                ClrPage page = this.GetPage(i);
                for (int k = Pdfium.FPDFPage_CountObjects(page.Handle) - 1; k >= 0; k--)
                {
                    IntPtr obj = Pdfium.FPDFPage_GetObject(page.Handle, k);
                    IntPtr m = ClrWatermarks.MarkNamed(obj, mark);
                    if (m != IntPtr.Zero && (ids == null || ids.Contains(ClrWatermarks.Param(m, "id"))) && visit(page, obj, m))
                        return;
                }
                page.Release();
            }
        }

        /// <summary>Removes the objects of the watermarks with the given ids (all when null); the number removed.</summary>
        internal int Unstamp(string mark, List<string> ids)
        {
            int removed = 0;
            this.ForMarked(mark, ids, (page, obj, m) =>
            {
                Pdfium.FPDFPage_RemoveObject(page.Handle, obj);
                Pdfium.FPDFPageObj_Destroy(obj);
                page.Changed();
                removed++;
                return false;
            });
            if (removed > 0)
                this.ClosePageHandles();
            return removed;
        }

        /// <summary>Puts watermark on the pages of its range.</summary>
        internal void Stamp(ClrWatermark watermark, string mark)
        {
            int count = this.handle == IntPtr.Zero ? 0 : Pdfium.FPDF_GetPageCount(this.handle);
            ClrWatermark.WatermarkPageRange range = watermark.PageRange ?? new ClrWatermark.WatermarkPageRange();
            int first = Math.Max(1, range.BeginPage), last = range.EndPage < first || range.EndPage > count ? count : range.EndPage;
            for (int i = first - 1; i < last; i++)
            {
                ClrPage page = this.GetPage(i);
                watermark.StampOn(page, mark);
                page.Changed();
            }
            this.ClosePageHandles();
        }

        /// <summary>A new document holding a copy of one page (for previews); the caller disposes it.</summary>
        internal ClrDocument ScratchCopy(int index)
        {
            ClrDocument scratch = new ClrDocument();
            scratch.handle = Pdfium.FPDF_CreateNewDocument();
            Pdfium.FPDF_ImportPagesByIndex(scratch.handle, this.handle, new int[] { index }, 1, 0);
            return scratch;
        }
        #endregion
    }
}
