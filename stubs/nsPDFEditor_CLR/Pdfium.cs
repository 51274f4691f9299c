// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: the PDFium C API calls of the document core.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace nsPDFEditor_CLR
{
    internal static partial class Pdfium
    {
        /// <summary>One lock around every call into PDFium (it is not thread-safe). Never call Notify while holding it.</summary>
        internal static readonly object Sync = new object();
        private static bool initialized;

        internal const int ERR_SUCCESS = 0, ERR_UNKNOWN = 1, ERR_FILE = 2, ERR_FORMAT = 3, ERR_PASSWORD = 4, ERR_SECURITY = 5, ERR_PAGE = 6;
        internal const int FPDF_ANNOT = 0x01, FPDF_LCD_TEXT = 0x02, FPDF_NO_INCREMENTAL = 2, FPDF_REMOVE_SECURITY = 3, FPDFBitmap_BGRA = 4, FPDF_MATCHCASE = 1;

        /// <summary>FPDF_InitLibrary once per process; call under Sync.</summary>
        internal static void Init()
        {
            lock (Sync)
            {
                if (!initialized)
                {
                    try
                    {
                        FPDF_InitLibrary();
                    }
                    catch (DllNotFoundException e)
                    {   // without PDFium no document can be read: the program can't go on
                        nsQUARAVIK.nsPdfEditor.Interop.Utility.RaiseFatal(ERR_UNKNOWN, "PDFium is missing: " + e.Message);
                        throw;
                    }
                    initialized = true;
                }
            }
        }

        /// <summary>Reads a UTF-16LE string from a PDFium getter that returns the byte length (terminator included).</summary>
        internal static string ReadUtf16(Func<IntPtr, ulong, ulong> getter)
        {
            ulong len = getter(IntPtr.Zero, 0);
            if (len <= 2) return string.Empty;
            IntPtr buf = Marshal.AllocHGlobal((int)len);
            try
            {
                getter(buf, len);
                return Marshal.PtrToStringUni(buf, (int)(len / 2) - 1);
            }
            finally { Marshal.FreeHGlobal(buf); }
        }

        /// <summary>A UTF-16LE, zero-terminated copy of s for FPDF_WIDESTRING parameters.</summary>
        internal static ushort[] Wide(string s)
        {
            ushort[] w = new ushort[s.Length + 1];
            for (int i = 0; i < s.Length; i++) w[i] = s[i];
            return w;
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int WriteBlockFn(IntPtr pThis, IntPtr data, ulong size);

        [StructLayout(LayoutKind.Sequential)]
        internal struct FPDF_FILEWRITE
        {
            public int version;
            public WriteBlockFn WriteBlock;
        }

        [DllImport("pdfium")] internal static extern void FPDF_InitLibrary();
        [DllImport("pdfium")] internal static extern uint FPDF_GetLastError();
        [DllImport("pdfium")] internal static extern IntPtr FPDF_LoadDocument([MarshalAs(UnmanagedType.LPUTF8Str)] string path, [MarshalAs(UnmanagedType.LPUTF8Str)] string password);
        [DllImport("pdfium")] internal static extern IntPtr FPDF_LoadMemDocument64(IntPtr data, UIntPtr size, [MarshalAs(UnmanagedType.LPUTF8Str)] string password);
        [DllImport("pdfium")] internal static extern IntPtr FPDF_CreateNewDocument();
        [DllImport("pdfium")] internal static extern void FPDF_CloseDocument(IntPtr doc);
        [DllImport("pdfium")] internal static extern int FPDF_GetPageCount(IntPtr doc);
        [DllImport("pdfium")] internal static extern int FPDF_GetSecurityHandlerRevision(IntPtr doc);
        [DllImport("pdfium")] internal static extern uint FPDF_GetDocPermissions(IntPtr doc);
        [DllImport("pdfium")] internal static extern uint FPDF_GetDocUserPermissions(IntPtr doc);
        [DllImport("pdfium")] internal static extern int FPDF_GetFileVersion(IntPtr doc, out int version);
        [DllImport("pdfium")] internal static extern ulong FPDF_GetMetaText(IntPtr doc, [MarshalAs(UnmanagedType.LPStr)] string tag, IntPtr buffer, ulong buflen);
        [DllImport("pdfium")] internal static extern int FPDF_SaveAsCopy(IntPtr doc, ref FPDF_FILEWRITE fileWrite, uint flags);

        [DllImport("pdfium")] internal static extern IntPtr FPDF_LoadPage(IntPtr doc, int index);
        [DllImport("pdfium")] internal static extern void FPDF_ClosePage(IntPtr page);
        [DllImport("pdfium")] internal static extern float FPDF_GetPageWidthF(IntPtr page);
        [DllImport("pdfium")] internal static extern float FPDF_GetPageHeightF(IntPtr page);
        [DllImport("pdfium")] internal static extern IntPtr FPDFPage_New(IntPtr doc, int index, double width, double height);
        [DllImport("pdfium")] internal static extern void FPDFPage_Delete(IntPtr doc, int index);
        [DllImport("pdfium")] internal static extern int FPDFPage_GetMediaBox(IntPtr page, out float left, out float bottom, out float right, out float top);
        [DllImport("pdfium")] internal static extern int FPDFPage_GetCropBox(IntPtr page, out float left, out float bottom, out float right, out float top);
        [DllImport("pdfium")] internal static extern void FPDFPage_SetCropBox(IntPtr page, float left, float bottom, float right, float top);
        [DllImport("pdfium")] internal static extern int FPDF_ImportPages(IntPtr dest, IntPtr src, [MarshalAs(UnmanagedType.LPStr)] string pagerange, int index);
        [DllImport("pdfium")] internal static extern int FPDF_ImportPagesByIndex(IntPtr dest, IntPtr src, int[] indices, ulong length, int index);

        [DllImport("pdfium")] internal static extern IntPtr FPDFBitmap_CreateEx(int width, int height, int format, IntPtr firstScan, int stride);
        [DllImport("pdfium")] internal static extern int FPDFBitmap_FillRect(IntPtr bitmap, int left, int top, int width, int height, ulong color);
        [DllImport("pdfium")] internal static extern void FPDFBitmap_Destroy(IntPtr bitmap);
        [DllImport("pdfium")] internal static extern void FPDF_RenderPageBitmap(IntPtr bitmap, IntPtr page, int startX, int startY, int sizeX, int sizeY, int rotate, int flags);

        [DllImport("pdfium")] internal static extern IntPtr FPDFText_LoadPage(IntPtr page);
        [DllImport("pdfium")] internal static extern void FPDFText_ClosePage(IntPtr textPage);
        [DllImport("pdfium")] internal static extern IntPtr FPDFText_FindStart(IntPtr textPage, ushort[] findwhat, ulong flags, int startIndex);
        [DllImport("pdfium")] internal static extern int FPDFText_FindNext(IntPtr handle);
        [DllImport("pdfium")] internal static extern int FPDFText_GetSchResultIndex(IntPtr handle);
        [DllImport("pdfium")] internal static extern int FPDFText_GetSchCount(IntPtr handle);
        [DllImport("pdfium")] internal static extern void FPDFText_FindClose(IntPtr handle);
        [DllImport("pdfium")] internal static extern int FPDFText_CountRects(IntPtr textPage, int start, int count);
        [DllImport("pdfium")] internal static extern int FPDFText_GetRect(IntPtr textPage, int rectIndex, out double left, out double top, out double right, out double bottom);

        [DllImport("pdfium")] internal static extern IntPtr FPDFBookmark_GetFirstChild(IntPtr doc, IntPtr bookmark);
        [DllImport("pdfium")] internal static extern IntPtr FPDFBookmark_GetNextSibling(IntPtr doc, IntPtr bookmark);
        [DllImport("pdfium")] internal static extern ulong FPDFBookmark_GetTitle(IntPtr bookmark, IntPtr buffer, ulong buflen);
        [DllImport("pdfium")] internal static extern IntPtr FPDFBookmark_GetDest(IntPtr doc, IntPtr bookmark);
        [DllImport("pdfium")] internal static extern IntPtr FPDFBookmark_GetAction(IntPtr bookmark);
        [DllImport("pdfium")] internal static extern IntPtr FPDFAction_GetDest(IntPtr doc, IntPtr action);
        [DllImport("pdfium")] internal static extern int FPDFDest_GetDestPageIndex(IntPtr doc, IntPtr dest);
    }
}
