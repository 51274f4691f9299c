// Stand-in for the PDF engine nsPDFEditor_CLR: what a watermark shows (a text or an image) and how.
using System.Drawing;

namespace nsPDFEditor_CLR
{
    /// <summary>Kind of a watermark's content; Html carries an image.</summary>
    public enum ClrWaterElementType { Text, Image, Html, VectorText }

    public class ClrWaterElement
    {
    }

    public class ClrWaterImage : ClrWaterElement
    {
        public Bitmap Bitmap { get; set; }
    }

    public class ClrWaterText : ClrWaterElement
    {
        public string Text { get; set; }
        public ClrWaterFont Font { get; set; }
        public ClrWaterColor Color { get; set; }
        public bool Underline { get; set; }
    }

    public class ClrWaterFont
    {
        public string Name { get; set; }
        public ClrFontStyle Style { get; set; }
        public float Size { get; set; }
    }

    /// <summary>Channels 0..1.</summary>
    public class ClrWaterColor
    {
        public ClrWaterColor()
        {
            this.Alpha = 1;
        }
        public float Alpha { get; set; }
        public float R { get; set; }
        public float G { get; set; }
        public float B { get; set; }
    }
}
