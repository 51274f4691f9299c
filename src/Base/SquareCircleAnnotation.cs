/*
 * Wraps a native ClrSquareCircleAnnot on top of the popup-capable markup annotation base. The
 * typed property and the overridden ClrAnnotation both read and write the one object stored in the
 * base class. RectDiff passes straight through to the native Rectanglesdiff, and binary
 * serialization adds it after the base data. The constructors are protected, so only derived types
 * create instances.
 */
using System;
using nsPDFEditor_CLR;
using System.Runtime.Serialization;

namespace PdfEditor.Base
{
    [Serializable]
    public class SquareCircleAnnotation : MarkupAnnotWithPopup
    {
        protected SquareCircleAnnotation(AnnotationType type, ClrSquareCircleAnnot annot)
            : base(type, annot)
        {
        }

        protected SquareCircleAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Needs the base constructor to have attached a native annotation; otherwise the
            // setter throws on a null reference.
            this.RectDiff = (Single[])info.GetValue("RectDiff", typeof(Single[]));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("RectDiff", this.RectDiff);
        }

        #region Properties
        [System.Xml.Serialization.XmlIgnore]
        public virtual ClrSquareCircleAnnot ClrSquareCircleAnnot
        {
            // The cast throws InvalidCastException if the base holds another native annotation
            // type.
            get { return (ClrSquareCircleAnnot)base.ClrAnnotation; }
            set { base.ClrAnnotation = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public override ClrAnnotation ClrAnnotation
        {
            get { return this.ClrSquareCircleAnnot; }
            set { this.ClrSquareCircleAnnot = (ClrSquareCircleAnnot)value; }
        }

        /// <summary>
        /// quadrilateral,hexagons; 是边框有效的空间内标记的直边。
        /// </summary>
        public Single[] RectDiff
        {
            get { return this.ClrSquareCircleAnnot.Rectanglesdiff; }
            set
            {
                // Uses the same lock as other writes to the native annotation, so this change
                // cannot overlap with them.
                lock (this.ModifyRenderLockObject)
                {
                    this.ClrSquareCircleAnnot.Rectanglesdiff = value;
                }
            }
        }

        #endregion
    }//end class
}//end namespace
