// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: the PDFium C API calls of page content, text and watermarks.
using System;
using System.Runtime.InteropServices;

namespace nsPDFEditor_CLR
{
    internal static partial class Pdfium
    {
        internal const int FPDF_PAGEOBJ_TEXT = 1, FPDF_PAGEOBJ_PATH = 2, FPDF_PAGEOBJ_IMAGE = 3, FPDF_PAGEOBJ_SHADING = 4;

        [DllImport("pdfium")] internal static extern int FPDFPage_CountObjects(IntPtr page);
        [DllImport("pdfium")] internal static extern IntPtr FPDFPage_GetObject(IntPtr page, int index);
        [DllImport("pdfium")] internal static extern void FPDFPage_InsertObject(IntPtr page, IntPtr obj);
        [DllImport("pdfium")] internal static extern int FPDFPage_InsertObjectAtIndex(IntPtr page, IntPtr obj, UIntPtr index);
        [DllImport("pdfium")] internal static extern int FPDFPage_RemoveObject(IntPtr page, IntPtr obj);
        [DllImport("pdfium")] internal static extern int FPDFPage_GenerateContent(IntPtr page);
        [DllImport("pdfium")] internal static extern int FPDF_GetPageBoundingBox(IntPtr page, [Out] float[] rectLTRB);
        [DllImport("pdfium")] internal static extern void FPDFPageObj_Destroy(IntPtr obj);
        [DllImport("pdfium")] internal static extern int FPDFPageObj_GetType(IntPtr obj);
        [DllImport("pdfium")] internal static extern int FPDFPageObj_GetBounds(IntPtr obj, out float left, out float bottom, out float right, out float top);
        [DllImport("pdfium")] internal static extern void FPDFPageObj_Transform(IntPtr obj, double a, double b, double c, double d, double e, double f);
        [DllImport("pdfium")] internal static extern int FPDFPageObj_GetMatrix(IntPtr obj, [Out] float[] abcdef);
        [DllImport("pdfium")] internal static extern int FPDFPageObj_SetMatrix(IntPtr obj, float[] abcdef);
        [DllImport("pdfium")] internal static extern int FPDFPageObj_GetFillColor(IntPtr obj, out uint r, out uint g, out uint b, out uint a);
        [DllImport("pdfium")] internal static extern int FPDFPageObj_SetFillColor(IntPtr obj, uint r, uint g, uint b, uint a);
        [DllImport("pdfium")] internal static extern IntPtr FPDFPageObj_NewTextObj(IntPtr doc, [MarshalAs(UnmanagedType.LPStr)] string font, float size);
        [DllImport("pdfium")] internal static extern int FPDFText_SetText(IntPtr textObj, ushort[] text);
        [DllImport("pdfium")] internal static extern IntPtr FPDFText_LoadFont(IntPtr doc, byte[] data, uint size, int fontType, int cid);
        [DllImport("pdfium")] internal static extern IntPtr FPDFPageObj_CreateTextObj(IntPtr doc, IntPtr font, float size);
        [DllImport("pdfium")] internal static extern void FPDFFont_Close(IntPtr font);
        [DllImport("pdfium")] internal static extern int FPDFFont_GetIsEmbedded(IntPtr font);
        [DllImport("pdfium")] internal static extern UIntPtr FPDFFont_GetFamilyName(IntPtr font, [Out] byte[] buffer, UIntPtr length);
        [DllImport("pdfium")] internal static extern IntPtr FPDFTextObj_GetFont(IntPtr textObj);
        [DllImport("pdfium")] internal static extern int FPDFTextObj_GetFontSize(IntPtr textObj, out float size);
        [DllImport("pdfium")] internal static extern ulong FPDFTextObj_GetText(IntPtr textObj, IntPtr textPage, IntPtr buffer, ulong length);
        [DllImport("pdfium")] internal static extern UIntPtr FPDFFont_GetBaseFontName(IntPtr font, [Out] byte[] buffer, UIntPtr length);
        [DllImport("pdfium")] internal static extern int FPDFFont_GetWeight(IntPtr font);
        [DllImport("pdfium")] internal static extern int FPDFFont_GetItalicAngle(IntPtr font, out int angle);
        [DllImport("pdfium")] internal static extern int FPDFText_CountChars(IntPtr textPage);
        [DllImport("pdfium")] internal static extern uint FPDFText_GetUnicode(IntPtr textPage, int index);
        [DllImport("pdfium")] internal static extern int FPDFText_IsGenerated(IntPtr textPage, int index);
        [DllImport("pdfium")] internal static extern int FPDFText_GetLooseCharBox(IntPtr textPage, int index, [Out] float[] rectLTRB);
        [DllImport("pdfium")] internal static extern IntPtr FPDFText_GetTextObject(IntPtr textPage, int index);
        [DllImport("pdfium")] internal static extern IntPtr FPDFPageObj_NewImageObj(IntPtr doc);
        [DllImport("pdfium")] internal static extern int FPDFImageObj_SetBitmap(IntPtr[] pages, int count, IntPtr imageObj, IntPtr bitmap);
        [DllImport("pdfium")] internal static extern IntPtr FPDFImageObj_GetRenderedBitmap(IntPtr doc, IntPtr page, IntPtr imageObj);
        [DllImport("pdfium")] internal static extern int FPDFBitmap_GetWidth(IntPtr bitmap);
        [DllImport("pdfium")] internal static extern int FPDFBitmap_GetHeight(IntPtr bitmap);
        [DllImport("pdfium")] internal static extern int FPDFBitmap_GetStride(IntPtr bitmap);
        [DllImport("pdfium")] internal static extern IntPtr FPDFBitmap_GetBuffer(IntPtr bitmap);
        [DllImport("pdfium")] internal static extern IntPtr FPDFPageObj_CreateNewRect(float x, float y, float w, float h);
        [DllImport("pdfium")] internal static extern int FPDFPath_SetDrawMode(IntPtr path, int fillMode, int stroke);
        [DllImport("pdfium")] internal static extern IntPtr FPDFPageObj_AddMark(IntPtr obj, [MarshalAs(UnmanagedType.LPStr)] string name);
        [DllImport("pdfium")] internal static extern int FPDFPageObj_CountMarks(IntPtr obj);
        [DllImport("pdfium")] internal static extern IntPtr FPDFPageObj_GetMark(IntPtr obj, ulong index);
        [DllImport("pdfium")] internal static extern int FPDFPageObjMark_GetName(IntPtr mark, IntPtr buffer, ulong buflen, out ulong outBuflen);
        [DllImport("pdfium")] internal static extern int FPDFPageObjMark_SetStringParam(IntPtr doc, IntPtr obj, IntPtr mark, [MarshalAs(UnmanagedType.LPStr)] string key, [MarshalAs(UnmanagedType.LPStr)] string value);
        [DllImport("pdfium")] internal static extern int FPDFPageObjMark_GetParamStringValue(IntPtr mark, [MarshalAs(UnmanagedType.LPStr)] string key, IntPtr buffer, ulong buflen, out ulong outBuflen);
    }
}
