/*
 * Draws a highlight text-markup annotation. The base class paints the annotation's own appearance
 * first. Each region in QuardRectList is then filled as a polygon with a semi-transparent version
 * of InnerColor. Serialization passes straight through to TextMarkupAnnotation.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;

using System.Runtime.Serialization;

using nsPDFEditor_CLR;

namespace PdfEditor.Base
{
    [Serializable]
    public class HighlightAnnotation : TextMarkupAnnotation
    {
        public HighlightAnnotation(ClrTextMarkupAnnot annot)
            : base(AnnotationType.Highlight, annot)
        {
        }

        /// <summary>
        /// Passes null instead of a native annotation, so the object starts with no
        /// ClrTextMarkupAnnot behind it.
        /// </summary>
        public HighlightAnnotation()
            : base(AnnotationType.Highlight, null)
        {
        }

        #region -------  Serialization  -------

        /// <summary>
        /// 构造函数，用于序列化对象反序列化
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public HighlightAnnotation(SerializationInfo info, StreamingContext context)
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

            //1. 画出 半透明的高亮
            DrawHightlight(g);
        }

        /// <summary>
        /// 画出半透明的高亮
        /// </summary>
        /// <param name="g"></param>
        private void DrawHightlight(Graphics g)
        {
            // With no regions there is nothing to fill, but the base appearance has already been
            // drawn.
            if (QuardRectList == null || QuardRectList.Count == 0)
            {
                return;
            }

            // Alpha 100 out of 255 keeps InnerColor's RGB at about 39% opacity, so the marked text
            // stays visible; one brush is shared by every region.
            using (Brush brush = new SolidBrush(Color.FromArgb(100, this.InnerColor)))
            {
                foreach (Regn regn in QuardRectList)
                {
                    GraphicsPath gpath = new GraphicsPath();
                    // AddLines joins RegnPoints in order, and FillPath closes the figure from the
                    // last point back to the first.
                    gpath.AddLines(regn.RegnPoints);
                    g.FillPath(brush, gpath);
                }
            } // end of using
        }

    } // end of AnnoFactory::HighlightAnnotation

} // end of namespace PdfEditor::Base
