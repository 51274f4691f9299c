/*
 * Control for a strike-out annotation. It has no resize grips, treats its Annotation as a
 * StrikeOutAnnotation, reports each finished move with AnnotationChanged, and shows the selection
 * as a light blue frame.
 */
using System.Drawing;
using System.Windows.Forms;
using PdfEditor.Base;

namespace PdfEditor.Controls.AnnotationCtrls
{
    /// <summary>
    /// 删除线标注控件: the marked text's rectangle, moved as a whole, not resized.
    /// </summary>
    public class PdfStrikethroughCtrl : PdfAnnotation
    {
        public PdfStrikethroughCtrl()
        {
            // With the default grips off, the marked rectangle can be dragged but not resized.
            this.UseDefaultVertex = false;
        }

        public override Annotation Annotation
        {
            get
            {
                return this.StrikeOutAnnotation;
            }
            set
            {
                // This cast throws for any non-null annotation that is not a strike-out.
                this.StrikeOutAnnotation = (StrikeOutAnnotation)value;
            }
        }

        public virtual StrikeOutAnnotation StrikeOutAnnotation
        {
            get
            {
                return (StrikeOutAnnotation)base.Annotation;
            }
            set
            {
                base.Annotation = value;
            }
        }

        protected override void OnMovedGraphic(MouseEventArgs e)
        {
            base.OnMovedGraphic(e);
            // Raised after the move completes, so the page stores the new position.
            this.OnAnnotationChanged(new AnnotEventArgs(this.Annotation));
        }

        protected override void OnDrawAnnotation(Graphics g)
        {
            base.OnDrawAnnotation(g);
            this.DrawSelectedFrame(g, Pens.LightSkyBlue);
        }
    }
}
