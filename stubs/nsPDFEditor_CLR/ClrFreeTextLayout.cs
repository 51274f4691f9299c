// Stand-in for the PDF engine nsPDFEditor_CLR: editing the text (/Contents) of a free text annotation. The plainest layout:
// characters measured with System.Drawing in the /DA font size, wrapped inside the annotation's rectangle.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;

namespace nsPDFEditor_CLR
{
    public class ClrFreeTextLayout : ClrTextLayout
    {
        private const float Margin = 2;
        private readonly ClrFreeTextAnnot annot;

        internal ClrFreeTextLayout(ClrFreeTextAnnot annot, ClrPage page)
            : base(page, null)
        {
            this.annot = annot;
            Match m = Regex.Match(annot.DefaultAppearanceStr, @"([\d.]+)\s+Tf");
            float size = m.Success ? float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : 0;
            this.attr = new ClrTextAttr() { FontSize = size > 0 ? size : 12 };
        }

        internal override bool Live()
        {
            return true;
        }

        internal override void SendChanged()
        {
        }

        internal override string Text(List<Ch> c)
        {
            return this.annot.Contents;
        }

        internal override void Apply(string text)
        {
            this.annot.Contents = text;
        }

        /// <summary>The characters of the text laid out line by line in the rectangle.</summary>
        internal override List<Ch> Chars()
        {
            List<Ch> list = new List<Ch>();
            ClrRect r = this.annot.Rect;
            float size = this.attr.FontSize, lineHeight = size * 1.15f, x = r.Left + Margin, y = r.Top + Margin;
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
            using (Font font = new Font(FontFamily.GenericSansSerif, size, GraphicsUnit.Pixel))
            using (StringFormat sf = new StringFormat(StringFormat.GenericTypographic))
            {
                sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                char prev = ' ';
                foreach (char ch in this.annot.Contents)
                {
                    float w = ch == '\r' || ch == '\n' ? 0 : g.MeasureString(ch.ToString(), font, 10000, sf).Width;
                    if (w > 0 && x + w > r.Right - Margin && x > r.Left + Margin)
                    {
                        x = r.Left + Margin;
                        y += lineHeight;
                    }
                    list.Add(new Ch() { C = ch, L = x, R = x + w, T = y, B = y + lineHeight });
                    x += w;
                    if (ch == '\r' || (ch == '\n' && prev != '\r'))
                    {
                        x = r.Left + Margin;
                        y += lineHeight;
                    }
                    prev = ch;
                }
            }
            return list;
        }

        internal override bool EmptyCaret(out float x, out float top, out float bottom)
        {
            ClrRect r = this.annot.Rect;
            x = r.Left + Margin;
            top = r.Top + Margin;
            bottom = top + this.attr.FontSize * 1.15f;
            return true;
        }

        public override ClrRect GetRect()
        {
            return this.annot.Rect;
        }

        /// <summary>Keeps the attributes for the layout and writes them to /DS.</summary>
        public override bool SetTextAttr(ClrTextAttr a)
        {
            if (a.FontSize <= 0)
                return false;
            this.attr = a;
            this.annot.DefaultStyleStr = string.Format(CultureInfo.InvariantCulture, "font: {0}pt {1}; color:#{2:X2}{3:X2}{4:X2}",
                a.FontSize, a.FontName, (int)(a.Color.R * 255), (int)(a.Color.G * 255), (int)(a.Color.B * 255));
            return true;
        }
    }
}
