/*
 * Control for a note (Text) annotation. Its Annotation accessors are typed as TextAnnotation, it
 * has no resize grips, it reports each finished move with AnnotationChanged, and it draws a light
 * blue frame as its selection.
 */
using System.Drawing;
using System.Windows.Forms;
using PdfEditor.Base;

namespace PdfEditor.Controls.AnnotationCtrls
{
    /// <summary>
    /// 附注（便笺）控件: the note icon can be moved, not resized; a double click opens its pop-up.
    /// </summary>
    public class PdfBubbleCtrl : PdfAnnotation
    {
        public PdfBubbleCtrl()
        {
            // Without the default vertex grips, the icon can only be dragged, not resized.
            this.UseDefaultVertex = false;
        }

        public override Annotation Annotation
        {
            get
            {
                return this.TextAnnotation;
            }
            set
            {
                // Any other non-null annotation type fails this cast.
                this.TextAnnotation = (TextAnnotation)value;
            }
        }

        public virtual TextAnnotation TextAnnotation
        {
            get
            {
                return (TextAnnotation)base.Annotation;
            }
            set
            {
                base.Annotation = value;
            }
        }

        protected override void OnMovedGraphic(MouseEventArgs e)
        {
            base.OnMovedGraphic(e);
            // Raised after the base has finished the move, so the page stores the new position.
            this.OnAnnotationChanged(new AnnotEventArgs(this.Annotation));
        }

        protected override void OnDrawAnnotation(Graphics g)
        {
            base.OnDrawAnnotation(g);
            this.DrawSelectedFrame(g, Pens.LightSkyBlue);
        }
    }
}
