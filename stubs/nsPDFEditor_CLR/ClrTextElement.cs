// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: a text object of a page.
using System;
using System.Drawing;
using System.Text;

namespace nsPDFEditor_CLR
{
    public class ClrTextElement : ClrElement
    {
        internal ClrTextElement(ClrPage page, IntPtr handle)
            : base(page, handle)
        {
        }

        public ClrTextAttr GetTextAttr()
        {
            lock (Pdfium.Sync)
            {
                return this.Alive() ? ReadAttr(this.Handle) : new ClrTextAttr();
            }
        }

        public string GetTextString()
        {
            lock (Pdfium.Sync)
            {
                if (!this.Alive())
                    return string.Empty;
                IntPtr tp = Pdfium.FPDFText_LoadPage(this.Page.Handle);
                try
                {
                    return Pdfium.ReadUtf16((b, l) => Pdfium.FPDFTextObj_GetText(this.Handle, tp, b, l));
                }
                finally
                {
                    Pdfium.FPDFText_ClosePage(tp);
                }
            }
        }

        /// <summary>Font family, style, size as shown (text size times the matrix scale) and fill colour of a text object; under Pdfium.Sync.</summary>
        internal static ClrTextAttr ReadAttr(IntPtr obj)
        {
            IntPtr font = Pdfium.FPDFTextObj_GetFont(obj);
            byte[] buf = new byte[256];
            int n = (int)Pdfium.FPDFFont_GetBaseFontName(font, buf, (UIntPtr)buf.Length);
            string baseName = n > 1 ? Encoding.ASCII.GetString(buf, 0, n - 1) : "Helvetica";
            baseName = baseName.Substring(baseName.IndexOf('+') + 1);
            FontStyle style = FontStyle.Regular;
            int angle;
            if (Pdfium.FPDFFont_GetWeight(font) >= 600 || baseName.Contains("Bold"))
                style |= FontStyle.Bold;
            if ((Pdfium.FPDFFont_GetItalicAngle(font, out angle) != 0 && angle != 0) || baseName.Contains("Italic") || baseName.Contains("Oblique"))
                style |= FontStyle.Italic;
            string family = baseName.Split('-', ',')[0];
            if (Pdfium.FPDFFont_GetIsEmbedded(font) != 0 && (n = (int)Pdfium.FPDFFont_GetFamilyName(font, buf, (UIntPtr)buf.Length)) > 1)
                family = Encoding.UTF8.GetString(buf, 0, n - 1);
            float size;
            Pdfium.FPDFTextObj_GetFontSize(obj, out size);
            uint r, g, b, a;
            Pdfium.FPDFPageObj_GetFillColor(obj, out r, out g, out b, out a);
            return new ClrTextAttr(family, style, size * ClrPage.MatrixScale(obj), new ClrColor() { R = r / 255f, G = g / 255f, B = b / 255f, Alpha = a / 255f });
        }
    }
}
