// Stand-in for the PDF engine nsPDFEditor_CLR: the attributes of a run of text.
using System.Drawing;

namespace nsPDFEditor_CLR
{
    public class ClrTextAttr
    {
        public ClrTextAttr()
            : this("Helvetica", FontStyle.Regular, 12f, new ClrColor())
        {
        }
        public ClrTextAttr(string fontName, ClrFontStyle style, float size, ClrColor color)
        {
            this.FontName = fontName;
            this.Style = style;
            this.FontSize = size;
            this.Color = color;
        }
        public string FontName { get; set; }
        public FontStyle Style { get; set; }
        public float FontSize { get; set; }
        public ClrColor Color { get; set; }

        internal bool SameAs(ClrTextAttr a)
        {
            return a.FontName == this.FontName && a.Style == this.Style && a.FontSize == this.FontSize && a.Color.R == this.Color.R
                && a.Color.G == this.Color.G && a.Color.B == this.Color.B && a.Color.Alpha == this.Color.Alpha;
        }
    }
}
