using System;
using System.Collections.Generic;
using System.Drawing;

namespace PdfEditor.Controls.Search
{
    /// <summary>
    /// The four corners of one found text region, in page units at zoom 1.
    /// </summary>
    public struct SearchPointF
    {
        public PointF p1;
        public PointF p2;
        public PointF p3;
        public PointF p4;

        public SearchPointF(PointF leftTop, PointF leftBottom, PointF rightTop, PointF rightBottom)
        {
            this.p1 = leftTop;
            this.p2 = leftBottom;
            this.p3 = rightTop;
            this.p4 = rightBottom;
        }

        /// <summary>
        /// The corners in drawing order (left-top, right-top, right-bottom, left-bottom), so a path
        /// through them outlines the region.
        /// </summary>
        public PointF[] ToArray()
        {
            return new PointF[] { p1, p3, p4, p2 };
        }
    }

    /// <summary>
    /// Orders the hits of a page in reading order: by the top of their first region, then from
    /// left to right on the same line.
    /// </summary>
    public class SearchPointCompare : IComparer<SearchPointF[]>
    {
        public int Compare(SearchPointF[] x, SearchPointF[] y)
        {
            PointF a = x.Length > 0 ? x[0].p1 : PointF.Empty;
            PointF b = y.Length > 0 ? y[0].p1 : PointF.Empty;
            // Hits less than a pixel apart vertically count as one line.
            if (Math.Abs(a.Y - b.Y) >= 1f)
            {
                return a.Y.CompareTo(b.Y);
            }
            return a.X.CompareTo(b.X);
        }
    }
}
