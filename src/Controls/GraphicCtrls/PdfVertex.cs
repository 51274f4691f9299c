using System;
using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;

namespace PdfEditor.Controls.GraphicCtrls
{
    /// <summary>
    /// One drag grip of a graphic control. Like PdfRotateHandler it listens to its owner's mouse
    /// and only raises StartDrag, Draging and EndDrag; the owner applies the change.
    /// </summary>
    public class PdfVertex
    {
        private const int VertexRadius = 4;

        private GControl owner;
        private VertexDragingStatus dragStatus = VertexDragingStatus.Default;
        private Point startPoint;
        private Point lastPoint;

        public PdfVertex(GControl owner, Point center)
        {
            this.owner = owner;
            this.CenterPoint = center;
            this.RealTimeMove = true;
            owner.MouseDown += new MouseEventHandler(owner_MouseDown);
            owner.MouseMove += new MouseEventHandler(owner_MouseMove);
            owner.MouseUp += new MouseEventHandler(owner_MouseUp);
        }

        public event EventHandler<VertexDragEventArgs> StartDrag;

        public event EventHandler<VertexDragEventArgs> Draging;

        public event EventHandler<VertexDragEventArgs> EndDrag;

        public VertexFlag Flag { get; set; }

        /// <summary>
        /// Centre of the grip in the owner's client coordinates.
        /// </summary>
        public Point CenterPoint { get; set; }

        public object Tag { get; set; }

        /// <summary>
        /// True: each Draging and EndDrag carries the step since the previous mouse position.
        /// False: EndDrag carries the whole way from the press, for owners that apply the drag
        /// only on release.
        /// </summary>
        public bool RealTimeMove { get; set; }

        /// <summary>
        /// The grip square, pushed inside the owner where the centre lies on its edge, so a corner
        /// grip stays whole and clickable: centre (0,0) in a 100x50 owner gives (0,0,8,8).
        /// </summary>
        public Rectangle VertexRect
        {
            get
            {
                Rectangle rect = new Rectangle(CenterPoint.X - VertexRadius, CenterPoint.Y - VertexRadius, 2 * VertexRadius, 2 * VertexRadius);
                rect.X = Math.Max(0, Math.Min(rect.X, owner.Width - rect.Width));
                rect.Y = Math.Max(0, Math.Min(rect.Y, owner.Size.Height - rect.Height));
                return rect;
            }
        }

        public void DrawVertex(Graphics g)
        {
            Rectangle rect = VertexRect;
            rect.Width -= 1;
            rect.Height -= 1;
            g.FillRectangle(Brushes.White, rect);
            g.DrawRectangle(Pens.DodgerBlue, rect);
        }

        /// <summary>
        /// Mouse positions are kept in the owner's parent coordinates, which stay put while the
        /// owner itself moves or resizes during the drag.
        /// </summary>
        private Point ToParent(Point clientPoint)
        {
            return clientPoint + (Size)owner.Location;
        }

        private void owner_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && VertexRect.Contains(e.Location))
            {
                dragStatus = VertexDragingStatus.MouseDown;
                startPoint = lastPoint = ToParent(e.Location);
                owner.Capture = true;
                OnDrag(StartDrag, startPoint, startPoint);
            }
        }

        private void owner_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragStatus == VertexDragingStatus.MouseDown || dragStatus == VertexDragingStatus.MouseMoving)
            {
                dragStatus = VertexDragingStatus.MouseMoving;
                Point nowPoint = ToParent(e.Location);
                OnDrag(Draging, lastPoint, nowPoint);
                lastPoint = nowPoint;
            }
        }

        private void owner_MouseUp(object sender, MouseEventArgs e)
        {
            if (dragStatus == VertexDragingStatus.MouseDown || dragStatus == VertexDragingStatus.MouseMoving)
            {
                dragStatus = VertexDragingStatus.MouseUp;
                owner.Capture = false;
                OnDrag(EndDrag, RealTimeMove ? lastPoint : startPoint, ToParent(e.Location));
            }
        }

        private void OnDrag(EventHandler<VertexDragEventArgs> handler, Point last, Point now)
        {
            if (handler != null)
            {
                handler(this, new VertexDragEventArgs() { Status = dragStatus, LastPoint = last, NowPoint = now });
            }
        }
    }
}
