/*
 * Wraps a native free-text annotation object and exposes its alignment, intent, inner rectangle,
 * callout points and line-ending style as managed properties that read and write that object
 * directly. TextAttr is the only value kept on the managed side; everything else lives in the
 * object held through ClrAnnotation, and its two typed accessors share one storage slot. Setters
 * that change the native object take ModifyRenderLockObject first, so their writes do not
 * interleave with other code holding that lock. Binary serialization writes these properties under
 * fixed names, and the deserializing constructor reads them back in the same order.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using nsPDFEditor_CLR;

namespace PdfEditor.Base
{
    [Serializable]
    public class FreeTextAnnotation : MarkupAnnotation
    {

        public FreeTextAnnotation(ClrFreeTextAnnot annot)
            :base(AnnotationType.FreeText, annot)
        {
            
        }

        public FreeTextAnnotation()
            : base(AnnotationType.FreeText, null)
        {

        }

        public FreeTextAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Intent is restored before the callout check below because that check decides whether
            // a Callout entry exists. GetObjectData uses the same condition, so the two stay in
            // step.
            FreeTextQuadding = (FreeTextQuadding)info.GetValue("FreeTextQuadding", typeof(FreeTextQuadding));
            FreeTextIntent = (FreeTextIntent)info.GetValue("FreeTextIntent", typeof(FreeTextIntent));
            RectDiff = (RectangleF)info.GetValue("RectDiff", typeof(RectangleF));
            if (FreeTextIntent == FreeTextIntent.FreeTextCallout)
            {
                Callout = (PointF[])info.GetValue("Callout", typeof(PointF[]));
            }
            LineEndingStyle = (LineEndingStyle)info.GetValue("LineEndingStyle", typeof(LineEndingStyle));
            // TextAttr is written only when it is non-null, and SerializationInfo.GetValue throws
            // when a name is missing. The exception is therefore swallowed, and TextAttr keeps its
            // default of null.
            try
            {
                TextAttr = (TextAttr)info.GetValue("TextAttr", typeof(TextAttr));
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Writes the base annotation fields first, then the free-text ones, under the names the
        /// deserializing constructor expects. Any renamed key must change in both places.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("FreeTextQuadding", FreeTextQuadding);
            info.AddValue("FreeTextIntent", FreeTextIntent);
            info.AddValue("RectDiff", RectDiff);
            if (FreeTextIntent == FreeTextIntent.FreeTextCallout)
            {
                info.AddValue("Callout", Callout);
            }
            info.AddValue("LineEndingStyle", LineEndingStyle);
            if (TextAttr != null)
            {
                info.AddValue("TextAttr", TextAttr);
            }
        }

        #region virtuals
        /// <summary>
        /// 虚拟的,和 	ClrAnnotation 指向同一个对象。
        /// </summary>
        [XmlIgnore]
        public virtual ClrFreeTextAnnot ClrFreeTextAnnot
        {
            // Both typed accessors go through base.ClrAnnotation, so there is only one native
            // object. Using the base member here keeps this getter from recursing into the
            // override below.
            get { return (ClrFreeTextAnnot)base.ClrAnnotation; }
            set { base.ClrAnnotation = value; }
        }

        [XmlIgnore]
        public override ClrAnnotation ClrAnnotation
        {
            get { return ClrFreeTextAnnot; }
            // The cast throws InvalidCastException if a different native annotation type is
            // assigned; null passes through.
            set { ClrFreeTextAnnot = (ClrFreeTextAnnot)value; }
        }
        #endregion

        public FreeTextQuadding FreeTextQuadding
        {
            get { return ClrFreeTextAnnot.Quarding; }
            set
            {
                lock (ModifyRenderLockObject)
                
                    ClrFreeTextAnnot.Quarding = value;
            }
        }

        public FreeTextIntent FreeTextIntent
        {
            get { return ClrFreeTextAnnot.It; }
            set
            {
                lock (ModifyRenderLockObject)
                    ClrFreeTextAnnot.It = value;
            }
        }

        public string DefaultStyle
        {
            get { return ClrFreeTextAnnot.DefaultStyleStr; }
            set
            {
                ClrFreeTextAnnot.DefaultStyleStr = value;
            }
        }
        public string DefaultAppearance
        {
            get { return ClrFreeTextAnnot.DefaultAppearanceStr; }
        }
        public RectangleF RectDiff
        {
            // Only the first and third of the stored points are read, as the left-top and
            // right-bottom corners.
            get { return RectangleF.FromLTRB(ClrFreeTextAnnot.RectanglesDiff[0].X, ClrFreeTextAnnot.RectanglesDiff[0].Y,
                        ClrFreeTextAnnot.RectanglesDiff[2].X, ClrFreeTextAnnot.RectanglesDiff[2].Y); }
            set
            {
                // Stores the four corners clockwise from the top-left. For example, a rectangle at
                // (10,20) with width 30 and height 40 gives (10,20), (40,20), (40,60) and (10,60).
                // The getter rebuilds it from the first and third points as FromLTRB(10,20,40,60).
                ClrPoint[] pts = new ClrPoint[4];
                pts[0] = ClrConvertTools.Point2ClrPoint(new PointF(value.Left,value.Top));
                pts[1] = ClrConvertTools.Point2ClrPoint(new PointF(value.Right, value.Top));
                pts[2] = ClrConvertTools.Point2ClrPoint(new PointF(value.Right, value.Bottom));
                pts[3] = ClrConvertTools.Point2ClrPoint(new PointF(value.Left, value.Bottom));

                lock (ModifyRenderLockObject)
                    ClrFreeTextAnnot.RectanglesDiff = pts;
            }
        }

        public PointF[] Callout
        {
            get { return ClrConvertTools.ClrPoints2Points(ClrFreeTextAnnot.Callout); }
            set
            {
                lock (ModifyRenderLockObject)
                {
                    ClrFreeTextAnnot.Callout = ClrConvertTools.Points2ClrPoints(value);
                }
            }
        }

        public LineEndingStyle LineEndingStyle
        {
            // Converts between the managed and native enums by underlying value, so both enums
            // must keep matching numbers.
            get { return (LineEndingStyle)ClrFreeTextAnnot.Le; }
            set
            {
                lock (ModifyRenderLockObject)
                    ClrFreeTextAnnot.Le = (ClrLineEndingStylesEnum)value;
            }
        }

        /// <summary>
        /// 额外的一些属性
        /// </summary>
        public TextAttr TextAttr
        {
            // Held only on this managed object and not on the native annotation, which is why
            // GetObjectData writes it explicitly.
            get;set;
        }

        /// <summary>
        /// Adds no drawing of its own; all rendering comes from the base class.
        /// </summary>
        protected override void OnDraw(Graphics g)
        {
            base.OnDraw(g);
        }
    }
}
