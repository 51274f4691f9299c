using System;

namespace PdfEditor.Utils
{
    public static class PdfEditorUtil
    {
        /// <summary>Hands file to the desktop's mail client (xdg-email) as the attachment of a new message.</summary>
        public static void SendEmail(IntPtr owner, string file)
        {
            CommonTools.Launch("xdg-email", "--attach", file);
        }
    }
}
