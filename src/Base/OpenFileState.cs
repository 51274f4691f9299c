namespace PdfEditor.Base
{
    /// <summary>
    /// Result of opening a PDF: the code returned by ClrDocument.Open (0 = success, then PDFium's error codes:
    /// 1 unknown, 2 file missing/unreadable or not a PDF, 4 wrong password, 5 unsupported security handler, 6 already open).
    /// </summary>
    public enum OpenFileState
    {
        Succeed = 0,
        Success = Succeed,
        UnkownError = 1,
        Failed = 2,
        PasswordFailed = 4,
        ModeNotSurport = 5,
        OperationNotAllow = 6,
    }
}
