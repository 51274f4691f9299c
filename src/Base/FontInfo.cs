/*
 * Holds the font name, style flags and size of a run of text, and builds a list of them from text
 * attributes, one per attribute and in the same order. Bold and Italic each read or toggle a
 * single bit of FontStyle and leave the other bits as they are.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace PdfEditor.Base
{
    /// <summary>
    /// Font of a run of text as the font controls show it; Bold and Italic are views of FontStyle.
    /// </summary>
    [Serializable]
    public class FontInfo
    {
        public string FontName { get; set; }

        public FontStyle FontStyle { get; set; }

        public float FontSize { get; set; }

        public bool Bold
        {
            get { return (FontStyle & FontStyle.Bold) != 0; }
            // Setting true ORs the flag in and false masks it out, so clearing Bold on Bold|Italic
            // leaves Italic.
            set { FontStyle = value ? FontStyle | FontStyle.Bold : FontStyle & ~FontStyle.Bold; }
        }

        public bool Italic
        {
            get { return (FontStyle & FontStyle.Italic) != 0; }
            set { FontStyle = value ? FontStyle | FontStyle.Italic : FontStyle & ~FontStyle.Italic; }
        }

        public static List<FontInfo> TextAttrs2FontInfos(List<TextAttr> attrs)
        {
            List<FontInfo> infos = new List<FontInfo>();
            // A null attribute list gives an empty list, not null.
            if (attrs != null)
            {
                foreach (TextAttr attr in attrs)
                {
                    infos.Add(new FontInfo() { FontName = attr.FontName, FontStyle = attr.FontStyle, FontSize = attr.FontSize });
                }
            }
            return infos;
        }
    }
}
