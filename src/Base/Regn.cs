using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using nsPDFEditor_CLR;

namespace PdfEditor.Base
{
    /// <summary>
    /// 文字区域: a quadrilateral (text selection, link area, markup quad) over an engine ClrRegn.
    /// ClrRegn corners in the order left-top, left-bottom, right-top, right-bottom; RegnPoints around the edge.
    /// </summary>
    [Serializable]
    public class Regn
    {
        [NonSerialized]
        private ClrRegn clrRegn;
        // The corners in engine units, so a copied region can rebuild its ClrRegn.
        private PointF[] points;

        public Regn(ClrRegn clrRegn)
        {
            this.clrRegn = clrRegn;
            this.points = clrRegn.RegnPoints.Select(p => p.PointF).ToArray();
        }

        public ClrConvertTools ClrConvertTools { get; set; }

        public ClrRegn ClrRegn
        {
            get
            {
                if (this.clrRegn == null)
                    this.clrRegn = new ClrRegn(this.points.Select(p => new ClrPoint(p)).ToArray());
                return this.clrRegn;
            }
        }

        /// <summary>The corners in view units around the edge: left-top, right-top, right-bottom, left-bottom.</summary>
        public PointF[] RegnPoints
        {
            get
            {
                PointF[] p = this.ClrConvertTools.ClrPoints2Points(this.ClrRegn.RegnPoints);
                return new PointF[] { p[0], p[2], p[3], p[1] };
            }
        }

        public PointF P1 { get { return this.RegnPoints[0]; } }
        public PointF P2 { get { return this.RegnPoints[1]; } }
        public PointF P3 { get { return this.RegnPoints[2]; } }
        public PointF P4 { get { return this.RegnPoints[3]; } }

        public bool Contains(PointF pt)
        {
            PointF[] p = this.RegnPoints;
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddPolygon(p);
                return path.IsVisible(pt);
            }
        }

        /// <summary>The bounding rectangle of the regions in view units (empty for none).</summary>
        public static RectangleF GetRegnsRect(Regn[] regns)
        {
            PointF[] all = regns.SelectMany(r => r.RegnPoints).ToArray();
            if (all.Length == 0)
                return RectangleF.Empty;
            return RectangleF.FromLTRB(all.Min(p => p.X), all.Min(p => p.Y), all.Max(p => p.X), all.Max(p => p.Y));
        }
    }
}
