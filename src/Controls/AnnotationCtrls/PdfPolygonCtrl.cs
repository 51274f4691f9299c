/*
 * Control for polygon, polyline and cloud annotations. It has no resize grips and reports each
 * finished move with AnnotationChanged. For a cloud, a move rebuilds the scalloped path and
 * rectangle from the shifted vertices, and the control is placed on the new rectangle. A light
 * blue frame shows the selection.
 */
using System.Drawing;
using System.Windows.Forms;
using PdfEditor.Base;

namespace PdfEditor.Controls.AnnotationCtrls
{
    /// <summary>
    /// 多边形、折线、云线标注控件: moved as a whole, not resized.
    /// </summary>
    public class PdfPolygonCtrl : PdfAnnotation
    {
        public PdfPolygonCtrl()
        {
            // Without grips, the shape can only be moved as a whole.
            this.UseDefaultVertex = false;
        }

        public override Annotation Annotation
        {
            get
            {
                return this.PolygonAnnotation;
            }
            set
            {
                this.PolygonAnnotation = (PolygonAnnotation)value;
            }
        }

        public virtual PolygonAnnotation PolygonAnnotation
        {
            get
            {
                return (PolygonAnnotation)base.Annotation;
            }
            set
            {
                base.Annotation = value;
            }
        }

        /// <summary>
        /// Moving shifts the vertices; a cloud's scalloped path and its wider bounds are then
        /// built again from them, as when the cloud was drawn.
        /// </summary>
        protected override void OnGraphicOffset(float dx, float dy)
        {
            // The base moves the annotation and places the control on its rectangle; for a cloud,
            // that rectangle is then replaced below.
            base.OnGraphicOffset(dx, dy);
            PolygonAnnotation polygon = this.PolygonAnnotation;
            if (polygon.PolyIntent == PolyIntent.PolygonCloud)
            {
                // CloseCloudPath is true only while the path is rebuilt and is set back to false
                // afterwards.
                polygon.AnnotationPath.CloseCloudPath = true;
                polygon.PolygonPath = polygon.AnnotationPath.GraphicsPathFromCloud(polygon);
                polygon.AnnotationPath.CloseCloudPath = false;
                // The rectangle is taken from the rebuilt path, because the scallops reach past
                // the vertices.
                polygon.Rect = polygon.PolygonPath.GetBounds();
                // Rectangle.Ceiling rounds X, Y, Width and Height up; (10.2, 5.5, 30.1, 20.4)
                // becomes (11, 6, 31, 21).
                this.ContentBounds = Rectangle.Ceiling(polygon.Rect);
            }
        }

        protected override void OnMovedGraphic(MouseEventArgs e)
        {
            base.OnMovedGraphic(e);
            // Raised once the drag is over, so the page stores the moved vertices.
            this.OnAnnotationChanged(new AnnotEventArgs(this.Annotation));
        }

        protected override void OnDrawAnnotation(Graphics g)
        {
            base.OnDrawAnnotation(g);
            this.DrawSelectedFrame(g, Pens.LightSkyBlue);
        }
    }
}
