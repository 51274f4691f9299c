/*
 * A collection of editable rectangles that attaches itself to a parent control's paint and mouse
 * events to draw them and let the user move or resize them. Mouse down picks an edit mode from
 * where the press lands: with several rectangles only a joint move is possible, while with one
 * rectangle each of its eight handles resizes it and its body moves it. Mouse move applies that
 * mode from the press point and positions saved at the press, raising RectsChanged each step.
 * Mouse up raises RectsChangeCommitted for a finished drag, and adding, removing or replacing
 * items repaints the parent.
 */
using PdfEditor.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;
using WUL.Forms;

namespace PdfEditor.Controls {
    /// <summary>
    /// 编辑矩形框集合(最多只有一个可进入编辑)
    /// </summary>
    public class EditRect8s : Collection<EditRect8>
    {
        //父控件
        GControl parentControl = null;

        //编辑矩形框类型
        RectEditType editType = RectEditType.None;//当前编辑的类型

        //矩形框信息变化
        bool isRectChanged = false;//矩形框是否被修改.

        //鼠标相关
        bool isMouseDown = false;
        /// <summary>
        /// The side of the rectangle that stays put during a resize. Corner drags use both
        /// coordinates; edge drags use only X or only Y, and the unused coordinate is set to 0.
        /// </summary>
        Point fixPoint = Point.Empty;

        //鼠标按下的是集合里的那个选区
        Point mouseDownPt = Point.Empty;
        Point mosueDownLocation = Point.Empty;

        //当前编辑的矩形框
        List<Point> mouseDownLocations = new List<System.Drawing.Point>();

        /// <summary>
        /// Used for the body of a single rectangle only; with several rectangles the hover cursor
        /// is always SizeAll.
        /// </summary>
        Cursor moveCursor = Cursors.SizeAll;

        /// <summary>
        /// A null parent leaves the setter's condition false, so no events are hooked.
        /// </summary>
        public EditRect8s(GControl parentCtrl)
        {
            ParentCtrl = parentCtrl;
        }

        //父控件
        public GControl ParentCtrl
        {
            get { return parentControl; }
            private set
            {
                // The setter is private and called only from the constructor, so the four handlers
                // are attached once per collection.
                if (value != parentControl)
                {
                    parentControl = value;

                    parentControl.Paint += new SkinPaintEventHandler(parentControl_Paint);
                    parentControl.MouseDown += new MouseEventHandler(parentControl_MouseDown);
                    parentControl.MouseUp += new MouseEventHandler(parentControl_MouseUp);
                    parentControl.MouseMove += new MouseEventHandler(parentControl_MouseMove);
                }
            }
        }

        /// <summary>
        /// 移动鼠标样式
        /// </summary>
        public Cursor MoveCursor
        {
            get { return moveCursor; }
            set
            {
                this.moveCursor = value;
            }
        }

        /// <summary>
        /// 获取指定类型的Tag集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> GetTags<T>()
        {
            // Returns null for an empty collection but an empty list when no rectangle has a tag.
            // Rectangles with a null Tag are skipped, and a Tag that is not a T throws
            // InvalidCastException.
            if (this.Count > 0)
            {
                List<T> tags = new List<T>();
                foreach (EditRect8 rect in this)
                {
                    if (rect.Tag != null)
                    {
                        tags.Add((T)rect.Tag);
                    }
                }
                return tags;
            }
            return null;
        }

        /// <summary>
        /// 是否包含此tag
        /// </summary>
        public bool ContainsTag(object tagObj)
        {
            if (this.Count > 0)
            {
                foreach (EditRect8 rect in this)
                {
                    // Compares by reference, since both sides are typed as object.
                    if (rect != null && rect.Tag == tagObj)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        // 编辑选区的类型
        public RectEditType EditType
        {
            get { return editType; }
            private set {
                if (editType != value)
                {
                    editType = value;
                }
            }
        }

        //矩形框集合改变
        public event EventHandler RectsChanged;
        public event EventHandler RectsChangeCommitted;

        /// <summary>
        /// 判断一个点是否在矩形框集中的一个矩形对象里面
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="editRect8s"></param>
        /// <returns></returns>
        public static bool PointInEditRect8s(Point pt,EditRect8s editRect8s)
        {
            // True as soon as any rectangle contains the point as EditRect8.PointInEditRect judges
            // it; null or empty collections give false.
            if (editRect8s == null) return false;
            if (editRect8s.Count > 0)
            {
                foreach (EditRect8 d8Rect in editRect8s)
                {
                    if (EditRect8.PointInEditRect(pt,d8Rect))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 判断一个点是否在矩形框集中的一个矩形对象的控制点里面
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="editRect8s"></param>
        /// <returns></returns>
        public static bool PointInEditPoints(Point pt, EditRect8s editRect8s)
        {
            if (editRect8s == null) return false;
            if (editRect8s.Count > 0)
            {
                foreach (EditRect8 d8Rect in editRect8s)
                {
                    if (EditRect8.PointInEditPoints(pt,d8Rect))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        //矩形框集合发送改变
        protected virtual void OnRectsChanged(EventArgs e)
        {
            // Handlers run before the repaint, so the drawing shows the rectangles as the handlers
            // left them.
            if (RectsChanged != null)
            {
                RectsChanged(this, e);
            }
            this.ParentCtrl.Invalidate();
        }

        protected virtual void OnRectsChangeCommitted(EventArgs e)
        {
            if (RectsChangeCommitted != null)
            {
                RectsChangeCommitted(this, e);
            }
            this.ParentCtrl.Invalidate();
        }

        /// <summary>
        /// 删除所有的元素引发父控件刷新
        /// </summary>
        protected override void ClearItems()
        {
            // These four overrides make every list change repaint the parent, provided one is
            // attached.
            base.ClearItems();
            if (this.ParentCtrl != null)
            {
                this.ParentCtrl.Invalidate();
            }
        }

        protected override void InsertItem(int index, EditRect8 item)
        {
            base.InsertItem(index, item);
            if (this.ParentCtrl != null)
            {
                this.ParentCtrl.Invalidate();
            }
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            if (this.ParentCtrl != null)
            {
                this.ParentCtrl.Invalidate();
            }
        }

        protected override void SetItem(int index, EditRect8 item)
        {
            base.SetItem(index, item);
            if (this.ParentCtrl != null)
            {
                this.ParentCtrl.Invalidate();
            }
        }

        //父控件绘制
        void parentControl_Paint(object sender, SkinPaintEventArgs e)
        {
            // Draws in collection order, so later rectangles are painted over earlier ones.
            if (this.Count > 0)
            {
                foreach (EditRect8 rect in this)
                {
                    rect.Draw(e.Graphics);
                }
            }
        }

        //鼠标移动
        void parentControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                // Joint move: each rectangle goes to its press-time location plus the pointer's
                // offset from the press point, keeping its size. Pressing at (100,100) and moving
                // to (130,90) gives offset (30,-10), so a rectangle saved at (10,20) moves to
                // (40,10).
                if (this.Count > 1 && EditType == RectEditType.MoveRect)
                {
                    Size delta = Size.Empty;
                    Point dstPoint = e.Location - new Size(mouseDownPt);
                    // mouseDownLocations[i] was filled in index order at mouse down; this relies
                    // on the collection not changing during the drag.
                    for (int i = 0; i < this.Count; i++)
                    {
                        delta = this[i].Rect.Size;
                        this[i].Rect = new Rectangle(mouseDownLocations[i] + new Size(dstPoint), delta);
                    }
                    isRectChanged = true;
                    this.OnRectsChanged(EventArgs.Empty);
                    return;
                }
                else if (this.Count == 1)
                {
                    EditRect8 rect = this[0];
                    bool isChanged = true;
                    switch (editType)
                    {
                        case RectEditType.MoveRect:
                            // Same offset rule as the joint move, applied to the single saved
                            // location.
                            rect.Rect = new Rectangle(mouseDownLocations[0] + new Size(e.Location - new Size(mouseDownPt)), rect.Rect.Size);
                            break;
                        case RectEditType.DragLeftTop:
                            // Corner drags rebuild the rectangle from the fixed opposite corner
                            // and the current pointer through GraphUtil.DoublePoint2Rect.
                            rect.Rect = GraphUtil.DoublePoint2Rect(fixPoint, e.Location);
                            break;
                        case RectEditType.DragLeftBottom:
                            rect.Rect = GraphUtil.DoublePoint2Rect(fixPoint, e.Location);
                            break;
                        case RectEditType.DragRightTop:
                            rect.Rect = GraphUtil.DoublePoint2Rect(fixPoint, e.Location);
                            break;
                        case RectEditType.DragRightBottom:
                            rect.Rect = GraphUtil.DoublePoint2Rect(fixPoint, e.Location);
                            break;
                        case RectEditType.DragMidLeft:
                            // Edge drags change one axis only. Min and max keep the width positive
                            // when the pointer crosses the fixed edge: with the fixed right edge
                            // at X=50, a pointer at X=80 gives Left 50, Right 80.
                            rect.Rect = Rectangle.FromLTRB(Math.Min(e.Location.X, fixPoint.X), rect.Rect.Top, Math.Max(e.Location.X, fixPoint.X), rect.Rect.Bottom);
                            break;
                        case RectEditType.DragMidRight:
                            rect.Rect = Rectangle.FromLTRB(Math.Min(e.Location.X, fixPoint.X), rect.Rect.Top, Math.Max(e.Location.X, fixPoint.X), rect.Rect.Bottom);
                            break;
                        case RectEditType.DragMidTop:
                            rect.Rect = Rectangle.FromLTRB(rect.Rect.Left, Math.Min(e.Location.Y, fixPoint.Y), rect.Rect.Right, Math.Max(e.Location.Y, fixPoint.Y));
                            break;
                        case RectEditType.DragMidBottom:
                            rect.Rect = Rectangle.FromLTRB(rect.Rect.Left, Math.Min(e.Location.Y, fixPoint.Y), rect.Rect.Right, Math.Max(e.Location.Y, fixPoint.Y));
                            break;
                        default:
                            // Mode None, set when the press hit no handle or body, changes nothing
                            // and raises no event.
                            isChanged = false;
                            break;
                    }
                    if (isChanged)
                    {
                        // Marks the drag as changed so mouse up can raise RectsChangeCommitted.
                        isRectChanged = true;
                        this.OnRectsChanged(EventArgs.Empty);
                        return;
                    }
                }
            }
            else
            {
                // While no button is held, only the cursor changes. With several rectangles it is
                // SizeAll over any of them and Default elsewhere.
                if (this.Count > 1)
                {
                    if (EditRect8s.PointInEditRect8s(e.Location, this))
                    {
                        parentControl.Cursor = Cursors.SizeAll;
                        return;
                    }
                    parentControl.Cursor = Cursors.Default;
                    return;
                }
                else if (this.Count == 1)
                {
                    EditRect8 rect = this[0];
                    // Handles are tested in the same order as in mouse down, and before the body,
                    // so the cursor always matches the mode a press at this point would choose.
                    if (rect.LeftTopRect.Contains(e.Location))
                    {
                        parentControl.Cursor = Cursors.SizeNWSE;
                        return;
                    }
                    if (rect.MidTopRect.Contains(e.Location))
                    {
                        parentControl.Cursor = Cursors.SizeNS;
                        return;
                    }
                    if (rect.RightTopRect.Contains(e.Location))
                    {
                        parentControl.Cursor = Cursors.SizeNESW;
                        return;
                    }
                    if (rect.MidRightRect.Contains(e.Location))
                    {
                        parentControl.Cursor = Cursors.SizeWE;
                        return;
                    }
                    if (rect.RightBottomRect.Contains(e.Location))
                    {
                        parentControl.Cursor = Cursors.SizeNWSE;
                        return;
                    }
                    if (rect.MidBottomRect.Contains(e.Location))
                    {
                        parentControl.Cursor = Cursors.SizeNS;
                        return;
                    }
                    if (rect.LeftBottomRect.Contains(e.Location))
                    {
                        parentControl.Cursor = Cursors.SizeNESW;
                        return;
                    }
                    if (rect.MidLeftRect.Contains(e.Location))
                    {
                        parentControl.Cursor = Cursors.SizeWE;
                        return;
                    }
                    if (rect.Rect.Contains(e.Location))
                    {
                        parentControl.Cursor = MoveCursor;
                        return;
                    }
                    parentControl.Cursor = Cursors.Default;
                }
            }
        }

        //鼠标按下
        void parentControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Per-press state is reset first, so leftovers from an earlier drag cannot leak into
            // this one.
            this.isRectChanged = false;
            mouseDownPt = e.Location;
            mouseDownLocations.Clear();
            // Written through the field so the mode is None even when the press hits nothing
            // below.
            this.editType = RectEditType.None;
            if (this.Count > 1)
            {
                if (EditRect8s.PointInEditRect8s(e.Location, this))
                {
                    this.EditType = RectEditType.MoveRect;
                    // Saves every rectangle's location in index order for the joint move in mouse
                    // move.
                    for (int i = 0; i < Count; i++)
                    {
                        mouseDownLocations.Add(this[i].Rect.Location);
                    }
                }
                else
                {
                    // A press outside every rectangle clears the whole selection. isRectChanged
                    // stays false, so the following mouse up raises no RectsChangeCommitted.
                    this.Clear();
                    this.isRectChanged = false;
                }
            }
            else if (Count == 1)
            {
                EditRect8 rect = this[0];
                if (rect.LeftTopRect.Contains(e.Location))
                {
                    // Dragging a corner pins the diagonally opposite corner.
                    fixPoint = rect.RightBottom;
                    this.EditType = RectEditType.DragLeftTop;
                }
                else if (rect.MidTopRect.Contains(e.Location))
                {
                    // Only the Y of the bottom edge matters for a top-edge drag.
                    fixPoint = new Point(0,rect.MidBottom.Y);
                    this.EditType = RectEditType.DragMidTop;
                }
                else if (rect.RightTopRect.Contains(e.Location))
                {
                    fixPoint = rect.LeftBottom;
                    this.EditType = RectEditType.DragRightTop;
                }
                else if (rect.MidRightRect.Contains(e.Location))
                {
                    // Only the X of the left edge matters for a right-edge drag.
                    fixPoint = new Point(rect.MidLeft.X, 0);
                    this.EditType = RectEditType.DragMidRight;
                }
                else if (rect.RightBottomRect.Contains(e.Location))
                {
                    fixPoint = rect.LeftTop;
                    this.EditType = RectEditType.DragRightBottom;
                }
                else if (rect.MidBottomRect.Contains(e.Location))
                {
                    fixPoint = new Point(0, rect.MidTop.Y);
                    this.EditType = RectEditType.DragMidBottom;
                }
                else if (rect.LeftBottomRect.Contains(e.Location))
                {
                    fixPoint = rect.RightTop;
                    this.EditType = RectEditType.DragLeftBottom;
                }
                else if (rect.MidLeftRect.Contains(e.Location))
                {
                    fixPoint = new Point(rect.MidRight.X, 0);
                    this.EditType = RectEditType.DragMidLeft;
                }
                else if (rect.Rect.Contains(e.Location))
                {
                    // A body press saves the single start location that mouse move offsets.
                    mouseDownLocations.Add(rect.Rect.Location);
                    this.EditType = RectEditType.MoveRect;
                }
                else
                {
                    this.Clear();
                    this.isRectChanged = false;
                }
            }
            // Set even when the press cleared the selection; with no rectangles left, mouse move
            // then does nothing until release.
            isMouseDown = true;
        }

        //鼠标抬起
        void parentControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Cleared first so hover cursor updates resume on the next move whether or not a
            // commit is raised.
            isMouseDown = false;
            // RectsChangeCommitted fires only if the mouse moved while down and was released away from
            // the press point. A click, or a drag that returns to where it started, reports
            // nothing.
            if (isRectChanged && e.Location != mouseDownPt)
            {
                OnRectsChangeCommitted(EventArgs.Empty);
            }
        }
    }
}
