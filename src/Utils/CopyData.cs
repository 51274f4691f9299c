using System;
using System.Runtime.InteropServices;

namespace PdfEditor.Utils
{
    /// <summary>The WM_COPYDATA block (COPYDATASTRUCT): a value, the byte count of the data and the data (ANSI, zero-ended).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CopyData
    {
        public IntPtr dwData;
        public int cbData;
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
    }
}
