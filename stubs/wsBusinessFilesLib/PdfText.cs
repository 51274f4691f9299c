// Stand-in for the document converter wsBusinessFilesLib: reads the text of a PDF's pages through PDFium.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace wsBusinessFilesLib
{
    /// <summary>An open PDF whose pages give their text; every PDFium call is made under Sync.</summary>
    internal sealed class PdfText : IDisposable
    {
        /// <summary>PDFium is not thread-safe: one lock around every call into it.</summary>
        internal static readonly object Sync = new object();

        private IntPtr doc;

        private PdfText(IntPtr doc)
        {
            this.doc = doc;
        }

        public int PageCount
        {
            get { lock (Sync) { return FPDF_GetPageCount(this.doc); } }
        }

        /// <summary>Opens path with password (null or empty for none); null when PDFium can't open it.</summary>
        public static PdfText Open(string path, string password)
        {
            lock (Sync)
            {
                FPDF_InitLibrary();
                IntPtr doc = FPDF_LoadDocument(Utf8(path), string.IsNullOrEmpty(password) ? null : Utf8(password));
                return doc == IntPtr.Zero ? null : new PdfText(doc);
            }
        }

        /// <summary>The text of the page at index (0-based), lines separated by "\r\n" as PDFium gives them.</summary>
        public string GetPageText(int index)
        {
            lock (Sync)
            {
                IntPtr page = FPDF_LoadPage(this.doc, index);
                if (page == IntPtr.Zero)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                IntPtr textPage = FPDFText_LoadPage(page);
                try
                {
                    int count = textPage == IntPtr.Zero ? 0 : FPDFText_CountChars(textPage);
                    if (count <= 0)
                    {
                        return string.Empty;
                    }
                    ushort[] buffer = new ushort[count + 1];
                    int written = FPDFText_GetText(textPage, 0, count, buffer);
                    StringBuilder text = new StringBuilder(count);
                    for (int i = 0; i < written - 1; i++)
                    {
                        text.Append((char)buffer[i]);
                    }
                    return text.ToString();
                }
                finally
                {
                    if (textPage != IntPtr.Zero)
                    {
                        FPDFText_ClosePage(textPage);
                    }
                    FPDF_ClosePage(page);
                }
            }
        }

        public void Dispose()
        {
            lock (Sync)
            {
                if (this.doc != IntPtr.Zero)
                {
                    FPDF_CloseDocument(this.doc);
                    this.doc = IntPtr.Zero;
                }
            }
        }

        private static byte[] Utf8(string s)
        {
            return Encoding.UTF8.GetBytes(s + "\0");
        }

        [DllImport("pdfium")] private static extern void FPDF_InitLibrary();
        [DllImport("pdfium")] private static extern IntPtr FPDF_LoadDocument(byte[] path, byte[] password);
        [DllImport("pdfium")] private static extern void FPDF_CloseDocument(IntPtr doc);
        [DllImport("pdfium")] private static extern int FPDF_GetPageCount(IntPtr doc);
        [DllImport("pdfium")] private static extern IntPtr FPDF_LoadPage(IntPtr doc, int index);
        [DllImport("pdfium")] private static extern void FPDF_ClosePage(IntPtr page);
        [DllImport("pdfium")] private static extern IntPtr FPDFText_LoadPage(IntPtr page);
        [DllImport("pdfium")] private static extern void FPDFText_ClosePage(IntPtr textPage);
        [DllImport("pdfium")] private static extern int FPDFText_CountChars(IntPtr textPage);
        [DllImport("pdfium")] private static extern int FPDFText_GetText(IntPtr textPage, int start, int count, [Out] ushort[] result);
    }
}
