// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: finding a page's annotations again by their /NM.
using System;

namespace nsPDFEditor_CLR
{
    public partial class ClrPage
    {
        /// <summary>The FPDF_ANNOTATION whose /NM is nm (hint: its last index), or zero; under Sync, close it after use.</summary>
        internal IntPtr OpenAnnot(string nm, ref int hint)
        {
            IntPtr page = this.Handle;
            if (page == IntPtr.Zero) return IntPtr.Zero;
            int n = Pdfium.FPDFPage_GetAnnotCount(page);
            for (int k = -1; k < n; k++)
            {
                int i = k < 0 ? hint : k;
                if (i < 0 || i >= n || (k >= 0 && i == hint)) continue;
                IntPtr h = Pdfium.FPDFPage_GetAnnot(page, i);
                if (h == IntPtr.Zero) continue;
                if (AnnotNm(h) == nm)
                {
                    hint = i;
                    return h;
                }
                Pdfium.FPDFPage_CloseAnnot(h);
            }
            return IntPtr.Zero;
        }

        /// <summary>The /NM of an annotation ("" when it has none); under Sync.</summary>
        internal static string AnnotNm(IntPtr annot)
        {
            return Pdfium.ReadUtf16((b, l) => Pdfium.FPDFAnnot_GetStringValue(annot, "NM", b, l));
        }
    }
}
