/*
 * Line annotation control: the two endpoints of a LineAnnotation are shown as draggable vertices.
 * Hits, clicks and double-clicks count only within DistanceCanMove of the segment. Endpoints are
 * stored in the annotation in the parent's coordinates; Pt1 and Pt2 convert them to control-local
 * ones through Location. The control's bounds are the annotation's Rect grown by ArrowHeadLength
 * on every side. After a vertex drag or a move of the whole graphic, ReSetContentBounds resizes
 * the control, repositions both vertices and raises the annotation-changed event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PdfEditor.Controls.GraphicCtrls;
using PdfEditor.Utils;
using PdfEditor.BLL;

namespace PdfEditor.Controls.AnnotationCtrls {
    public class PdfLineCtrl : PdfAnnotation {

        public PdfLineCtrl() {
            InitializeComponent();
            // No rotate handle; the default vertices are replaced by the two endpoint vertices
            // built in InitVertex.
            this.rotateHandle = null;
            this.UseDefaultVertex = false;
        }

        public override PdfEditor.Base.Annotation Annotation {
            get {
                return this.LineAnnotation;
            }
            set {
                this.LineAnnotation = (PdfEditor.Base.LineAnnotation)value;
            }
        }

        public virtual PdfEditor.Base.LineAnnotation LineAnnotation {
            get {
                return (PdfEditor.Base.LineAnnotation)base.Annotation;
            }
            set {
                base.Annotation = value;
            }
        }

        /// <summary>
        /// The base bounds carry an ArrowHeadLength margin on each side. With length 8, setting
        /// (10,10,100,20) stores (2,2,116,36), and reading it back removes the margin again.
        /// </summary>
        public override Rectangle ContentBounds {
            get {
                Rectangle rect = base.ContentBounds;
                rect.Inflate(-ArrowHeadLength, -ArrowHeadLength);
                return rect;
            }
            set {
                //轮廓要比线大
                Rectangle rect = value;
                rect.Inflate(ArrowHeadLength, ArrowHeadLength);//矩形线比直线要短,轮廓要比线大,所以不用判断矩形线的类型是箭头还是圆点
                base.ContentBounds = rect;
            }
        }

        /// <summary>
        /// Read-only here; trims the same ArrowHeadLength margin from the base content rectangle.
        /// </summary>
        public override Rectangle ContentRect {
            get {
                Rectangle rect = base.ContentRect;
                rect.Inflate(-ArrowHeadLength, -ArrowHeadLength);
                return rect;
            }
        }

        public int ArrowHeadLength {
            get {
                return AppSetting.Insance.ArrowHeadLength;
            }
        }

        public PointF Point1 {
            get {
                return this.LineAnnotation.StartPoint;
            }
            set {
                this.LineAnnotation.StartPoint = value;
            }
        }

        public PointF Point2 {
            get {
                return this.LineAnnotation.EndPoint;
            }
            set {
                this.LineAnnotation.EndPoint = value;
            }
        }

        public override void ResetVertex() {
            InitVertex();
        }

        #region protectd methods

        /// <summary>
        /// Point1 minus Location: with Point1 (150,80) and Location (100,50), Pt1 is (50,30). The
        /// setter adds Location back.
        /// </summary>
        protected PointF Pt1 {
            get {
                return this.Point1 - (Size)this.Location;
            }
            set {
                this.Point1 = value + (Size)this.Location;
            }
        }

        protected PointF Pt2 {
            get {
                return this.Point2 - (Size)this.Location;
            }
            set {
                this.Point2 = value + (Size)this.Location;
            }
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Built after the base load; ResetVertex rebuilds them the same way.
            this.InitVertex();
        }

        /// <summary>
        /// A press on either vertex belongs to the vertex drag, not to moving the line. Elsewhere,
        /// the mouse point is shifted by Location into the endpoints' coordinates before its
        /// distance to the line is measured.
        /// </summary>
        protected override bool GetIsCanDrag(Point mouseLocation) {
            //判断鼠标点是否位于节点上,位于节点上则选择不拖动
            foreach (PdfVertex ver in vertexList) {
                if (ver.VertexRect.Contains(mouseLocation)) {
                    return false;
                }
            }
            //判断是否位于线上

            return GraphUtil.Dot2LineDistance(mouseLocation + (Size)this.Location, Point1, Point2) <= DistanceCanMove;

        }

        protected override void OnClick(EventArgs e) {
            MouseEventArgs me = e as MouseEventArgs;
            if (GraphUtil.Dot2LineDistance(me.Location + (Size)this.Location, Point1, Point2) <= DistanceCanMove) {
                base.OnClick(e);
            }

        }

        protected override void OnDoubleClick(EventArgs e) {
            MouseEventArgs me = e as MouseEventArgs;
            if (GraphUtil.Dot2LineDistance(me.Location + (Size)this.Location, Point1, Point2) <= DistanceCanMove) {
                base.OnDoubleClick(e);
            }
        }

        /// <summary>
        /// Moves both endpoints in the annotation; the control then follows through the recomputed
        /// bounds.
        /// </summary>
        protected override void OnGraphicOffset(float dx, float dy) {
            this.LineAnnotation.Offset(dx, dy);

            this.ReSetContentBounds();
        }

        #endregion

        #region private methods

        /// <summary>
        /// List order matters: index 0 is endpoint 1 and index 1 is endpoint 2, which ReCalcVertexs
        /// relies on. Tag 1 or 2 tells vertex_EndDrag which endpoint to move. Centers are rounded
        /// up with Point.Ceiling.
        /// </summary>
        private void InitVertex() {
            vertexList.Clear();

            //节点一
            PdfVertex vertex = new PdfVertex(this, Point.Ceiling(this.Pt1)) {
                Tag = 1
            };
            PdfVertex vertext1 = new PdfVertex(this, Point.Ceiling(Pt2)) {
                Tag = 2,
            };

            vertexList.Add(vertex);
            vertexList.Add(vertext1);

            vertex.StartDrag += new EventHandler<VertexDragEventArgs>(vertex_StartDrag);
            vertex.Draging += new EventHandler<VertexDragEventArgs>(vertex_Draging);
            vertex.EndDrag += new EventHandler<VertexDragEventArgs>(vertex_EndDrag);


            vertext1.StartDrag += new EventHandler<VertexDragEventArgs>(vertex_StartDrag);
            vertext1.Draging += new EventHandler<VertexDragEventArgs>(vertex_Draging);
            vertext1.EndDrag += new EventHandler<VertexDragEventArgs>(vertex_EndDrag);

        }

        /// <summary>
        /// 重计算节点在控件上的中心点
        /// </summary>
        private void ReCalcVertexs() {
            this.vertexList[0].CenterPoint = Point.Ceiling(Pt1);
            this.vertexList[1].CenterPoint = Point.Ceiling(Pt2);
        }

        /// <summary>
        /// Bounds come from the annotation's Rect, rounded outward. The vertices are recomputed
        /// afterwards from Pt1 and Pt2, which depend on Location.
        /// </summary>
        private void ReSetContentBounds() {
            //设置边框后节点的位置会自动调整
            this.ContentBounds = Rectangle.Ceiling(this.LineAnnotation.Rect);

            this.ReCalcVertexs();
            this.OnAnnotationChanged(new AnnotEventArgs(this.Annotation));
        }

        #endregion

        #region event handlers

        void vertex_StartDrag(object sender, VertexDragEventArgs e) {
            PdfVertex vertex = (PdfVertex)sender;
            int tag = (int)vertex.Tag;
        }

        void vertex_Draging(object sender, VertexDragEventArgs e) {
        }

        void vertex_EndDrag(object sender, VertexDragEventArgs e) {
            PdfVertex vertex = (PdfVertex)sender;
            int tag = (int)vertex.Tag;
            if (tag == 1) {
                // The endpoint takes the current mouse position in client coordinates, not a
                // position from the event args. Any Tag other than 1 or 2 throws.
                this.Pt1 = this.PointToClient(Control.MousePosition);
            } else if (tag == 2) {
                this.Pt2 = this.PointToClient(Control.MousePosition);
            } else {
                throw new ArgumentOutOfRangeException("vertex.Tag");
            }

            this.ReSetContentBounds();
        }
        #endregion

        #region designer

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            this.Name = "PdfLineCtrl";
        }

        #endregion
    }
}
