// Stand-in for the document converter wsBusinessFilesLib: reads the text of a PDF's pages through PDFium (with the
// PDFium calls and the lock of the engine stand-in nsPDFEditor_CLR).
using System;
using nsPDFEditor_CLR;

namespace wsBusinessFilesLib
{
    /// <summary>An open PDF whose pages give their text; every PDFium call is made under Pdfium.Sync.</summary>
    internal sealed class PdfText : IDisposable
    {
        private IntPtr doc;

        private PdfText(IntPtr doc)
        {
            this.doc = doc;
        }

        /// <summary>Opens path with password (null or empty for none); null when PDFium can't open it.</summary>
        public static PdfText Open(string path, string password)
        {
            Pdfium.Init();
            lock (Pdfium.Sync)
            {
                IntPtr doc = Pdfium.FPDF_LoadDocument(path, string.IsNullOrEmpty(password) ? null : password);
                return doc == IntPtr.Zero ? null : new PdfText(doc);
            }
        }

        /// <summary>The text of the page at index (0-based), lines separated by "\r\n" as PDFium gives them.</summary>
        public string GetPageText(int index)
        {
            lock (Pdfium.Sync)
            {
                IntPtr page = Pdfium.FPDF_LoadPage(this.doc, index);
                if (page == IntPtr.Zero)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                IntPtr textPage = Pdfium.FPDFText_LoadPage(page);
                try
                {
                    return textPage == IntPtr.Zero ? string.Empty : Pdfium.ReadText(textPage, 0, Pdfium.FPDFText_CountChars(textPage));
                }
                finally
                {
                    if (textPage != IntPtr.Zero)
                    {
                        Pdfium.FPDFText_ClosePage(textPage);
                    }
                    Pdfium.FPDF_ClosePage(page);
                }
            }
        }

        public void Dispose()
        {
            lock (Pdfium.Sync)
            {
                if (this.doc != IntPtr.Zero)
                {
                    Pdfium.FPDF_CloseDocument(this.doc);
                    this.doc = IntPtr.Zero;
                }
            }
        }
    }
}
