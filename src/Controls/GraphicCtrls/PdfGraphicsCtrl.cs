/*
 * Base control for a graphic object drawn over a PDF page, which can be moved by dragging its
 * body, resized through eight edge vertices and turned with an optional rotate handle. A mouse
 * press picks a mode (rotate handle first, then a vertex, else the body), and body moves are
 * applied either on every mouse move or once on mouse up, depending on RealTimeMove. Vertex drags
 * raise events that end in MoveVertex, which rebuilds ContentBounds from the fixed opposite corner
 * and swaps vertex flags when the drag crosses it. When a rotate handle exists, a strip of height
 * VertexRadius + HandlerLength at the top of the control is kept out of the content area for it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PdfEditor.BLL;
using PdfEditor.Utils;
using WUL.Ctrls;
using WUL.Forms;

namespace PdfEditor.Controls.GraphicCtrls
{
    public class PdfGraphicsCtrl : GUserControl
    {
        /// <summary>
        /// Temporary marker used while swapping two vertex flags; its value must not equal any real
        /// VertexFlag member, or GetVertex could return the wrong vertex mid-swap.
        /// </summary>
        private const VertexFlag ExchangingFlag = (VertexFlag)(-1);

        /// <summary>
        /// Set on mouse down and always reset to NotMoving on mouse up.
        /// </summary>
        protected MovStatus movStatus;
        /// <summary>
        /// True only when a press starts a body move; vertex and handle presses leave it false, so
        /// OnMouseMove does not move the whole control for them.
        /// </summary>
        protected bool isMouseDown;
        /// <summary>
        /// Screen coordinates of the last mouse position used for a real-time move; each
        /// OnMoveGraphic call moves by the difference from it and then updates it.
        /// </summary>
        protected Point moveLastMouseLocation;
        private Point moveStartLocation;
        /// <summary>
        /// Client coordinates of the press point, compared with the release point when moves are
        /// deferred.
        /// </summary>
        private Point moveStartMousePosition;
        /// <summary>
        /// When null, ContentRect is the whole client area, HandlerRect and HandlerVertexRect are
        /// empty, and no rotation is possible.
        /// </summary>
        protected PdfRotateHandler rotateHandle;
        /// <summary>
        /// Rotation centre in parent coordinates, captured once when a handle drag starts.
        /// </summary>
        private Point rotateCenterPt;
        protected enum MovStatus
        {
            NotMoving = 0,
            MovingCtrl = 1,
            MovingRotateHandle = 2,
            MovingVertex = 3,
        }
        /// <summary>
        /// Resize vertices, each identified by its Flag rather than by its position in the list.
        /// </summary>
        protected List<PdfVertex> vertexList = new List<PdfVertex>();
        private Point startDragLocation;
        private Size startDragSize;

        /// <summary>
        /// Opaque stops the framework from erasing the background, so OnPaint draws everything
        /// itself; Selectable lets the control take focus.
        /// </summary>
        public PdfGraphicsCtrl()
        {
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.Selectable, true);
        }

        /// <summary>
        /// Client area with the handle strip removed from the top. For example, with VertexRadius 4
        /// and HandlerLength 20 the strip is 24, so a 100x80 client area gives (0,24,100,56); the
        /// sum is truncated to int.
        /// </summary>
        public virtual Rectangle ContentRect
        {
            get
            {
                Rectangle clientRect = ClientRectangle;
                if (rotateHandle != null)
                {
                    int handlerHeight = (int)(rotateHandle.VertexRadius + rotateHandle.HandlerLength);
                    clientRect.Location += new Size(0, handlerHeight);
                    clientRect.Height -= handlerHeight;
                }
                return clientRect;
            }
        }
        /// <summary>
        /// 组件边界
        /// </summary>
        public virtual Rectangle ContentBounds
        {
            // Same strip removal as ContentRect, but taken from Bounds and therefore in parent
            // coordinates.
            get
            {
                Rectangle bounds = Bounds;
                if (rotateHandle != null)
                {
                    int handlerHeight = (int)(rotateHandle.VertexRadius + rotateHandle.HandlerLength);
                    bounds.Location += new Size(0, handlerHeight);
                    bounds.Height -= handlerHeight;
                }
                return bounds;
            }
            // Inverse of the getter: the bounds grow upward by the strip so the handle sits above
            // the given content. For example, value (10,50,100,40) with a strip of 24 sets Bounds
            // to (10,26,100,64), and reading ContentBounds back gives the value again.
            set
            {
                Rectangle bounds = value;
                if (rotateHandle != null)
                {
                    int handlerHeight = (int)(rotateHandle.VertexRadius + rotateHandle.HandlerLength);
                    bounds.Location += new Size(0, -handlerHeight);
                    bounds.Height += handlerHeight;
                }
                Bounds = bounds;
            }
        }
        /// <summary>
        /// Rectangle.Ceiling rounds each field of the handle's float rectangle up to the next
        /// integer.
        /// </summary>
        public virtual Rectangle HandlerRect
        {
            get
            {
                if (rotateHandle == null)
                {
                    return Rectangle.Empty;
                }
                return Rectangle.Ceiling(rotateHandle.HandlerRect);
            }
        }

        /// <summary>
        /// Integer form of the handle's grip circle; hit-testing in OnMouseDown uses the float
        /// VertexRect directly.
        /// </summary>
        public Rectangle HandlerVertexRect
        {
            get
            {
                if (rotateHandle == null)
                {
                    return Rectangle.Empty;
                }
                return Rectangle.Ceiling(rotateHandle.VertexRect);
            }
        }

        private bool realTimeMove = true;
        /// <summary>
        /// When true, body and vertex moves are applied on every mouse step; when false, they are
        /// applied once at release. The setter copies the new value to every existing vertex, and
        /// vertices created later get it in InitDefaultVertex.
        /// </summary>
        public virtual bool RealTimeMove
        {
            get
            {
                return realTimeMove;
            }
            set
            {
                if (value != realTimeMove)
                {
                    realTimeMove = value;
                    SetVertexRealTimeMove(value);
                }
            }
        }
        private bool useDefaultVertex = true;
        /// <summary>
        /// Read only in OnLoad and ResetVertex; changing it does not remove vertices that already
        /// exist.
        /// </summary>
        public bool UseDefaultVertex
        {
            get
            {
                return useDefaultVertex;
            }
            set
            {
                if (value != useDefaultVertex)
                {
                    useDefaultVertex = value;
                }
            }
        }

        private bool isCanMove = true;
        /// <summary>
        /// Combines the caller's flag with whether the last mouse position was over the draggable
        /// area. Because lastLocationCanDrag starts false, a press made before any mouse move over
        /// the content does not start a move.
        /// </summary>
        public bool CanMove
        {
            get
            {
                return isCanMove && lastLocationCanDrag;
            }
            set
            {
                // OnCanMoveChanged fires only on a real change of the flag.
                if (value != isCanMove)
                {
                    isCanMove = value;
                    OnCanMoveChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Rebuilds the eight default vertices, discarding any current ones, only when default
        /// vertices are enabled.
        /// </summary>
        public virtual void ResetVertex()
        {
            if (UseDefaultVertex)
            {
                InitDefaultVertex();
            }
        }
        protected void ClearVertex()
        {
            vertexList.Clear();
        }
        /// <summary>
        /// The default draggable area is ContentRect, so the handle strip above it never counts as
        /// draggable; subclasses can override this.
        /// </summary>
        protected virtual bool GetIsCanDrag(Point mouseLocation)
        {
            return ContentRect.Contains(mouseLocation);
        }
        protected virtual void OnCanMoveChanged(EventArgs e)
        {

        }

        /// <summary>
        /// 指针拖动方式移动组件
        /// </summary>
        protected virtual void OnMovingGraphic(MouseEventArgs e)
        {
        }
        /// <summary>
        /// 在移动组件过程中
        /// </summary>
        protected virtual void OnMoveGraphic(EventArgs e)
        {
            // Uses the screen-based Cursor.Position because client coordinates shift as the
            // control itself moves. For example, last (300,200) and now (305,198) give an offset
            // of (5,-2).
            if (movStatus == MovStatus.MovingCtrl)
            {
                Point loc = Cursor.Position;
                OnGraphicOffset(loc.X - moveLastMouseLocation.X, loc.Y - moveLastMouseLocation.Y);
                moveLastMouseLocation = loc;
            }
        }
        /// <summary>
        /// Offsets are truncated to whole pixels, and a zero offset leaves Location untouched.
        /// </summary>
        protected virtual void OnGraphicOffset(float dx, float dy)
        {
            if (dx != 0 || dy != 0)
            {
                Location += new Size((int)dx, (int)dy);
            }
        }

        /// <summary>
        /// 将要开始移动组件
        /// </summary>
        protected virtual void OnPrepareMoveGraphic(MouseEventArgs e)
        {
            // Records the start point both in screen coordinates (for real-time steps) and in
            // client coordinates (for the deferred move on release).
            moveStartLocation = Location;
            moveLastMouseLocation = PointToScreen(e.Location);
            moveStartMousePosition = e.Location;
        }
        /// <summary>
        /// 移动组件完毕
        /// </summary>
        protected virtual void OnMovedGraphic(MouseEventArgs e)
        {
            // In deferred mode the control has not moved during the drag, so the client-space
            // difference equals the total drag. For example, press (10,10) and release (40,25)
            // give (30,15). It checks isCanMove rather than CanMove, so the pointer need not still
            // be over the content at release.
            Point endLocation = e.Location;
            if (isCanMove && endLocation != moveStartMousePosition)
            {
                OnGraphicOffset(endLocation.X - moveStartMousePosition.X, endLocation.Y - moveStartMousePosition.Y);
            }
        }
        protected virtual void DrawContent(Graphics g)
        {
        }
        /// <summary>
        /// Vertices are drawn in list order.
        /// </summary>
        protected virtual void DrawVertex(Graphics g)
        {
            foreach (PdfVertex cell in vertexList)
            {
                cell.DrawVertex(g);
            }
        }
        protected virtual void DrawHandler(Graphics g)
        {
            if ((rotateHandle != null) && (rotateHandle.Visible))
            {
                rotateHandle.DrawHandler(g);
            }
        }
        /// <summary>
        /// Handle events are wired and the default vertices are created here, so the vertex
        /// positions come from ContentRect at load time.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (rotateHandle != null)
            {
                rotateHandle.Parent = this;
                rotateHandle.StartDrag += new EventHandler<VertexDragEventArgs>(rotateHandle_StartDrag);
                rotateHandle.Draging += new EventHandler<VertexDragEventArgs>(rotateHandle_Draging);
                rotateHandle.EndDrag += new EventHandler<VertexDragEventArgs>(rotateHandle_EndDrag);
            }
            if (useDefaultVertex)
            {
                InitDefaultVertex();
            }
        }
        /// <summary>
        /// Draw order puts vertices above the content and the rotate handle above both.
        /// </summary>
        protected override void OnPaint(SkinPaintEventArgs e)
        {
            base.OnPaint(e);
            DrawContent(e.Graphics);
            DrawVertex(e.Graphics);
            DrawHandler(e.Graphics);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Reset before the base call so each press starts from no mode.
            movStatus = MovStatus.NotMoving;
            base.OnMouseDown(e);
            // A move can start only when CanMove is true and the current project permission
            // reports commenting.
            if (CanMove && EditorProj.CurrentEditProj.PermissionInstance.IsCommenting)
            {
                // The rotate handle wins over vertices; among vertices, the first one in the list
                // whose rectangle contains the point wins.
                if (rotateHandle != null && rotateHandle.VertexRect.Contains(e.Location))
                {
                    movStatus = MovStatus.MovingRotateHandle;
                }
                else
                {
                    foreach (PdfVertex cell in vertexList)
                    {
                        if (cell.VertexRect.Contains(e.Location))
                        {
                            movStatus = MovStatus.MovingVertex;
                            break;
                        }
                    }
                }
                // Only a press on the body sets isMouseDown; vertex and handle drags are driven by
                // their own events.
                if (movStatus == MovStatus.NotMoving)
                {
                    isMouseDown = true;
                    movStatus = MovStatus.MovingCtrl;
                }
                // Called in every mode, so the start positions are refreshed even for vertex and
                // handle presses.
                OnPrepareMoveGraphic(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (isMouseDown && isCanMove)
            {
                // The whole offset is applied here only in deferred mode; in real-time mode it was
                // already applied step by step.
                if (!RealTimeMove && movStatus != MovStatus.NotMoving)
                {
                    OnMovedGraphic(e);
                }
            }
            // Cleared unconditionally, so a release outside the movable state still ends any move.
            isMouseDown = false;
            movStatus = MovStatus.NotMoving;
        }

        /// <summary>
        /// Whether the last mouse position was over the draggable area; it feeds CanMove.
        /// </summary>
        private bool lastLocationCanDrag;
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (isCanMove)
            {
                // Hover tracking runs only while moving is enabled and raises OnCanMoveChanged
                // only when the state flips.
                bool tmpIsCanMove = GetIsCanDrag(e.Location);
                if (tmpIsCanMove != lastLocationCanDrag)
                {
                    lastLocationCanDrag = tmpIsCanMove;
                    OnCanMoveChanged(EventArgs.Empty);
                }
            }
            // OnMovingGraphic runs on every drag step; the actual offset is applied only in
            // real-time mode.
            if (isMouseDown && CanMove)
            {
                OnMovingGraphic(e);
                if (RealTimeMove)
                {
                    OnMoveGraphic(EventArgs.Empty);
                }
            }
        }


        private void rotateHandle_EndDrag(object sender, VertexDragEventArgs e)
        {
        }

        void rotateHandle_Draging(object sender, VertexDragEventArgs e)
        {
            // The mouse point is converted from screen to client to parent coordinates to match
            // rotateCenterPt. Atan2(dx, -dy) measures the angle from straight up toward +x on a
            // y-down screen: directly above the centre gives 0, directly to the right gives π/2.
            Point mousePos = PointToParent(PointToClient(Cursor.Position));
            double radian = Math.Atan2(mousePos.X - rotateCenterPt.X, rotateCenterPt.Y - mousePos.Y);
            Rotation = GraphUtil.Radian2Angle(radian);
            RefreshPage();
        }

        void rotateHandle_StartDrag(object sender, VertexDragEventArgs e)
        {
            // The centre of the content area, excluding the handle strip, is taken once per drag
            // so rotation pivots around a fixed point.
            rotateCenterPt =
                PointToParent(GraphUtil.CenterRect(ContentRect));
        }

        private IContainer components;

        /// <summary>
        /// Returns the first vertex with the given flag, or null when none has it.
        /// </summary>
        protected PdfVertex GetVertex(VertexFlag flag)
        {
            foreach (PdfVertex cell in vertexList)
            {
                if (cell.Flag == flag)
                {
                    return cell;
                }
            }
            return null;
        }
        /// <summary>
        /// Swaps two flags through the temporary marker. Both flags are expected to be present; if
        /// one is missing, v1 or v2 is null when it is dereferenced.
        /// </summary>
        protected void ExchangeVertexFlag(VertexFlag flag1, VertexFlag flag2)
        {
            PdfVertex v1 = GetVertex(flag1);
            PdfVertex v2 = GetVertex(flag2);

            v1.Flag = ExchangingFlag;
            v2.Flag = flag1;
            GetVertex(ExchangingFlag).Flag = flag2;
        }

        /// <summary>
        /// 交换上下顶点
        /// </summary>
        protected void ExchangeTopBottomVertex()
        {
            // Swaps the top row of flags with the bottom row, so after a vertical flip the
            // vertices keep names that match where they sit.
            ExchangeVertexFlag(VertexFlag.TopLeft, VertexFlag.LeftBottom);
            ExchangeVertexFlag(VertexFlag.MidTop, VertexFlag.MidBottom);
            ExchangeVertexFlag(VertexFlag.TopRight, VertexFlag.RightBottom);
        }

        /// <summary>
        /// 交换左右顶点
        /// </summary>
        protected void ExchangeLeftRightVertex()
        {
            // Swaps the left column of flags with the right column, used after a horizontal flip.
            ExchangeVertexFlag(VertexFlag.TopLeft, VertexFlag.TopRight);
            ExchangeVertexFlag(VertexFlag.MidLeft, VertexFlag.MidRight);
            ExchangeVertexFlag(VertexFlag.LeftBottom, VertexFlag.RightBottom);
        }


        /// <summary>
        /// Reassigns flags by matching each vertex's centre to the eight computed points. A vertex
        /// that matches none keeps its flag; if the content rectangle has zero height or width,
        /// points coincide and the first matching branch wins.
        /// </summary>
        protected void ResetVertexFlags()
        {
            foreach (PdfVertex cell in vertexList)
            {
                if (cell.CenterPoint == TopLeft)
                {
                    cell.Flag = VertexFlag.TopLeft;
                }
                else if (cell.CenterPoint == MidTop)
                {
                    cell.Flag = VertexFlag.MidTop;
                }
                else if (cell.CenterPoint == TopRight)
                {
                    cell.Flag = VertexFlag.TopRight;
                }
                else if (cell.CenterPoint == MidRight)
                {
                    cell.Flag = VertexFlag.MidRight;
                }
                else if (cell.CenterPoint == RightBottom)
                {
                    cell.Flag = VertexFlag.RightBottom;
                }
                else if (cell.CenterPoint == MidBottom)
                {
                    cell.Flag = VertexFlag.MidBottom;
                }
                else if (cell.CenterPoint == LeftBottom)
                {
                    cell.Flag = VertexFlag.LeftBottom;
                }
                else if (cell.CenterPoint == MidLeft)
                {
                    cell.Flag = VertexFlag.MidLeft;
                }
            }
        }

        /// <summary>
        /// The parent is invalidated as well so the page area the control covered or uncovered is
        /// repainted.
        /// </summary>
        protected void RefreshPage()
        {
            if (Parent != null)
            {
                Parent.Invalidate();
            }
            Invalidate();
        }

        /// <summary>
        /// The eight anchor points are in client coordinates; midpoints use integer division, so
        /// Left 0 and Right 101 give x 50.
        /// </summary>
        protected Point TopLeft
        {
            get
            {
                Rectangle rect = ContentRect;
                return new Point(rect.Left, ContentRect.Top);
            }
        }
        protected Point MidTop
        {
            get
            {
                Rectangle rect = ContentRect;
                return new Point((rect.Left + ContentRect.Right) / 2, ContentRect.Top);
            }
        }
        protected Point TopRight
        {
            get
            {
                Rectangle rect = ContentRect;
                return new Point(rect.Right, ContentRect.Top);
            }
        }
        protected Point MidRight
        {
            get
            {
                Rectangle rect = ContentRect;
                return new Point(rect.Right, (ContentRect.Top + ContentRect.Bottom) / 2);
            }
        }

        protected Point RightBottom
        {
            get
            {
                Rectangle rect = ContentRect;
                return new Point(rect.Right, ContentRect.Bottom);
            }
        }
        protected Point MidBottom
        {
            get
            {
                Rectangle rect = ContentRect;
                return new Point((rect.Left + ContentRect.Right) / 2, ContentRect.Bottom);
            }
        }
        protected Point LeftBottom
        {
            get
            {
                Rectangle rect = ContentRect;
                return new Point(rect.Left, ContentRect.Bottom);
            }
        }

        protected Point MidLeft
        {
            get
            {
                Rectangle rect = ContentRect;
                return new Point(rect.Left, (ContentRect.Top + ContentRect.Bottom) / 2);
            }
        }

        /// <summary>
        /// Creates eight vertices clockwise from the top-left, subscribes each to its three drag
        /// events and copies the current RealTimeMove setting.
        /// </summary>
        private void InitDefaultVertex()
        {
            vertexList.Clear();
            vertexList.Add(new PdfVertex(this, TopLeft) { Flag = VertexFlag.TopLeft });
            vertexList.Add(new PdfVertex(this, MidTop) { Flag = VertexFlag.MidTop });
            vertexList.Add(new PdfVertex(this, TopRight) { Flag = VertexFlag.TopRight });
            vertexList.Add(new PdfVertex(this, MidRight) { Flag = VertexFlag.MidRight });
            vertexList.Add(new PdfVertex(this, RightBottom) { Flag = VertexFlag.RightBottom });
            vertexList.Add(new PdfVertex(this, MidBottom) { Flag = VertexFlag.MidBottom });
            vertexList.Add(new PdfVertex(this, LeftBottom) { Flag = VertexFlag.LeftBottom });
            vertexList.Add(new PdfVertex(this, MidLeft) { Flag = VertexFlag.MidLeft });

            foreach (PdfVertex cell in vertexList)
            {
                cell.StartDrag += new EventHandler<VertexDragEventArgs>(DefaultVertex_StartDrag);
                cell.Draging += new EventHandler<VertexDragEventArgs>(DefaultVertex_Draging);
                cell.EndDrag += new EventHandler<VertexDragEventArgs>(DefaultVertex_EndDrag);
                cell.RealTimeMove = RealTimeMove;
            }
        }
        /// <summary>
        /// Returns early on an empty list; otherwise pushes the value to every vertex.
        /// </summary>
        private void SetVertexRealTimeMove(bool value)
        {
            if (vertexList == null || vertexList.Count == 0)
            {
                return;
            }
            foreach (PdfVertex cell in vertexList)
            {
                cell.RealTimeMove = value;
            }
        }

        /// <summary>
        /// In deferred mode the whole resize is applied once at the end of the drag; in real-time
        /// mode Draging applies it, so each drag is applied in exactly one of the two places.
        /// </summary>
        protected virtual void DefaultVertex_EndDrag(object sender, VertexDragEventArgs e)
        {
            if (!RealTimeMove)
            {
                MoveVertex(sender, e);
            }
        }

        void DefaultVertex_Draging(object sender, VertexDragEventArgs e)
        {
            if (RealTimeMove)
            {
                MoveVertex(sender, e);
            }
        }

        /// <summary>
        /// Records the control's location and size at the start of a vertex drag.
        /// </summary>
        void DefaultVertex_StartDrag(object sender, VertexDragEventArgs e)
        {
            startDragLocation = Location;
            startDragSize = Size;
        }
        /// <summary>
        /// Moves the dragged corner or edge by the event's drag offset and rebuilds ContentBounds
        /// (parent coordinates) from it and the fixed opposite corner. If the moved point passes
        /// the fixed corner, the matching flags are swapped. For example, with content spanning x
        /// 0..100, dragging TopLeft by +120 puts it at x 120, which is past 100, so hasLR swaps
        /// left and right and that vertex becomes TopRight.
        /// </summary>
        protected void MoveVertex(object sender, VertexDragEventArgs e)
        {
            Rectangle contentBounds = ContentBounds;
            Point TopLeftBound = new Point(contentBounds.Left, ContentBounds.Top);
            Point RightBottomBound = new Point(contentBounds.Right, ContentBounds.Bottom);
            Point TopRightBound = new Point(contentBounds.Right, ContentBounds.Top);
            Point LeftBottomBound = new Point(contentBounds.Left, ContentBounds.Bottom);

            bool hasTB = false;
            bool hasLR = false;

            switch (((PdfVertex)sender).Flag)
            {
                case VertexFlag.TopLeft:
                    {
                        Point newLocation = TopLeftBound + e.FromLast();
                        hasTB = newLocation.Y > RightBottomBound.Y;
                        hasLR = newLocation.X > RightBottomBound.X;
                        ContentBounds = GraphUtil.DoublePoint2Rect(newLocation, RightBottomBound);
                        break;
                    }
                case VertexFlag.TopRight:
                    {
                        Point newLocation = TopRightBound + e.FromLast();
                        hasTB = newLocation.Y > LeftBottomBound.Y;
                        hasLR = newLocation.X < LeftBottomBound.X;
                        ContentBounds = GraphUtil.DoublePoint2Rect(newLocation, LeftBottomBound);
                        break;
                    }
                case VertexFlag.LeftBottom:
                    {
                        Point newLocation = LeftBottomBound + e.FromLast();
                        hasTB = newLocation.Y < TopRightBound.Y;
                        hasLR = newLocation.X > TopRightBound.X;
                        ContentBounds = GraphUtil.DoublePoint2Rect(newLocation, TopRightBound);
                        break;
                    }
                case VertexFlag.RightBottom:
                    {
                        Point newLocation = RightBottomBound + e.FromLast();
                        hasTB = newLocation.Y < TopLeftBound.Y;
                        hasLR = newLocation.X < TopLeftBound.X;
                        ContentBounds = GraphUtil.DoublePoint2Rect(newLocation, TopLeftBound);
                        break;
                    }
                // Edge vertices move along one axis only, so they can flip in one direction only.
                case VertexFlag.MidLeft:
                    {
                        Point newLocation = TopLeftBound;
                        newLocation.X += e.GetDeltaX();
                        hasTB = false;
                        hasLR = newLocation.X > RightBottomBound.X;
                        ContentBounds = GraphUtil.DoublePoint2Rect(newLocation, RightBottomBound);
                        break;
                    }
                case VertexFlag.MidRight:
                    {
                        // MidRight and MidBottom move the bottom-right point while the top-left
                        // stays fixed.
                        Point newLocation = RightBottomBound;
                        newLocation.X += e.GetDeltaX();
                        hasTB = false;
                        hasLR = newLocation.X < TopLeftBound.X;
                        ContentBounds = GraphUtil.DoublePoint2Rect(TopLeftBound, newLocation);
                        break;
                    }
                case VertexFlag.MidTop:
                    {
                        Point newLocation = TopLeftBound;
                        newLocation.Y += e.GetDeltaY();
                        hasTB = newLocation.Y > RightBottomBound.Y;
                        hasLR = false;
                        ContentBounds = GraphUtil.DoublePoint2Rect(newLocation, RightBottomBound);
                        break;
                    }
                case VertexFlag.MidBottom:
                    {
                        Point newLocation = RightBottomBound;
                        newLocation.Y += e.GetDeltaY();
                        hasTB = newLocation.Y < TopLeftBound.Y;
                        hasLR = false;
                        ContentBounds = GraphUtil.DoublePoint2Rect(TopLeftBound, newLocation);
                        break;
                    }
                // Flags with no case, such as NotSpecial, change no bounds, but vertices are still
                // re-placed and the page still repainted.
                default:
                    break;
            }
            // Flags are swapped only after the new bounds are set, so ReCalcDefaultVertexPos puts
            // each vertex at the anchor of its updated flag.
            if (hasTB)
            {
                ExchangeTopBottomVertex();
            }
            if (hasLR)
            {
                ExchangeLeftRightVertex();
            }
            ReCalcDefaultVertexPos();
            RefreshPage();
        }

        /// <summary>
        /// Places each vertex at the anchor point for its flag; NotSpecial and unknown flags keep
        /// their current centre.
        /// </summary>
        void ReCalcDefaultVertexPos()
        {
            foreach (PdfVertex cell in vertexList)
            {
                switch (cell.Flag)
                {
                    case VertexFlag.TopLeft:
                        cell.CenterPoint = TopLeft;
                        break;
                    case VertexFlag.MidTop:
                        cell.CenterPoint = MidTop;
                        break;
                    case VertexFlag.TopRight:
                        cell.CenterPoint = TopRight;
                        break;
                    case VertexFlag.MidRight:
                        cell.CenterPoint = MidRight;
                        break;
                    case VertexFlag.RightBottom:
                        cell.CenterPoint = RightBottom;
                        break;
                    case VertexFlag.MidBottom:
                        cell.CenterPoint = MidBottom;
                        break;
                    case VertexFlag.LeftBottom:
                        cell.CenterPoint = LeftBottom;
                        break;
                    case VertexFlag.MidLeft:
                        cell.CenterPoint = MidLeft;
                        break;
                    case VertexFlag.NotSpecial:
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Disposes the component container when present, then lets the base class release the
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: AllowDrop lets the control accept drag-and-drop.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // PdfGraphicsCtrl
            // 
            AllowDrop = true;
            Name = "PdfGraphicsCtrl";

        }


    }
}
