// Stand-in for the PDF engine nsPDFEditor_CLR: a quadrilateral region in engine units.
namespace nsPDFEditor_CLR
{
    public class ClrRegn
    {
        /// <summary>The 4 corners in the order left-top, left-bottom, right-top, right-bottom.</summary>
        public ClrRegn(ClrPoint[] points)
        {
            this.RegnPoints = points;
        }
        public ClrRegn(float left, float top, float right, float bottom)
            : this(new ClrPoint[] { new ClrPoint(left, top), new ClrPoint(left, bottom), new ClrPoint(right, top), new ClrPoint(right, bottom) })
        {
        }
        public ClrPoint[] RegnPoints { get; set; }
    }
}
