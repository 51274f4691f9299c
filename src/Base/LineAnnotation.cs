/*
 * Represents a PDF line annotation whose data lives in a native ClrLineAnnot. Every property reads
 * from and writes to that object, and writes happen while holding ModifyRenderLockObject. Point
 * and ending-style setters rebuild their two-element arrays while keeping the other end unchanged,
 * and point changes recompute Rect from the two ends. Binary serialization stores each line
 * property under a fixed key and restores it through the same setters. Drawing picks a plain
 * segment or an arrow by LineIntent, and the static DrawArrow computes the two arrowhead wing
 * points.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using nsPDFEditor_CLR;

using PdfEditor.Utils;
using PdfEditor.BLL;

namespace PdfEditor.Base
{
    [Serializable]
    public class LineAnnotation : MarkupAnnotWithPopup
    {
        #region 初始化

        /// <summary>
        /// Wraps an existing native line annotation.
        /// </summary>
        public LineAnnotation(ClrLineAnnot annot)
            : base(AnnotationType.Line, annot)
        {

        }

        /// <summary>
        /// Passes a null native object. Getters that read ClrLineAnnot throw until ClrAnnotation is
        /// assigned.
        /// </summary>
        public LineAnnotation()
            : base(AnnotationType.Line, null)
        {

        }

        #endregion

        #region 实现序列化

        /// <summary>
        /// Each value is set through its property setter, which dereferences ClrLineAnnot, so the
        /// native object must exist once the base constructor returns. Keys must match those
        /// written in GetObjectData, including StartPointLineEndingStyle and
        /// EndPointLineEndingStyle for the two ending styles.
        /// </summary>
        public LineAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.StartPoint = (PointF)info.GetValue("StartPoint", typeof(PointF));
            this.EndPoint = (PointF)info.GetValue("EndPoint", typeof(PointF));
            this.HasCaption = (bool)info.GetValue("HasCaption", typeof(bool));
            this.CaptionPosition = (LineCaptionPosition)info.GetValue("CaptionPosition", typeof(LineCaptionPosition));
            this.CaptionOffset = (Size)info.GetValue("CaptionOffset", typeof(Size));
            this.LineIntent = (LineIntent)info.GetValue("LineIntent", typeof(LineIntent));
            this.StartEndingStyle = (LineEndingStyle)info.GetValue("StartPointLineEndingStyle", typeof(LineEndingStyle));
            this.EndEndingStyle = (LineEndingStyle)info.GetValue("EndPointLineEndingStyle", typeof(LineEndingStyle));
            this.LineLeader_LL = (int)info.GetValue("LineLeader_LL", typeof(int));
            this.LineLeader_LLE = (uint)info.GetValue("LineLeader_LLE", typeof(uint));
            this.LineLeader_LLO = (uint)info.GetValue("LineLeader_LLO", typeof(uint));
        }

        /// <summary>
        /// Writes base data first and then the line fields. The key names are the contract with the
        /// deserializing constructor.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("StartPoint", this.StartPoint);
            info.AddValue("EndPoint", this.EndPoint);
            info.AddValue("HasCaption", this.HasCaption);
            info.AddValue("CaptionPosition", this.CaptionPosition);
            info.AddValue("CaptionOffset", this.CaptionOffset);
            info.AddValue("LineIntent", this.LineIntent);
            info.AddValue("StartPointLineEndingStyle", this.StartEndingStyle);
            info.AddValue("EndPointLineEndingStyle", this.EndEndingStyle);
            info.AddValue("LineLeader_LL", this.LineLeader_LL);
            info.AddValue("LineLeader_LLE", this.LineLeader_LLE);
            info.AddValue("LineLeader_LLO", this.LineLeader_LLO);
        }
        #endregion

        #region 属性

        /// <summary>
        /// Typed view of the base native object. A non-null base object of another type makes the
        /// cast throw InvalidCastException. XmlIgnore keeps the native object out of XML output.
        /// </summary>
        [XmlIgnore]
        public ClrLineAnnot ClrLineAnnot
        {
            get { return (ClrLineAnnot)base.ClrAnnotation; }
            set { base.ClrAnnotation = value; }
        }

        /// <summary>
        /// Routes through ClrLineAnnot, so assigning anything other than a ClrLineAnnot fails at
        /// the cast.
        /// </summary>
        [XmlIgnore]
        public override ClrAnnotation ClrAnnotation
        {
            get
            {
                return ClrLineAnnot;
            }
            set
            {
                ClrLineAnnot = (ClrLineAnnot)value;
            }
        }

        /// <summary>
        /// 起始点
        /// </summary>
        public PointF StartPoint
        {
            get
            {
                // In BeginEndPoints, index 0 is the start and index 1 the end.
                return ClrConvertTools.ClrPoint2Point(ClrLineAnnot.BeginEndPoints[0]);
            }
            set
            {
                // A new array is built and assigned as a whole, keeping the current end point;
                // Rect is then recomputed outside the lock.
                ClrPoint[] point = new ClrPoint[] { ClrConvertTools.Point2ClrPoint(value), ClrLineAnnot.BeginEndPoints[1] };
                lock (ModifyRenderLockObject)
                {
                    ClrLineAnnot.BeginEndPoints = point;
                }
                ReCalcRect();
            }
        }

        /// <summary>
        /// 结束点
        /// </summary>
        public PointF EndPoint
        {
            get
            {
                return ClrConvertTools.ClrPoint2Point(ClrLineAnnot.BeginEndPoints[1]);
            }
            set
            {
                ClrPoint[] point = new ClrPoint[] { ClrLineAnnot.BeginEndPoints[0], ClrConvertTools.Point2ClrPoint(value) };
                lock (ModifyRenderLockObject)
                {
                    ClrLineAnnot.BeginEndPoints = point;
                }
                ReCalcRect();
            }
        }

        /// <summary>
        /// 是否有标题
        /// </summary>
        public bool HasCaption
        {
            get
            {
                return ClrLineAnnot.Cap.Cap;
            }
            set
            {
                // Cap is replaced as a whole: a new ClrLineCap copies the offset and position and
                // changes only the flag.
                ClrLineCap cap = new ClrLineCap();
                cap.Cap = value;
                cap.CapOffset = ClrLineAnnot.Cap.CapOffset;
                cap.Pos = ClrLineAnnot.Cap.Pos;
                lock (ModifyRenderLockObject)
                {
                    ClrLineAnnot.Cap = cap;
                }
            }
        }

        /// <summary>
        /// 标题位置
        /// </summary>
        public LineCaptionPosition CaptionPosition
        {
            get
            {
                return ClrLineAnnot.Cap.Pos;
            }
            set
            {
                // As with HasCaption, only the position changes; the flag and offset are copied.
                ClrLineCap cap = new ClrLineCap();
                cap.Cap = ClrLineAnnot.Cap.Cap;
                cap.CapOffset = ClrLineAnnot.Cap.CapOffset;
                cap.Pos = value;
                lock (ModifyRenderLockObject)
                {
                    ClrLineAnnot.Cap = cap;
                }
            }
        }

        /// <summary>
        /// 标题偏移
        /// </summary>
        public Size CaptionOffset
        {
            get
            {
                // CapOffset[0] maps to Width and CapOffset[1] to Height.
                return new Size(ClrLineAnnot.Cap.CapOffset[0], ClrLineAnnot.Cap.CapOffset[1]);
            }
            set
            {
                ClrLineCap cap = new ClrLineCap();
                cap.Cap = ClrLineAnnot.Cap.Cap;
                // The new offset array is also assigned into the current Cap before the copy, and
                // the whole Cap is then replaced under the lock.
                cap.CapOffset = ClrLineAnnot.Cap.CapOffset = new int[2] { value.Width, value.Height };
                cap.Pos = ClrLineAnnot.Cap.Pos;
                lock (ModifyRenderLockObject)
                {
                    ClrLineAnnot.Cap = cap;
                }
            }
        }

        /// <summary>
        /// 行意图
        /// </summary>
        public LineIntent LineIntent
        {
            get
            {
                return ClrLineAnnot.Intent;
            }
            set
            {
                lock (ModifyRenderLockObject)
                {
                    ClrLineAnnot.Intent = value;
                }
            }
        }

        /// <summary>
        /// 起始点Ending Style
        /// </summary>
        public LineEndingStyle StartEndingStyle
        {
            get
            {
                // In EndingStyle, index 0 is the start end and index 1 the end. Values are cast by
                // number between LineEndingStyle and ClrLineEndingStylesEnum, so the two enums
                // must keep matching values.
                return (LineEndingStyle)ClrLineAnnot.EndingStyle[0];
            }
            set
            {
                // Builds a new pair that keeps the current end-point style.
                ClrLineEndingStylesEnum[] value2 = { (ClrLineEndingStylesEnum)value, ClrLineAnnot.EndingStyle[1] };
                lock (ModifyRenderLockObject)
                {
                    ClrLineAnnot.EndingStyle = value2;
                }
            }
        }

        /// <summary>
        /// 结束点Ending Style
        /// </summary>
        public LineEndingStyle EndEndingStyle
        {
            get
            {
                return (LineEndingStyle)ClrLineAnnot.EndingStyle[1];
            }
            set
            {
                // Builds a new pair that keeps the current start-point style.
                ClrLineEndingStylesEnum[] value2 = { ClrLineAnnot.EndingStyle[0], (ClrLineEndingStylesEnum)value };
                lock (ModifyRenderLockObject)
                {
                    ClrLineAnnot.EndingStyle = value2;
                }
            }
        }

        /// <summary>
        /// 线帽风格
        /// </summary>
        public LineEndingStyle[] LineEndingStyles
        {
            get
            {
                // Returns a fresh array, so changing its elements does not update the annotation;
                // assign the property instead.
                return new LineEndingStyle[] { (LineEndingStyle)ClrLineAnnot.EndingStyle[0], (LineEndingStyle)ClrLineAnnot.EndingStyle[1] };
            }
            set
            {
                lock (ModifyRenderLockObject)
                {
                    // value needs at least two elements; only the first two are used.
                    ClrLineAnnot.EndingStyle = new ClrLineEndingStylesEnum[] { (ClrLineEndingStylesEnum)value[0], (ClrLineEndingStylesEnum)value[1] };
                }
            }
        }

        /// <summary>
        /// 副指示线长度
        /// </summary>
        public int LineLeader_LL
        {
            get
            {
                // LL is signed, while LLE and LLO are unsigned; all three are written directly
                // into LineLeaderAttr.
                return ClrLineAnnot.LineLeaderAttr.LL;
            }
            set
            {
                lock (ModifyRenderLockObject)
                {
                    ClrLineAnnot.LineLeaderAttr.LL = value;
                }

            }
        }

        /// <summary>
        /// 指示线延长线长度
        /// </summary>
        public uint LineLeader_LLE
        {
            get
            {
                return ClrLineAnnot.LineLeaderAttr.LLE;
            }
            set
            {
                lock (ModifyRenderLockObject)
                {
                    ClrLineAnnot.LineLeaderAttr.LLE = value;
                }
            }
        }

        /// <summary>
        /// 指示线偏移
        /// </summary>
        public uint LineLeader_LLO
        {
            get
            {
                return ClrLineAnnot.LineLeaderAttr.LLO;
            }
            set
            {
                lock (ModifyRenderLockObject)
                {
                    ClrLineAnnot.LineLeaderAttr.LLO = value;
                }
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Moves the base state and then both end points. Each point setter recomputes Rect, so
        /// Rect ends up around the moved line. For example, dx 5 and dy -3 move (10,10)-(20,20) to
        /// (15,7)-(25,17).
        /// </summary>
        public override void Offset(float dx, float dy)
        {
            base.Offset(dx, dy);
            SizeF offset = new SizeF(dx, dy);
            StartPoint += offset;
            EndPoint += offset;
        }

        protected override void OnDraw(Graphics g)
        {
            base.OnDraw(g);
            DrawLine(g);
        }

        private void DrawLine(Graphics g)
        {
            // Draws only when a native annotation is attached. The pen uses InnerColor and is
            // disposed after drawing.
            if (ClrLineAnnot != null)
            {
                using (Pen pen = new Pen(InnerColor))
                {
                    // Only Dimension and Arrow intents have their own drawing. Any other intent is
                    // drawn as a plain line.
                    switch (LineIntent)
                    {
                        case LineIntent.LineDimension:
                            DrawLine(g, pen);
                            break;
                        case LineIntent.LineArrow:
                            DrawArrow(g, pen);
                            break;
                        default:
                            DrawLine(g, pen);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 绘制箭头
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        private void DrawArrow(Graphics g, Pen pen)
        {
            // StartPoint is passed as head, so the arrowhead is drawn at the start point.
            DrawArrow(g, pen, StartPoint, EndPoint);
        }

        /// <summary>
        /// 绘制线段
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        private void DrawLine(Graphics g, Pen pen)
        {
            g.DrawLine(pen, StartPoint, EndPoint);
        }

        /// <summary>
        /// 重新计算标志的范围
        /// </summary>
        private void ReCalcRect()
        {
            // Rect is derived from the two end points by GraphUtil.DoublePoint2Rect.
            this.Rect = GraphUtil.DoublePoint2Rect(StartPoint, EndPoint);
        }

        /// <summary>
        /// 绘制箭头
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="pen"></param>
        /// <param name="head"></param>
        /// <param name="tail"></param>
        public static void DrawArrow(Graphics graphics, Pen pen, PointF head, PointF tail)
        {
            // Arrowhead length and wing angle come from settings; Angle2Radian turns the angle
            // into radians for Math.Sin and Math.Cos.
            int _arrow_head_width = AppSetting.Insance.ArrowHeadLength;
            //单位是弧度
            double _arrow_corner = GraphUtil.Angle2Radian(AppSetting.Insance.ArrowCorner);
            float x_tail = tail.X;
            float y_tail = tail.Y;
            float x_head = head.X;
            float y_head = head.Y;
            
            float x_end_0, y_end_0, x_end_1, x_end_2, y_end_1, y_end_2, x1, x0;
            float x0_Sleeve;

            float dist = (float)GraphUtil.DistancePointToPoint(head, tail);
            // For a zero-length line nothing is drawn, not even the shaft.
            if (dist == 0)
                return;
                
             // 计算箭头两点坐标
            if (x_tail == x_head) //箭头与X轴垂直
            {
                // Vertical line: the wings sit ±length·sin(angle) to either side horizontally and
                // length·cos(angle) back toward the tail vertically, both truncated to whole
                // units. With length 10 and 30°, the offsets are 5 and 8, so head (0,0) and tail
                // (0,100) give wings (5,8) and (-5,8).
                x0_Sleeve = (int)(_arrow_head_width * Math.Sin(_arrow_corner));
                x_end_1 = x_tail + x0_Sleeve;
                x_end_2 = x_tail - x0_Sleeve;
                y_end_1 = y_end_2 = y_head > y_tail
                       ? y_head - (int)(_arrow_head_width * Math.Cos(_arrow_corner))
                       : y_head + (int)(_arrow_head_width * Math.Cos(_arrow_corner));
            }
            else if (y_tail == y_head)//箭头与Y轴垂直
            {
                // Horizontal line: the same rule as the vertical case with the axes swapped.
                x0_Sleeve = (int)(_arrow_head_width * Math.Sin(_arrow_corner));
                x_end_1 = x_end_2 = x_head > x_tail
                       ? x_head - (int)(_arrow_head_width * Math.Cos(_arrow_corner))
                       : x_head + (int)(_arrow_head_width * Math.Cos(_arrow_corner));
                y_end_1 = y_head + x0_Sleeve;
                y_end_2 = y_head - x0_Sleeve;
            }
            else //常规
            {
                // General case: first find the point length·cos(angle) from the head along the
                // line. Of head ± that x step, the one lying strictly between the two x values is
                // taken, which is the side toward the tail. Its y then follows from the line
                // through head and tail.
                x0_Sleeve = (float)(_arrow_head_width * (x_head - x_tail) * Math.Cos(_arrow_corner) / dist);
                x0 = x_head + x0_Sleeve;
                if (x0>Math.Min(x_tail, x_head) && x0<  Math.Max(x_tail, x_head) )
                   x_end_0 = x0;
                else
                {
                    x1 =  x_head - x0_Sleeve;
                    x_end_0 = x1;
                }
                y_end_0 = y_head - (y_head - y_tail) * (x_head - x_end_0) / (x_head - x_tail);

                // Then step perpendicular: x moves ±length·sin(angle)·(yh−yt)/dist, and y follows
                // the perpendicular slope. With head (0,0), tail (30,40), length 10 and 30°, the
                // base point is about (5.20, 6.93) and the wings about (1.20, 9.93) and (9.20,
                // 3.93). The x and y differences used as divisors are never zero here, because
                // vertical and horizontal lines take the branches above.
                x0_Sleeve = (float)(_arrow_head_width * Math.Sin(_arrow_corner) * (y_head - y_tail) / dist);
                x_end_1 = x_end_0 + x0_Sleeve;
                x_end_2 = x_end_0 - x0_Sleeve;
                y_end_1 = y_end_0 + (x_tail - x_head) * (x_end_1 - x_end_0) / (y_head - y_tail);
                y_end_2 = y_end_0 + (x_tail - x_head) * (x_end_2 - x_end_0) / (y_head - y_tail);
            }

            //单行转线条
            graphics.DrawLine(pen, head, tail);
            // The shaft is drawn first, then the two wing lines from the head.
            graphics.DrawLine(pen, x_head, y_head, x_end_1, y_end_1);
            graphics.DrawLine(pen, x_head, y_head, x_end_2, y_end_2);
        }
        #endregion
    }
}
