/*
 * Draws a strike-out text-markup annotation. After the base class paints the annotation's
 * appearance, one straight line in InnerColor is drawn for each region in QuardRectList. Each line
 * joins the point GraphUtil.MidleLine gives for the P2–P3 edge to the point it gives for the P1–P4
 * edge. Serialization is delegated unchanged to TextMarkupAnnotation.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;

using System.Runtime.Serialization;

using nsPDFEditor_CLR;

using PdfEditor.Utils;

namespace PdfEditor.Base
{
    [Serializable]
    public class StrikeOutAnnotation : TextMarkupAnnotation
    {
        public StrikeOutAnnotation(ClrTextMarkupAnnot annot)
            : base(AnnotationType.StrikeOut, annot)
        {
        }

        /// <summary>
        /// Passes null instead of a native annotation, so the object starts with no
        /// ClrTextMarkupAnnot behind it.
        /// </summary>
        public StrikeOutAnnotation()
            : base(AnnotationType.StrikeOut, null)
        {
        }

        #region -------  Serialization  -------

        /// <summary>
        /// 构造函数，用于序列化对象反序列化
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public StrikeOutAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// 重载函数序列化
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // This class writes no fields of its own, so the deserializing constructor has nothing
            // extra to read.
            base.GetObjectData(info, context);
        }

        #endregion-------  Serialization  -------

        protected override void OnDraw(Graphics g)
        {
            //0. 注释的外观优先
            base.OnDraw(g);

            //1. 画出 删除线
            DrawStrikeout(g);
        }

        /// <summary>
        /// 画出删除线
        /// </summary>
        /// <param name="g"></param>
        private void DrawStrikeout(Graphics g)
        {
            // An empty or missing region list draws no line, but the base appearance is already
            // painted.
            if (QuardRectList == null || QuardRectList.Count == 0)
            {
                return;
            }

            PointF p1, p2;
            // A Pen built from a color alone has width 1, and this one pen is reused for every
            // region.
            using (Pen pen = new Pen(this.InnerColor))
            {
                foreach (Regn regn in QuardRectList)
                {
                    // p1 and p2 are overwritten on each pass; each line depends only on the
                    // current region's four corners.
                    p1 = GraphUtil.MidleLine(regn.P2, regn.P3);
                    p2 = GraphUtil.MidleLine(regn.P1, regn.P4);

                    g.DrawLine(pen, p1, p2);
                }
            }
        }

    } // end of AnnoFactory::StrikeOutAnnotation

} // end of namespace PdfEditor::Base
