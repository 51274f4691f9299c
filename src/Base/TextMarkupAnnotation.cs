/*
 * Wraps a native text-markup annotation for the base annotation model. QuardRectList converts the
 * text quads between the managed Regn list and the native quad points through ClrConvertTools, and
 * its setter writes under ModifyRenderLockObject. Serialization stores the quad list beside the
 * base fields, and deserialization reads it back. Offset moves the base annotation first, then
 * every quad point by the same dx and dy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using nsPDFEditor_CLR;

namespace PdfEditor.Base
{
    /// <summary>
    /// 文字标记注解: the common base of highlight, underline and strike-out over text quads.
    /// </summary>
    [Serializable]
    public class TextMarkupAnnotation : MarkupAnnotWithPopup
    {
        protected TextMarkupAnnotation(AnnotationType type, ClrTextMarkupAnnot annot)
            : base(type, annot)
        {
        }

        protected TextMarkupAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one GetObjectData writes, or the quads are lost on a round
            // trip.
            this.QuardRectList = (List<Regn>)info.GetValue("QuardRectList", typeof(List<Regn>));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("QuardRectList", this.QuardRectList);
        }

        [XmlIgnore]
        public ClrTextMarkupAnnot ClrTextMarkupAnnot
        {
            get { return (ClrTextMarkupAnnot)base.ClrAnnotation; }
            set { base.ClrAnnotation = value; }
        }

        /// <summary>
        /// 文字区域; the list is copied into the annotation, so the caller may reuse it.
        /// </summary>
        public List<Regn> QuardRectList
        {
            // Converts the native quad points on each read, so a change to the returned list
            // reaches the annotation only when the list is assigned back.
            get { return this.ClrConvertTools.ClrRegns2Regns(this.ClrTextMarkupAnnot.QuardPoints); }
            set
            {
                lock (this.ModifyRenderLockObject)
                    this.ClrTextMarkupAnnot.QuardPoints = ClrConvertTools.Regns2ClrRegns(value);
            }
        }

        public override void Offset(float dx, float dy)
        {
            base.Offset(dx, dy);
            // Every point of every quad is shifted by dx and dy; for example, (10, 20) moved by dx
            // = 5 and dy = -3 becomes (15, 17).
            List<ClrRegn> moved = this.QuardRectList
                .Select(r => new ClrRegn(this.ClrConvertTools.Points2ClrPoints(this.ClrConvertTools.ClrPoints2Points(r.ClrRegn.RegnPoints).Select(p => new PointF(p.X + dx, p.Y + dy)).ToArray())))
                .ToList();
            // The shifted quads are built first, so only the assignment runs under the lock.
            lock (this.ModifyRenderLockObject)
                this.ClrTextMarkupAnnot.QuardPoints = moved;
        }
    }
}
