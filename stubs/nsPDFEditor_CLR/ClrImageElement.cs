// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: an image object of a page.
using System;
using System.Drawing;

namespace nsPDFEditor_CLR
{
    public class ClrImageElement : ClrElement
    {
        internal ClrImageElement(ClrPage page, IntPtr handle)
            : base(page, handle)
        {
        }

        /// <summary>The image as drawn (masks applied); null once the object is no longer on its page.</summary>
        public Bitmap GetBitmap()
        {
            lock (Pdfium.Sync)
            {
                if (!this.Alive())
                    return null;
                IntPtr fb = Pdfium.FPDFImageObj_GetRenderedBitmap(this.Page.Document.Handle, this.Page.Handle, this.Handle);
                if (fb == IntPtr.Zero)
                    return null;
                try
                {
                    return ClrPage.ToBitmap(fb);
                }
                finally
                {
                    Pdfium.FPDFBitmap_Destroy(fb);
                }
            }
        }
    }
}
