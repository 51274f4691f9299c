// Stand-in for the PDF engine nsPDFEditor_CLR: a font style, converting to and from System.Drawing.FontStyle.
using System.Drawing;

namespace nsPDFEditor_CLR
{
    public struct ClrFontStyle
    {
        private readonly FontStyle style;

        public ClrFontStyle(FontStyle style)
        {
            this.style = style;
        }
        public static implicit operator ClrFontStyle(FontStyle style)
        {
            return new ClrFontStyle(style);
        }
        public static implicit operator FontStyle(ClrFontStyle style)
        {
            return style.style;
        }
    }
}
