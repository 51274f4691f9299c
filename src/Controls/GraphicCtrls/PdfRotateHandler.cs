/*
 * Draws a rotation grip, a small vertex with a red line below it at the top centre of a GControl,
 * and turns mouse drags on the vertex into StartDrag, Draging and EndDrag events. A press on the
 * vertex while Visible sets the drag status to MouseDown and captures the mouse. Moves then report
 * the previous and current points, and the release ends the drag and frees the capture. Between
 * drags, hovering over the vertex swaps the parent's cursor for Cursor, and leaving it restores
 * the old one. This class subscribes to no Paint event, so DrawHandler must be called by the
 * owner's painting.
 */
using System;
using System.Linq;
using WUL.Ctrls;
using System.Drawing;
using System.Windows.Forms;

namespace PdfEditor.Controls.GraphicCtrls
{
    public class PdfRotateHandler
    {
        /// <summary>
        /// Set through Parent, which moves the mouse handlers to the new control.
        /// </summary>
        GControl parent = null;
        float rotation = 0F;

        /// <summary>
        /// The parent's cursor, saved while Cursor is shown over the vertex; null when no swap is
        /// in effect.
        /// </summary>
        Cursor orgCursor = null;
        /// <summary>
        /// Location of the latest MouseMove on the parent, updated on every move and reported as
        /// LastPoint.
        /// </summary>
        Point lastPoint;

        /// <summary>
        /// After a release the status stays MouseUp, which, like Default, makes moves hover-only
        /// until the next press on the vertex.
        /// </summary>
        VertexDragingStatus dragStatus = VertexDragingStatus.Default;
        EventHandler<VertexDragEventArgs> draging = null;
        EventHandler<VertexDragEventArgs> startDrag = null;
        EventHandler<VertexDragEventArgs> endDrag = null;

        Point startDragPoint;
        /// <summary>
        /// Only Circle and Square can be drawn; DrawHandler throws for any other value.
        /// </summary>
        VertexType vertexType = VertexType.Circle;

        bool visible = true;

        /// <summary>
        /// The defaults give a 6-pixel vertex and a grip 26 pixels tall, line included.
        /// </summary>
        float vertexRadius = 3F;
        float handlerLength = 20F;
        public float VertexRadius
        {
            get
            {
                return vertexRadius;
            }
            set
            {
                vertexRadius = value;
            }
        }

        public float HandlerLength
        {
            get
            {
                return handlerLength;
            }
            set
            {
                handlerLength = value;
            }
        }

        public RectangleF HandlerRect
        {
            get
            {
                // parent.Width / 2 is integer division: a 101-wide parent centres at 50, so with
                // radius 3 the vertex spans 47 to 53. This rectangle covers the vertex and the
                // line below it, 2r plus the length tall.
                return new RectangleF(parent.Width / 2 - vertexRadius, 0F, 2F * vertexRadius, 2F * vertexRadius + handlerLength);
            }
        }

        public RectangleF VertexRect
        {
            get
            {
                // The area for presses and hover: only the vertex square at the top edge.
                return new RectangleF(parent.Width / 2 - vertexRadius, 0F, 2F * vertexRadius, 2F * vertexRadius);
            }
        }

        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                if (visible != value)
                {
                    visible = value;
                    // Repaints so that the owner's painting can show or hide the grip.
                    parent.Invalidate();
                }
            }
        }

        public Cursor Cursor { get; set; }

        public PdfRotateHandler(GControl parentCtrl)
        {
            Parent = parentCtrl;
        }

        public PdfRotateHandler(GControl parentCtrl, float rotateAngle)
        {
            Parent = parentCtrl;
            rotation = rotateAngle;
        }

        public GControl Parent
        {
            set
            {
                // The handlers move from the old control to the new one; the new value must not be
                // null, since it is subscribed to at once.
                if (parent != value)
                {
                    if (parent != null)
                    {
                        parent.MouseDown -= parent_MouseDown;
                        parent.MouseMove -= parent_MouseMove;
                        parent.MouseUp -= parent_MouseUp;
                    }
                    parent = value;
                    Parent.MouseDown += new MouseEventHandler(parent_MouseDown);
                    Parent.MouseMove += new MouseEventHandler(parent_MouseMove);
                    Parent.MouseUp += new MouseEventHandler(parent_MouseUp);
                }
                // Repaints even when the same control is set again.
                parent.Invalidate();
            }
            get
            {
                return parent;
            }
        }

        protected virtual void OnDraging(VertexDragEventArgs e)
        {
            if (draging != null)
                draging(this, e);
        }

        public event EventHandler<VertexDragEventArgs> Draging
        {
            add
            {
                draging += value;
            }
            remove
            {
                draging -= value;
            }
        }

        protected virtual void OnEndDrag(VertexDragEventArgs e)
        {
            if (endDrag != null)
                endDrag(this, e);
        }

        public event EventHandler<VertexDragEventArgs> EndDrag
        {
            add
            {
                endDrag += value;
            }
            remove
            {
                endDrag -= value;
            }
        }

        protected virtual void OnStartDrag(VertexDragEventArgs e)
        {
            if (startDrag != null)
                startDrag(this, e);
        }

        public event EventHandler<VertexDragEventArgs> StartDrag
        {
            add
            {
                startDrag += value;
            }
            remove
            {
                startDrag -= value;
            }
        }

        void parent_MouseUp(object sender, MouseEventArgs e)
        {
            // A release with no drag in progress, such as after a press outside the vertex, is
            // ignored.
            if (dragStatus == VertexDragingStatus.MouseDown || dragStatus == VertexDragingStatus.MouseMoving)
            {
                dragStatus = VertexDragingStatus.MouseUp;

                // Gives up the capture taken at the press.
                parent.Capture = false;
                OnEndDrag(new VertexDragEventArgs()
                {
                    Status = dragStatus,
                    LastPoint = lastPoint,
                    NowPoint = e.Location
                });
            }
        }

        void parent_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragStatus == VertexDragingStatus.MouseDown || dragStatus == VertexDragingStatus.MouseMoving)
            {
                // Every move during a drag fires Draging with the previous move point and the
                // current one.
                dragStatus = VertexDragingStatus.MouseMoving;
                OnDraging(new VertexDragEventArgs()
                {
                    Status = dragStatus,
                    LastPoint = lastPoint,
                    NowPoint = e.Location
                });

            }
            else
            {
                if (VertexRect.Contains(e.Location))
                {
                    // Swaps only when no swap is in effect, the parent has a cursor, and that
                    // cursor differs from Cursor, so the original is saved once.
                    if (orgCursor == null && orgCursor != parent.Cursor && parent.Cursor != Cursor)
                    {
                        orgCursor = parent.Cursor;
                        parent.Cursor = Cursor;
                    }
                }
                else
                {
                    // Restores only if the parent still shows Cursor, so a cursor changed in the
                    // meantime is left in place.
                    if (orgCursor != null && parent.Cursor == Cursor)
                    {
                        parent.Cursor = orgCursor;
                        orgCursor = null;
                    }
                }
            }
            // Runs for drag and hover moves alike, so LastPoint is always the previous move
            // location.
            lastPoint = e.Location;
        }

        void parent_MouseDown(object sender, MouseEventArgs e)
        {
            // A hidden grip takes no press.
            if (visible)
            {
                if (VertexRect.Contains(e.Location))
                {
                    dragStatus = VertexDragingStatus.MouseDown;
                    startDragPoint = e.Location;

                    // Mouse capture is taken for the length of the drag and released in
                    // parent_MouseUp.
                    parent.Capture = true;
                    // StartDrag carries the press point as LastPoint; NowPoint is left at its
                    // default.
                    OnStartDrag(new VertexDragEventArgs()
                    {
                        Status = dragStatus,
                        LastPoint = startDragPoint
                    });
                }
            }
        }



        #region DrawHandler
        private PointF GetVertexPoint()
        {
            // The same integer-division centre as VertexRect, at the parent's top edge.
            return new PointF(parent.Width / 2, 0f);
        }

        private PointF GetHandlerPoint()
        {
            // Lower end of the line: the vertex diameter plus the handler length, 26 pixels down
            // with the defaults.
            return new PointF(parent.Width / 2, vertexRadius * 2f + handlerLength);
        }

        public void DrawHandler(Graphics g)
        {
            Color lineColor = Color.Red;
            using (Pen pen = new Pen(lineColor, 1F))
            {
                // The line is drawn first so that the vertex outline lies on top of it.
                g.DrawLine(pen, GetVertexPoint(), GetHandlerPoint());

                Rectangle vertexRect = Rectangle.Ceiling(VertexRect);
                // Shrinks the outline by one pixel on each side so it stays inside the hit square:
                // the defaults on a 101-wide parent turn (47, 0, 6, 6) into (48, 1, 4, 4).
                vertexRect.Inflate(-1, -1);
                switch (vertexType)
                {
                    case VertexType.Circle:
                        g.DrawEllipse(pen, vertexRect);
                        break;
                    case VertexType.Square:
                        g.DrawRectangle(pen, vertexRect);
                        break;
                    default:
                        throw new ArgumentException("vertexType Err", "vertexType");
                }
            }
        }
        #endregion
    }
}
