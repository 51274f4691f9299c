using System.Collections.Generic;
using System.Windows.Forms;

namespace PdfEditor.Controls
{
    /// <summary>
    /// Clipboard of the editor for copied page objects (text, elements, annotations, links).
    /// Copied text also goes to the system clipboard, so other programs can paste it.
    /// </summary>
    public static class PdfClipboard
    {
        private static List<object> clipboardObjs = new List<object>();

        public static List<object> ClipboardObjs
        {
            get { return clipboardObjs; }
            set
            {
                clipboardObjs = value;
                string text = string.Empty;
                if (value != null)
                {
                    foreach (object o in value)
                    {
                        if (o is string)
                        {
                            text += (string)o;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(text))
                {
                    Clipboard.SetText(text);
                }
            }
        }
    }
}
