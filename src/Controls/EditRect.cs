/*
 * Lets the user select, move and resize rectangles drawn on a GControl by dragging with the mouse.
 * Each EditRect hooks the parent's Paint and mouse events in its constructor and unhooks them in
 * Dispose. A press decides the mode: a grip starts a resize around a fixed point, a press inside
 * the group's hit test starts a move, and any other press marks the rectangle released. Later
 * moves rebuild Rect from the press and repaint the parent; the release raises RectChangeCommitted
 * only if the rectangle really changed. EditType changes are announced through EditTypeChanged,
 * which lets a containing group keep all its members in the same mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PdfEditor.Utils;
using WUL.Ctrls;
using WUL.Forms;

namespace PdfEditor.Controls
{
    /// <summary>
    /// One selection rectangle with eight grips over a content element of a page. It draws itself
    /// on its parent and follows the parent's mouse: a drag on a grip resizes it around the
    /// opposite grip, a drag inside the selection (PointEnableMethod, the whole group) moves it.
    /// RectChangeCommitted is raised once when such a drag ends.
    /// </summary>
    public class EditRect : EditRect8, IDisposable
    {
        /// <summary>
        /// The mouse press that started a grip drag. Every rectangle of a group sees the same
        /// press; the others then stay still instead of moving.
        /// </summary>
        private static MouseEventArgs gripDownArgs;

        /// <summary>
        /// The control this rectangle draws on and listens to; Rect is compared with mouse
        /// locations from its events, so it is in the parent's client coordinates.
        /// </summary>
        private GControl parentCtrl;
        private RectEditType editType = RectEditType.None;
        /// <summary>
        /// For corner grips this is the opposite corner. For edge grips only one coordinate is used
        /// (X for left/right, Y for top/bottom), and the other is left at 0.
        /// </summary>
        private Point fixPoint = Point.Empty;
        /// <summary>
        /// The press point and Rect.Location at the press; a move sets the location to downLocation
        /// plus the mouse travel since mouseDownPt.
        /// </summary>
        private Point mouseDownPt = Point.Empty;
        private Point downLocation = Point.Empty;
        /// <summary>
        /// True between this parent's MouseDown and MouseUp; it makes MouseMove choose drag
        /// handling over cursor feedback.
        /// </summary>
        private bool isMouseDown = false;
        /// <summary>
        /// Whether this rectangle follows the current drag. It is cleared at each press and
        /// release, and by EditType when another rectangle took a grip.
        /// </summary>
        private bool isActive = false;
        /// <summary>
        /// True only for the rectangle whose grip was pressed, so the EditType setter does not
        /// deactivate it when the group switches to that grip's type.
        /// </summary>
        private bool ownsGrip = false;
        /// <summary>
        /// Set by the first move that rebuilt Rect; together with isActive it gates
        /// RectChangeCommitted.
        /// </summary>
        private bool isRectChanged = false;
        /// <summary>
        /// Whether this rectangle last set the parent's cursor, so that it only resets a cursor it
        /// set itself.
        /// </summary>
        private bool cursorSet = false;
        private bool released = false;
        private bool disposed = false;

        public EditRect(GControl parent, Rectangle rect)
        {
            this.Rect = rect;
            this.parentCtrl = parent;
            this.parentCtrl.Paint += new SkinPaintEventHandler(this.parentCtrl_Paint);
            this.parentCtrl.MouseDown += new MouseEventHandler(this.parentCtrl_MouseDown);
            this.parentCtrl.MouseMove += new MouseEventHandler(this.parentCtrl_MouseMove);
            this.parentCtrl.MouseUp += new MouseEventHandler(this.parentCtrl_MouseUp);
        }

        #region Property

        public Image ConnerImage { get; set; }

        /// <summary>
        /// Hit test of the whole selection; a press inside it moves every rectangle.
        /// </summary>
        public Func<Point, bool> PointEnableMethod { get; set; }

        /// <summary>
        /// The point kept still while a corner grip is dragged.
        /// </summary>
        public Point FixPoint
        {
            get { return this.fixPoint; }
        }

        public RectEditType EditType
        {
            get { return this.editType; }
            set
            {
                // Setting an equal value does nothing and raises no event.
                if (value != this.editType)
                {
                    this.editType = value;
                    // Another rectangle's grip drag switches the group: this one stays still.
                    if (value != RectEditType.MoveRect && !this.ownsGrip)
                    {
                        this.isActive = false;
                    }
                    if (this.EditTypeChanged != null)
                    {
                        this.EditTypeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        #endregion

        public event EventHandler EditTypeChanged;
        public event EventHandler RectChangeCommitted;
        public event EventHandler Disposing;

        /// <summary>
        /// False once disposed, empty, or let go by a press outside the selection (the page then
        /// selects anew).
        /// </summary>
        public static bool IsValid(EditRect r)
        {
            // A drag can shrink a side to zero, for example an edge dragged exactly onto the
            // opposite edge, which makes the rectangle invalid here.
            return r != null && !r.disposed && !r.released && r.Rect.Width > 0 && r.Rect.Height > 0;
        }

        public void Offset(int dx, int dy)
        {
            // Rectangle is a struct, so the copy is offset and then written back through
            // ResetRect, which also repaints.
            Rectangle rect = this.Rect;
            rect.Offset(dx, dy);
            this.ResetRect(rect);
        }

        /// <summary>
        /// Scales position and size, as a zoom of the page does.
        /// </summary>
        public void ScaleRect(float scaleX, float scaleY)
        {
            Rectangle rect = this.Rect;
            // X, Y, Width and Height are each scaled and rounded separately, e.g. (10, 20, 30, 40)
            // at 1.5 by 0.5 gives (15, 10, 45, 20).
            this.ResetRect(Rectangle.Round(new RectangleF(rect.X * scaleX, rect.Y * scaleY, rect.Width * scaleX, rect.Height * scaleY)));
        }

        /// <summary>
        /// Sets the rectangle without raising RectChangeCommitted and repaints the parent.
        /// </summary>
        public void ResetRect(Rectangle rect)
        {
            this.Rect = rect;
            // Invalidate only schedules a repaint; the parent's Paint event then reaches
            // parentCtrl_Paint.
            this.parentCtrl.Invalidate();
        }

        public void Dispose()
        {
            // A second call returns here, so the handlers are removed and Disposing is raised at
            // most once.
            if (this.disposed)
            {
                return;
            }
            this.disposed = true;
            // Removing with a new delegate works because delegates compare equal by target and
            // method.
            this.parentCtrl.Paint -= new SkinPaintEventHandler(this.parentCtrl_Paint);
            this.parentCtrl.MouseDown -= new MouseEventHandler(this.parentCtrl_MouseDown);
            this.parentCtrl.MouseMove -= new MouseEventHandler(this.parentCtrl_MouseMove);
            this.parentCtrl.MouseUp -= new MouseEventHandler(this.parentCtrl_MouseUp);
            if (this.cursorSet)
            {
                this.parentCtrl.Cursor = Cursors.Default;
            }
            // Disposing lets an owner such as EditRects drop this rectangle from its list.
            if (this.Disposing != null)
            {
                this.Disposing(this, EventArgs.Empty);
            }
            // Repaints so the border and grips disappear from the parent.
            this.parentCtrl.Invalidate();
        }

        /// <summary>
        /// The grip under the point, with the point it is dragged around; None over no grip.
        /// </summary>
        private RectEditType GripAt(Point pt, out Point fix)
        {
            // Grips are tested in a fixed order and the first hit wins. This matters when the
            // rectangle is small enough for its grips to overlap.
            fix = Point.Empty;
            if (this.LeftTopRect.Contains(pt)) { fix = this.RightBottom; return RectEditType.DragLeftTop; }
            if (this.MidTopRect.Contains(pt)) { fix = new Point(0, this.MidBottom.Y); return RectEditType.DragMidTop; }
            if (this.RightTopRect.Contains(pt)) { fix = this.LeftBottom; return RectEditType.DragRightTop; }
            if (this.MidRightRect.Contains(pt)) { fix = new Point(this.MidLeft.X, 0); return RectEditType.DragMidRight; }
            if (this.RightBottomRect.Contains(pt)) { fix = this.LeftTop; return RectEditType.DragRightBottom; }
            if (this.MidBottomRect.Contains(pt)) { fix = new Point(0, this.MidTop.Y); return RectEditType.DragMidBottom; }
            if (this.LeftBottomRect.Contains(pt)) { fix = this.RightTop; return RectEditType.DragLeftBottom; }
            if (this.MidLeftRect.Contains(pt)) { fix = new Point(this.MidRight.X, 0); return RectEditType.DragMidLeft; }
            return RectEditType.None;
        }

        private static Cursor GripCursor(RectEditType type)
        {
            // Opposite corners share a diagonal cursor and opposite edges a straight one. None,
            // used when the mouse is inside Rect but on no grip, falls through to SizeAll, and so
            // does MoveRect.
            switch (type)
            {
                case RectEditType.DragLeftTop:
                case RectEditType.DragRightBottom:
                    return Cursors.SizeNWSE;
                case RectEditType.DragRightTop:
                case RectEditType.DragLeftBottom:
                    return Cursors.SizeNESW;
                case RectEditType.DragMidTop:
                case RectEditType.DragMidBottom:
                    return Cursors.SizeNS;
                case RectEditType.DragMidLeft:
                case RectEditType.DragMidRight:
                    return Cursors.SizeWE;
            }
            return Cursors.SizeAll;
        }

        #region Parent events

        void parentCtrl_Paint(object sender, SkinPaintEventArgs e)
        {
            // Draw paints the border and filled grips first; ConnerImage, when set, is stretched
            // over each grip square on top of them.
            this.Draw(e.Graphics);
            if (this.ConnerImage != null)
            {
                foreach (Rectangle r in new Rectangle[] { this.LeftTopRect, this.MidTopRect, this.RightTopRect, this.MidRightRect,
                    this.RightBottomRect, this.MidBottomRect, this.LeftBottomRect, this.MidLeftRect })
                {
                    e.Graphics.DrawImage(this.ConnerImage, r);
                }
            }
        }

        void parentCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            // Every press resets the drag state, so a rectangle that took no part in the last drag
            // starts clean.
            this.isMouseDown = true;
            this.isRectChanged = false;
            this.isActive = false;
            this.ownsGrip = false;
            this.mouseDownPt = e.Location;
            this.downLocation = this.Rect.Location;

            Point fix;
            RectEditType grip = this.GripAt(e.Location, out fix);
            if (grip != RectEditType.None)
            {
                // Kept statically so that rectangles handling this same event later see that a
                // grip was taken. One raise passes the same MouseEventArgs instance to every
                // handler, which is why the checks below compare references.
                gripDownArgs = e;
                this.fixPoint = fix;
                this.ownsGrip = true;
                this.isActive = true;
                // Raising EditTypeChanged here lets the group switch every member to this grip
                // type, and members whose ownsGrip is false become inactive.
                this.EditType = grip;
            }
            else if (gripDownArgs != e && (this.PointEnableMethod != null ? this.PointEnableMethod(e.Location) : PointInEditRect(e.Location, this)))
            {
                // Reached only when no earlier handler of this press took a grip. With the group's
                // PointEnableMethod, a press inside any member activates each member, so they all
                // move together.
                this.isActive = true;
                this.EditType = RectEditType.MoveRect;
            }
            else if (gripDownArgs != e)
            {
                // A press outside the selection while no grip was taken; IsValid reports false
                // from now on.
                this.released = true;
            }
        }

        void parentCtrl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.isMouseDown)
            {
                // Members that are inactive, because another rectangle's grip is dragged or the
                // press was outside, ignore the drag.
                if (!this.isActive)
                {
                    return;
                }
                Rectangle rect = this.Rect;
                switch (this.editType)
                {
                    case RectEditType.MoveRect:
                        // Example: Rect at (10, 20), pressed at (50, 60), mouse now at (55, 58)
                        // gives location (15, 18); the size is kept.
                        rect = new Rectangle(this.downLocation + new Size(e.Location - new Size(this.mouseDownPt)), rect.Size);
                        break;
                    case RectEditType.DragLeftTop:
                    case RectEditType.DragLeftBottom:
                    case RectEditType.DragRightTop:
                    case RectEditType.DragRightBottom:
                        // The fixed opposite corner and the current mouse point go to
                        // GraphUtil.DoublePoint2Rect.
                        rect = GraphUtil.DoublePoint2Rect(this.fixPoint, e.Location);
                        break;
                    case RectEditType.DragMidLeft:
                    case RectEditType.DragMidRight:
                        // Min and Max let the dragged edge cross the fixed one without a negative
                        // width: with fix X 100 and the mouse at 80 the rectangle spans 80 to 100,
                        // and top and bottom stay unchanged.
                        rect = Rectangle.FromLTRB(Math.Min(e.Location.X, this.fixPoint.X), rect.Top, Math.Max(e.Location.X, this.fixPoint.X), rect.Bottom);
                        break;
                    case RectEditType.DragMidTop:
                    case RectEditType.DragMidBottom:
                        // The same for top and bottom, using only the Y of the fixed point.
                        rect = Rectangle.FromLTRB(rect.Left, Math.Min(e.Location.Y, this.fixPoint.Y), rect.Right, Math.Max(e.Location.Y, this.fixPoint.Y));
                        break;
                    default:
                        // None leaves Rect unchanged and does not count as a change.
                        return;
                }
                this.isRectChanged = true;
                this.ResetRect(rect);
                return;
            }

            // Without a button down only the cursor shows what a press would do.
            Point fix;
            RectEditType grip = this.GripAt(e.Location, out fix);
            if (grip != RectEditType.None || this.Rect.Contains(e.Location))
            {
                // Inside Rect but on no grip, GripCursor gets None and shows SizeAll.
                this.parentCtrl.Cursor = GripCursor(grip);
                this.cursorSet = true;
            }
            else if (this.cursorSet)
            {
                // The cursor is reset only when this rectangle set it, so a cursor set by
                // something else is kept.
                this.parentCtrl.Cursor = Cursors.Default;
                this.cursorSet = false;
            }
        }

        void parentCtrl_MouseUp(object sender, MouseEventArgs e)
        {
            this.isMouseDown = false;
            // A drag that ends where it started counts as no change, even if the moves in between
            // changed Rect.
            bool changed = this.isActive && this.isRectChanged && e.Location != this.mouseDownPt;
            this.isActive = false;
            this.isRectChanged = false;
            // Each active member of a moved group raises its own event.
            if (changed && this.RectChangeCommitted != null)
            {
                this.RectChangeCommitted(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
