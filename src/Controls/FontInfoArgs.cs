/*
 * Event arguments that carry a list of FontInfo objects, set once in the constructor.
 */
using PdfEditor.Base;
using System;
using System.Collections.Generic;

namespace PdfEditor.Controls
{
    public class FontInfoArgs: EventArgs
    {
        public FontInfoArgs(List<FontInfo> fontInfo)
        {
            this.FontInfo = fontInfo;
        }
        public List<FontInfo> FontInfo
        {
            get; private set;
        }
    }
}
