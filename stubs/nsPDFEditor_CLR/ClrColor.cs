// Stand-in for the PDF engine nsPDFEditor_CLR: a colour with channels 0..1.
namespace nsPDFEditor_CLR
{
    public class ClrColor
    {
        public enum ClrPatternType { ePDFColorSolid }

        public ClrColor()
        {
            this.Alpha = 1f;
        }
        public float Alpha { get; set; }
        public float R { get; set; }
        public float G { get; set; }
        public float B { get; set; }
        public ClrPatternType Type { get; set; }
    }
}
