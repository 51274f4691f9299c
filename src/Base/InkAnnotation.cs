/*
 * Keeps the strokes of an ink annotation in a PdfInk in view units and mirrors them into the
 * engine annotation's ink list. The stroke list is built lazily from the engine's ink list on
 * first read. After that, each VectorChanged event from it rebuilds the cached drawing path and
 * writes the strokes back under the render lock. Serialization stores the strokes under "Arcs" and
 * restores them through the InkPath setter, which pushes them to the engine at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using nsPDFEditor_CLR;

namespace PdfEditor.Base
{
    /// <summary>
    /// 铅笔(墨迹)注解: the strokes are kept in a PdfInk (view units) and written to the engine's ink list on every change.
    /// </summary>
    [Serializable]
    public class InkAnnotation : MarkupAnnotWithPopup
    {
        private PdfInk inkPath;
        private GraphicsPath inkGraphicsPath;

        public InkAnnotation(ClrInkAnnot annot)
            : base(AnnotationType.Ink, annot)
        {
        }

        public InkAnnotation()
            : base(AnnotationType.Ink, null)
        {
        }

        public InkAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.InkPath = new PdfInk((List<List<PointF>>)info.GetValue("Arcs", typeof(List<List<PointF>>)));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Arcs", this.InkPath.Arcs);
        }

        [XmlIgnore]
        public ClrInkAnnot ClrInkAnnot
        {
            get { return (ClrInkAnnot)base.ClrAnnotation; }
            set { base.ClrAnnotation = value; }
        }

        /// <summary>
        /// 墨迹线条 (view units)
        /// </summary>
        public PdfInk InkPath
        {
            get
            {
                if (this.inkPath == null)
                {
                    this.inkPath = new PdfInk(this.ClrConvertTools.ClrPoints2Points(this.ClrInkAnnot.InkList));
                    this.inkPath.VectorChanged += this.InkPath_VectorChanged;
                }
                return this.inkPath;
            }
            set
            {
                // Unhooks the old stroke list so that its later changes no longer reach this
                // annotation.
                if (this.inkPath != null)
                    this.inkPath.VectorChanged -= this.InkPath_VectorChanged;
                this.inkPath = value;
                this.inkPath.VectorChanged += this.InkPath_VectorChanged;
                // Runs the change handler at once so that the cached path and the engine ink list
                // match the new strokes.
                this.InkPath_VectorChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 绘图路径 (view units); built from the strokes until one is set.
        /// </summary>
        [XmlIgnore]
        public GraphicsPath InkGraphicsPath
        {
            // Built from the strokes on first read and then kept; the change handler replaces it
            // whenever the strokes change.
            get { return this.inkGraphicsPath ?? (this.inkGraphicsPath = ClrAnnotations.ConvertInkList(this.InkPath.Arcs.ToArray())); }
            set { this.inkGraphicsPath = value; }
        }

        private void InkPath_VectorChanged(object sender, EventArgs e)
        {
            this.inkGraphicsPath = ClrAnnotations.ConvertInkList(this.inkPath.Arcs.ToArray());
            // Written under the render lock so that a page render does not read the ink list while
            // it is being replaced.
            lock (this.ModifyRenderLockObject)
                this.ClrInkAnnot.InkList = this.ClrConvertTools.Points2ClrPoints(this.inkPath.Arcs);
        }

        public override void Offset(float dx, float dy)
        {
            base.Offset(dx, dy);
            // The base moves only the rectangle, so the strokes must be moved here as well.
            this.InkPath.Offset(dx, dy);
        }

        /// <summary>
        /// Scales only the strokes about fixPoint; the rectangle is left unchanged here.
        /// </summary>
        public void Scale(float sx, float sy, Point fixPoint)
        {
            this.InkPath.Scale(sx, sy, fixPoint);
        }

        protected override void OnDraw(Graphics g)
        {
            base.OnDraw(g);
            // The pen takes the annotation's 0..255 opacity as its alpha and the border width as
            // its width.
            using (Pen pen = new Pen(Color.FromArgb(this.Alpha, this.Color), this.BorderStyleWidth))
                this.InkPath.Draw(g, pen);
        }
    }
}
