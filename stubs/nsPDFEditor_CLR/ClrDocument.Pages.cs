// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: page operations, merge and extract.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using nsQUARAVIK.nsPdfEditor.Interop;

namespace nsPDFEditor_CLR
{
    public partial class ClrDocument
    {
        private static readonly ClrNotification.ClrTNotifyID Progress = ClrNotification.ClrTNotifyID.CLR_BPDF_NID_GOTPROGRESSVALUE;

        /// <summary>0-based page indexes of 1-based [Start, End) ranges, within count pages.</summary>
        private static int[] Indexes(IEnumerable<ClrPageRange> ranges, int count)
        {
            List<int> list = new List<int>();
            foreach (ClrPageRange r in ranges)
                for (uint p = Math.Max(1, r.Start); p < r.End && p <= count; p++)
                    list.Add((int)p - 1);
            return list.ToArray();
        }

        /// <summary>Writes the chosen page ranges of the files into OutputFileName.</summary>
        public bool MergeDocuments(ClrMergeFileParams p, ClrNotification notify)
        {
            Pdfium.Init();
            IntPtr dest;
            lock (Pdfium.Sync)
                dest = Pdfium.FPDF_CreateNewDocument();
            try
            {
                for (int i = 0; i < p.Files.Count; i++)
                {
                    ClrProgressData progress = new ClrProgressData(i * 1000 / p.Files.Count);
                    ClrNotification.Send(notify, ClrNotification.ClrTNotifyID.NID_SaveAsProgress, progress);
                    if (progress.Cancel) return false;
                    ClrMergeFileInfo f = p.Files[i];
                    bool ok;
                    lock (Pdfium.Sync)
                    {
                        IntPtr src = Pdfium.FPDF_LoadDocument(f.FileName, string.IsNullOrEmpty(f.Password) ? null : f.Password);
                        ok = src != IntPtr.Zero;
                        if (ok)
                        {
                            int[] idx = Indexes(f.Pages, Pdfium.FPDF_GetPageCount(src));
                            ok = Pdfium.FPDF_ImportPagesByIndex(dest, src, idx, (ulong)idx.Length, Pdfium.FPDF_GetPageCount(dest)) != 0;
                            Pdfium.FPDF_CloseDocument(src);
                        }
                    }
                    if (!ok)
                    {
                        ClrNotification.Send(notify, ClrNotification.ClrTNotifyID.NID_MergeDocError_NotifyWithStruct,
                            new ClrMergeDocumentError(ClrMergeDocumentError.ClrErrorType.eMergeDocError_InputFileData, (uint)i + 1));
                        return false;
                    }
                }
                byte[] data;
                lock (Pdfium.Sync)
                    data = SaveHandle(dest);
                bool res = data != null && WriteFile(p.OutputFileName, data) == 0;
                ClrNotification.Send(notify, ClrNotification.ClrTNotifyID.NID_SaveAsProgress, new ClrProgressData(1000));
                return res;
            }
            finally
            {
                lock (Pdfium.Sync)
                    Pdfium.FPDF_CloseDocument(dest);
            }
        }

        /// <summary>Writes the page ranges to FileName; with ExtraceBookmarks the outlines pointing into them go along (PDFsharp).</summary>
        public bool ExtractPages(ClrExtractParams p, ClrNotification notify)
        {
            ClrNotification.Send(notify, Progress, new ClrProgressData(0));
            int[] idx;
            byte[] data;
            lock (Pdfium.Sync)
            {
                idx = Indexes(p.Pages, Pdfium.FPDF_GetPageCount(this.handle));
                IntPtr dest = Pdfium.FPDF_CreateNewDocument();
                data = Pdfium.FPDF_ImportPagesByIndex(dest, this.handle, idx, (ulong)idx.Length, 0) != 0 ? SaveHandle(dest) : null;
                Pdfium.FPDF_CloseDocument(dest);
            }
            if (data != null && p.ExtraceBookmarks)
            {
                try
                {
                    data = CarryOutlines(this.GetBookmarks(), idx, data);
                }
                catch (Exception e)
                {
                    Utility.RaiseWarning(Pdfium.ERR_UNKNOWN, "Bookmarks not carried into " + p.FileName + ": " + e.Message);
                }
            }
            bool res = data != null && WriteFile(p.FileName, data) == 0;
            ClrNotification.Send(notify, Progress, new ClrProgressData(1000));
            return res;
        }

        /// <summary>Adds to the extracted file the outlines whose target page was extracted (children of a dropped one move up).</summary>
        private static byte[] CarryOutlines(ClrBookmarks source, int[] idx, byte[] data)
        {
            using (MemoryStream input = new MemoryStream(data))
            using (PdfSharp.Pdf.PdfDocument doc = PdfSharp.Pdf.IO.PdfReader.Open(input, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify))
            {
                Action<ClrIBookmark, PdfSharp.Pdf.PdfOutlineCollection> copy = null;
                copy = (b, outlines) =>
                {
                    int at = Array.IndexOf(idx, (int)b.PageNum - 1);
                    PdfSharp.Pdf.PdfOutlineCollection into = outlines;
                    if (at >= 0)
                        into = outlines.Add(b.GetTitle(), doc.Pages[at]).Outlines;
                    for (uint i = 0; i < b.GetChildCount(); i++)
                        copy(b.GetChild(i), into);
                };
                for (uint i = 0; i < source.GetChildCount(); i++)
                    copy(source.GetChild(i), doc.Outlines);
                MemoryStream output = new MemoryStream();
                doc.Save(output, false);
                return output.ToArray();
            }
        }

        /// <summary>Inserts pages of another open document before the 1-based pos.</summary>
        public bool InsertPages(uint pos, List<ClrPage> pages, ClrNotification notify)
        {
            if (pages == null || pages.Count == 0) return false;
            this.RecordUndo();
            ClrDocument src = pages[0].Document;
            int[] idx = pages.Select(pg => pg.Index).ToArray();
            bool ok;
            lock (Pdfium.Sync)
            {
                ClrDocument copy = null;
                if (src == this)
                {   // PDFium imports from another document only: read this one again from memory
                    copy = new ClrDocument();
                    copy.Load(SaveHandle(this.handle), this.password);
                    src = copy;
                }
                this.ClosePageHandles();
                ok = Pdfium.FPDF_ImportPagesByIndex(this.handle, src.handle, idx, (ulong)idx.Length, (int)pos - 1) != 0;
                if (copy != null)
                {
                    copy.Unload();
                    GC.SuppressFinalize(copy);
                }
            }
            return this.PagesChanged(ok, notify);
        }

        /// <summary>Deletes the 1-based page numbers.</summary>
        public bool DeletePages(List<uint> pageNums, ClrNotification notify)
        {
            this.RecordUndo();
            lock (Pdfium.Sync)
            {
                this.ClosePageHandles();
                foreach (uint n in pageNums.Distinct().OrderByDescending(n => n))
                    Pdfium.FPDFPage_Delete(this.handle, (int)n - 1);
            }
            return this.PagesChanged(true, notify);
        }

        /// <summary>A blank page of w x h points at the 1-based pos.</summary>
        public bool CreateNewPage(uint pos, float w, float h, ClrNotification notify)
        {
            this.RecordUndo();
            bool ok;
            lock (Pdfium.Sync)
            {
                this.ClosePageHandles();
                IntPtr page = Pdfium.FPDFPage_New(this.handle, (int)pos - 1, w, h);
                ok = page != IntPtr.Zero;
                if (ok) Pdfium.FPDF_ClosePage(page);
            }
            return this.PagesChanged(ok, notify);
        }

        /// <summary>Shrinks the visible box (crop box, else media box) of count pages from the 1-based beginPage by the offsets (points).</summary>
        public bool CropPage(float left, float right, float top, float bottom, uint beginPage, uint count, ClrNotification notify)
        {
            this.RecordUndo();
            lock (Pdfium.Sync)
            {
                for (uint n = beginPage; n < beginPage + count; n++)
                {
                    IntPtr page = this.GetPage((int)n - 1).Handle;
                    if (page == IntPtr.Zero) continue;
                    float l, b, r, t;
                    if (Pdfium.FPDFPage_GetCropBox(page, out l, out b, out r, out t) == 0
                        && Pdfium.FPDFPage_GetMediaBox(page, out l, out b, out r, out t) == 0)
                    {
                        l = 0; b = 0; r = Pdfium.FPDF_GetPageWidthF(page); t = Pdfium.FPDF_GetPageHeightF(page);
                    }
                    Pdfium.FPDFPage_SetCropBox(page, l + left, b + bottom, r - right, t - top);
                }
            }
            return this.PagesChanged(true, notify);
        }

        /// <summary>Ends a page operation: Permill 1000 makes the UI rebuild its page list.</summary>
        private bool PagesChanged(bool ok, ClrNotification notify)
        {
            if (!ok) Utility.RaiseError(Pdfium.ERR_PAGE, "PDFium page operation failed");
            this.RecordPagesNotify(notify);
            ClrNotification.Send(notify, Progress, new ClrProgressData(1000));
            return ok;
        }
    }
}
