/*
 * Draws an underline text-markup annotation. After the base class paints the annotation's
 * appearance, a line in InnerColor is drawn along the P3–P4 edge of every region in QuardRectList.
 * Unlike highlight and strike-out, no midpoints or fills are computed; the region's corner points
 * are used directly. Serialization is passed through to TextMarkupAnnotation.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;

using System.Runtime.Serialization;

using nsPDFEditor_CLR;

namespace PdfEditor.Base
{
    [Serializable]
    public class UnderLineAnnotation : TextMarkupAnnotation
    {
        public UnderLineAnnotation(ClrTextMarkupAnnot annot)
            : base(AnnotationType.Underline, annot)
        {
        }

        /// <summary>
        /// Passes null instead of a native annotation, so the object starts with no
        /// ClrTextMarkupAnnot behind it.
        /// </summary>
        public UnderLineAnnotation()
            : base(AnnotationType.Underline, null)
        {
        }


        #region -------  Serialization  -------

        /// <summary>
        /// 构造函数，主要用于序列化时从对象中取出需要序列化的对象
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public UnderLineAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// virtual方法的实现，用于序列化时获取对象的信息，
        /// 必须在子（派生）类中定义构造函数，完成反序列化
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Nothing beyond the base data is written, matching the deserializing constructor,
            // which reads nothing extra.
            base.GetObjectData(info, context);
        }

        #endregion -------  Serialization  -------


        //默认下划线的颜色
        private static Color defaultUnderLineColor = Color.Green;

        protected override void OnDraw(Graphics g)
        {
            //0. 注释的外观优先
            base.OnDraw(g);

            //1. 画出 下划线
            DrawUnderLine(g);
        }

        /// <summary>
        /// 画出下划线
        /// </summary>
        /// <param name="g"></param>
        private void DrawUnderLine(Graphics g)
        {
            // With no regions the method returns before creating a pen.
            if (QuardRectList == null || QuardRectList.Count == 0)
            {
                return;
            }

            using (Pen pen = new Pen(this.InnerColor))
            {
                foreach (Regn regn in QuardRectList)
                {
                    // The line runs from P3 to P4 of each region, so which edge counts as the
                    // bottom depends on how those corners are ordered in Regn.
                    g.DrawLine(pen, regn.P3, regn.P4);
                }
            }
        }

    } // end of annofactory::UnderLineAnnotation
} // end of namespace PdfEditor::Base
