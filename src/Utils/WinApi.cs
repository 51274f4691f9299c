using System;
using System.IO;
using System.Text;

namespace PdfEditor.Utils
{
    public static class WinApi
    {
        /// <summary>
        /// The target of a Windows shortcut (.lnk): the local base path and common path suffix of its LinkInfo
        /// block; empty when the file is no shell link or names no local path.
        /// </summary>
        public static string GetShortCutDestPath(string lnkPath)
        {
            try
            {
                byte[] link = File.ReadAllBytes(lnkPath);
                if (link.Length < 0x4C || BitConverter.ToInt32(link, 0) != 0x4C)
                {
                    return string.Empty;
                }
                int flags = BitConverter.ToInt32(link, 0x14);
                int at = 0x4C;
                if ((flags & 1) != 0)
                {
                    at += 2 + BitConverter.ToUInt16(link, at);
                }
                if ((flags & 2) == 0 || (BitConverter.ToInt32(link, at + 8) & 1) == 0)
                {
                    return string.Empty;
                }
                return AnsiString(link, at + BitConverter.ToInt32(link, at + 16)) + AnsiString(link, at + BitConverter.ToInt32(link, at + 24));
            }
            catch (Exception e)
            {
                if (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
                {
                    return string.Empty;
                }
                throw;
            }
        }

        private static string AnsiString(byte[] data, int start)
        {
            int end = Array.IndexOf(data, (byte)0, start);
            return Encoding.Default.GetString(data, start, (end < 0 ? data.Length : end) - start);
        }
    }
}
