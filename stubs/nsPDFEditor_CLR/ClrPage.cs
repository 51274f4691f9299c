// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: one page of a document.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace nsPDFEditor_CLR
{
    /// <summary>A page by its 0-based index; the FPDF_PAGE is loaded on first use and again after the document reloads.</summary>
    public partial class ClrPage
    {
        private IntPtr handle;
        private const int Scale = 100;       // device units per point in ToEngine/ToPage

        internal ClrPage(ClrDocument document, int index)
        {
            this.Document = document;
            this.Index = index;
        }

        public ClrDocument Document { get; private set; }

        /// <summary>Receiver of the page's changes that no call of its own reports (its annotations, an undo); set by the page's owner.</summary>
        public ClrNotification Notify { get; set; }

        /// <summary>0-based.</summary>
        internal int Index { get; private set; }

        /// <summary>1-based.</summary>
        public uint PageNumber { get { return (uint)this.Index + 1; } }

        /// <summary>FPDF_PAGE, or zero when the document is closed; use under Pdfium.Sync.</summary>
        internal IntPtr Handle
        {
            get
            {
                if (this.handle == IntPtr.Zero && this.Document.Handle != IntPtr.Zero)
                {
                    this.handle = Pdfium.FPDF_LoadPage(this.Document.Handle, this.Index);
                    if (this.handle != IntPtr.Zero)
                        this.Document.PageOpened(this);
                }
                return this.handle;
            }
        }

        internal void CloseHandle()
        {
            if (this.handle != IntPtr.Zero)
                Pdfium.FPDF_ClosePage(this.handle);
            this.handle = IntPtr.Zero;
        }

        /// <summary>Page width in points, as displayed (rotation applied).</summary>
        public float Width
        {
            get { lock (Pdfium.Sync) return this.Handle == IntPtr.Zero ? 0 : Pdfium.FPDF_GetPageWidthF(this.Handle); }
        }

        /// <summary>Page height in points, as displayed (rotation applied).</summary>
        public float Height
        {
            get { lock (Pdfium.Sync) return this.Handle == IntPtr.Zero ? 0 : Pdfium.FPDF_GetPageHeightF(this.Handle); }
        }

        /// <summary>Frees the loaded page; it loads again when used.</summary>
        public void Release()
        {
            lock (Pdfium.Sync)
            {
                this.CloseHandle();
                this.Document.PageClosed(this);
            }
        }

        /// <summary>PDF page space (y up) to engine units (points from the top-left of the displayed page); under Sync.</summary>
        internal PointF ToEngine(double x, double y)
        {
            IntPtr page = this.Handle;
            int w = (int)(Pdfium.FPDF_GetPageWidthF(page) * Scale), h = (int)(Pdfium.FPDF_GetPageHeightF(page) * Scale), dx, dy;
            Pdfium.FPDF_PageToDevice(page, 0, 0, w, h, 0, x, y, out dx, out dy);
            return new PointF((float)dx / Scale, (float)dy / Scale);
        }

        /// <summary>Engine units to PDF page space; under Sync.</summary>
        internal PointF ToPage(float x, float y)
        {
            IntPtr page = this.Handle;
            int w = (int)(Pdfium.FPDF_GetPageWidthF(page) * Scale), h = (int)(Pdfium.FPDF_GetPageHeightF(page) * Scale);
            double px, py;
            Pdfium.FPDF_DeviceToPage(page, 0, 0, w, h, 0, (int)Math.Round(x * Scale), (int)Math.Round(y * Scale), out px, out py);
            return new PointF((float)px, (float)py);
        }
    }

    internal static partial class Pdfium
    {
        [DllImport("pdfium")] internal static extern int FPDF_PageToDevice(IntPtr page, int startX, int startY, int sizeX, int sizeY, int rotate, double pageX, double pageY, out int deviceX, out int deviceY);
        [DllImport("pdfium")] internal static extern int FPDF_DeviceToPage(IntPtr page, int startX, int startY, int sizeX, int sizeY, int rotate, int deviceX, int deviceY, out double pageX, out double pageY);
    }
}
