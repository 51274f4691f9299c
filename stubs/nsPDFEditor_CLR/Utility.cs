// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: the engine's error hooks.
namespace nsQUARAVIK.nsPdfEditor.Interop
{
    public delegate void ErrorHandler(int errorCode, string msg);

    /// <summary>Error events of the engine; Critical and Fatal only for states the program can't go on from.</summary>
    public static class Utility
    {
        public static event ErrorHandler Warning;
        public static event ErrorHandler Error;
        public static event ErrorHandler CriticalError;
        public static event ErrorHandler FatalError;

        internal static void RaiseWarning(int code, string msg) { Warning?.Invoke(code, msg); }
        internal static void RaiseError(int code, string msg) { Error?.Invoke(code, msg); }
        internal static void RaiseCritical(int code, string msg) { CriticalError?.Invoke(code, msg); }
        internal static void RaiseFatal(int code, string msg) { FatalError?.Invoke(code, msg); }
    }
}
