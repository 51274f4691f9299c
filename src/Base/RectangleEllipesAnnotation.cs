/*
 * Two annotation shapes built on SquareCircleAnnotation: the Square one outlines its Rect and the
 * Circle one draws the ellipse inscribed in that Rect. Both expose the wrapped
 * ClrSquareCircleAnnot as ClrAnnotation and leave serialization to the base. Drawing runs the base
 * OnDraw first, then strokes the outline in InnerColor on top.
 */
using System;
using System.Drawing;
using nsPDFEditor_CLR;
using System.Runtime.Serialization;

namespace PdfEditor.Base
{
    [Serializable()]
    public class RectangleAnnotation : SquareCircleAnnotation
    {
        public RectangleAnnotation(ClrSquareCircleAnnot annot)
            : base(Base.AnnotationType.Square, annot)
        {
            
        }

        /// <summary>
        /// Passes null, so no native annotation is attached until ClrAnnotation is assigned.
        /// </summary>
        public RectangleAnnotation() : base(Base.AnnotationType.Square, null)
        {
            
        }

        /// <summary>
        /// Deserialization constructor; all stored state is restored by the base.
        /// </summary>
        public RectangleAnnotation(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// XmlIgnore keeps the native object out of XML serialization.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override nsPDFEditor_CLR.ClrAnnotation ClrAnnotation
        {
            get
            {
                return ClrSquareCircleAnnot;
            }
            set
            {
                // The cast throws InvalidCastException if the value is any other native annotation
                // type.
                ClrSquareCircleAnnot = (ClrSquareCircleAnnot) value;
            }
        }

        protected override void OnDraw(Graphics g)
        {
            // The base runs first so the outline is painted over whatever it draws.
            base.OnDraw(g);
            
            DrawRectangle(g);
        }

        private void DrawRectangle(Graphics g)
        {
            // A new 1-pixel pen is created and disposed on every draw.
            using (Pen p = new Pen(this.InnerColor))
            {
                RectangleF r = this.Rect;
                g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
            }
        }

    }


    [Serializable()]
    public class EllipesAnnotation : SquareCircleAnnotation
    {
        public EllipesAnnotation(ClrSquareCircleAnnot annot) : base(Base.AnnotationType.Circle, annot)
        {
            
        }
        
        public EllipesAnnotation() : base(Base.AnnotationType.Circle, null)
        {
            
        }

        public EllipesAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        [System.Xml.Serialization.XmlIgnore]
        public override nsPDFEditor_CLR.ClrAnnotation ClrAnnotation
        {
            get
            {
                return ClrSquareCircleAnnot;
            }
            set
            {
                // Same cast rule as the rectangle: only a ClrSquareCircleAnnot is accepted.
                ClrSquareCircleAnnot = (ClrSquareCircleAnnot)value;
            }
        }
        
        protected override void OnDraw(Graphics g)
        {
            base.OnDraw(g);
            DrawEllipes(g);
        }

        private void DrawEllipes(Graphics g)
        {
            using (Pen p = new Pen(this.InnerColor))
            {
                RectangleF r = this.Rect;
                // The ellipse fills Rect, e.g. a 100 by 50 Rect gives semi-axes of 50 and 25.
                g.DrawEllipse(p, r);
            }
        }

    }
}
