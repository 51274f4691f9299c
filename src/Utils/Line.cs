using System.Drawing;

namespace PdfEditor.Utils
{
    /// <summary>A line segment from pt1 to pt2.</summary>
    public class Line
    {
        public PointF pt1;
        public PointF pt2;
    }
}
