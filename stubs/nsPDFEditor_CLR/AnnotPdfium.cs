// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: the PDFium C API calls of the annotations.
using System;
using System.Runtime.InteropServices;

namespace nsPDFEditor_CLR
{
    internal static partial class Pdfium
    {
        internal const int FPDF_ANNOT_POPUP = 16, FPDF_ANNOT_FLAG_HIDDEN = 2, FPDF_ANNOT_FLAG_PRINT = 4;

        [StructLayout(LayoutKind.Sequential)]
        internal struct FS_POINTF { public float X, Y; }

        [StructLayout(LayoutKind.Sequential)]
        internal struct FS_RECTF { public float Left, Top, Right, Bottom; }

        [StructLayout(LayoutKind.Sequential)]
        internal struct FS_QUADPOINTSF { public float X1, Y1, X2, Y2, X3, Y3, X4, Y4; }

        [DllImport("pdfium")] internal static extern int FPDFAnnot_IsSupportedSubtype(int subtype);
        [DllImport("pdfium")] internal static extern IntPtr FPDFPage_CreateAnnot(IntPtr page, int subtype);
        [DllImport("pdfium")] internal static extern int FPDFPage_GetAnnotCount(IntPtr page);
        [DllImport("pdfium")] internal static extern IntPtr FPDFPage_GetAnnot(IntPtr page, int index);
        [DllImport("pdfium")] internal static extern int FPDFPage_GetAnnotIndex(IntPtr page, IntPtr annot);
        [DllImport("pdfium")] internal static extern void FPDFPage_CloseAnnot(IntPtr annot);
        [DllImport("pdfium")] internal static extern int FPDFPage_RemoveAnnot(IntPtr page, int index);
        [DllImport("pdfium")] internal static extern int FPDFAnnot_GetSubtype(IntPtr annot);
        [DllImport("pdfium")] internal static extern int FPDFAnnot_SetColor(IntPtr annot, int type, uint r, uint g, uint b, uint a);
        [DllImport("pdfium")] internal static extern int FPDFAnnot_SetAttachmentPoints(IntPtr annot, UIntPtr index, ref FS_QUADPOINTSF quad);
        [DllImport("pdfium")] internal static extern int FPDFAnnot_AppendAttachmentPoints(IntPtr annot, ref FS_QUADPOINTSF quad);
        [DllImport("pdfium")] internal static extern UIntPtr FPDFAnnot_CountAttachmentPoints(IntPtr annot);
        [DllImport("pdfium")] internal static extern int FPDFAnnot_GetAttachmentPoints(IntPtr annot, UIntPtr index, out FS_QUADPOINTSF quad);
        [DllImport("pdfium")] internal static extern int FPDFAnnot_SetRect(IntPtr annot, ref FS_RECTF rect);
        [DllImport("pdfium")] internal static extern int FPDFAnnot_GetRect(IntPtr annot, out FS_RECTF rect);
        [DllImport("pdfium")] internal static extern ulong FPDFAnnot_GetVertices(IntPtr annot, [Out] FS_POINTF[] buffer, ulong length);
        [DllImport("pdfium")] internal static extern ulong FPDFAnnot_GetInkListCount(IntPtr annot);
        [DllImport("pdfium")] internal static extern ulong FPDFAnnot_GetInkListPath(IntPtr annot, ulong index, [Out] FS_POINTF[] buffer, ulong length);
        [DllImport("pdfium")] internal static extern int FPDFAnnot_AddInkStroke(IntPtr annot, FS_POINTF[] points, UIntPtr count);
        [DllImport("pdfium")] internal static extern int FPDFAnnot_RemoveInkList(IntPtr annot);
        [DllImport("pdfium")] internal static extern int FPDFAnnot_GetLine(IntPtr annot, out FS_POINTF start, out FS_POINTF end);
        [DllImport("pdfium")] internal static extern int FPDFAnnot_SetStringValue(IntPtr annot, [MarshalAs(UnmanagedType.LPStr)] string key, ushort[] value);
        [DllImport("pdfium")] internal static extern ulong FPDFAnnot_GetStringValue(IntPtr annot, [MarshalAs(UnmanagedType.LPStr)] string key, IntPtr buffer, ulong buflen);
        [DllImport("pdfium")] internal static extern int FPDFAnnot_GetNumberValue(IntPtr annot, [MarshalAs(UnmanagedType.LPStr)] string key, out float value);
        [DllImport("pdfium")] internal static extern int FPDFAnnot_SetAP(IntPtr annot, int mode, ushort[] value);
        [DllImport("pdfium")] internal static extern IntPtr FPDFAnnot_GetLinkedAnnot(IntPtr annot, [MarshalAs(UnmanagedType.LPStr)] string key);
        [DllImport("pdfium")] internal static extern int FPDFAnnot_GetFlags(IntPtr annot);
        [DllImport("pdfium")] internal static extern int FPDFAnnot_SetFlags(IntPtr annot, int flags);
        [DllImport("pdfium")] internal static extern IntPtr FPDFAnnot_GetLink(IntPtr annot);
        [DllImport("pdfium")] internal static extern int FPDFAnnot_SetURI(IntPtr annot, [MarshalAs(UnmanagedType.LPStr)] string uri);
        [DllImport("pdfium")] internal static extern IntPtr FPDFLink_GetDest(IntPtr doc, IntPtr link);
        [DllImport("pdfium")] internal static extern IntPtr FPDFLink_GetAction(IntPtr link);
        [DllImport("pdfium")] internal static extern ulong FPDFAction_GetType(IntPtr action);
        [DllImport("pdfium")] internal static extern ulong FPDFAction_GetURIPath(IntPtr doc, IntPtr action, IntPtr buffer, ulong buflen);
        [DllImport("pdfium")] internal static extern int FPDFDest_GetLocationInPage(IntPtr dest, out int hasX, out int hasY, out int hasZoom, out float x, out float y, out float zoom);
        [DllImport("pdfium")] internal static extern int FPDF_GetPageSizeByIndexF(IntPtr doc, int index, out FS_POINTF size);
    }
}
