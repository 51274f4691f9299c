/*
 * Keeps a group of EditRect selections in step and supplies the drawing and hit testing that they
 * share. EditRects wires each inserted rectangle to the group: it gets the group's ConnerImage and
 * a hit test over all members, it is removed when disposed, and any change of its EditType is
 * applied to every member. Group operations such as Offset, ScaleRects and SetRectsEditType apply
 * the same call to each member. EditRect8 holds the rectangle, derives its eight grip squares from
 * Rect and the grip width setting, draws border and grips, and answers whether a point lies on
 * them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using PdfEditor.Utils;

namespace PdfEditor.Controls
{
    /// <summary>
    /// Inserting and clearing go through the overridden InsertItem and ClearItems; Remove keeps the
    /// base behaviour.
    /// </summary>
    public class EditRects : Collection<EditRect>
    {
        /// <summary>
        /// Default grip image, given to every member when it is inserted.
        /// </summary>
        private Image connerImage = Properties.Resources.Vertex;

        public Image ConnerImage
        {
            get { return this.connerImage; }
            set
            {
                // Only a different image is pushed to the members.
                if (value != this.connerImage)
                {
                    this.connerImage = value;

                    if (this.Count > 0)
                    {
                        foreach (var item in this)
                        {
                            item.ConnerImage = this.connerImage;
                        }
                    }
                }
            }
        }

        public bool IsValid()
        {
            // True if at least one member is valid; an empty group is invalid.
            if (this.Count > 0)
            {
                foreach (var item in this)
                {
                    if (EditRect.IsValid(item))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Moves every member by the same amount; each member repaints the parent.
        /// </summary>
        public void Offset(int dx, int dy)
        {
            if (this.Count > 0)
            {
                foreach (var item in this)
                {
                    item.Offset(dx, dy);
                }
            }
        }

        public void ScaleRects(float scaleX, float scaleY)
        {
            if (this.Count > 0)
            {
                foreach (var item in this)
                {
                    item.ScaleRect(scaleX, scaleY);
                }
            }
        }

        public List<T> GetTags<T>()
        {
            // Returns null for an empty group, but a list, possibly empty, when members exist.
            // Members with a null Tag are skipped, and any other Tag is cast to T, which throws
            // InvalidCastException if it is not a T.
            if (this.Count > 0)
            {
                var ls = new List<T>();
                foreach (var item in this)
                {
                    if (item.Tag != null)
                        ls.Add((T)item.Tag);
                }
                return ls;
            }

            return null;
        }

        /// <summary>
        /// Used as each member's PointEnableMethod: a press on any member's body or grips counts as
        /// inside the whole selection, which makes the group move as one.
        /// </summary>
        public bool PointEnable(Point pt)
        {
            if (this.Count > 0)
            {
                foreach (var item in this)
                {
                    if (EditRect.PointInEditRect(pt, item))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Setting a member's EditType to a new value raises its EditTypeChanged, which calls this
        /// method again. The nested calls only change members not yet at the value, and once all
        /// are equal no setter raises anything, so the recursion ends.
        /// </summary>
        public void SetRectsEditType(RectEditType editType)
        {
            if (this.Count > 0)
            {
                foreach (var item in this)
                {
                    item.EditType = editType;
                }
            }
        }

        #region HideBase

        protected override void ClearItems()
        {
            // Each Dispose raises Disposing, whose handler from InsertItem removes the item. Count
            // therefore drops and the loop ends, and the items are disposed rather than only
            // dropped from the list.
            while (this.Count > 0)
            {
                this[0].Dispose();
            }
            // The list is already empty here; the base call runs Collection's own clearing.
            base.ClearItems();
        }

        protected override void InsertItem(int index, EditRect item)
        {
            // The image is set before the item joins the list.
            item.ConnerImage = this.ConnerImage;
            base.InsertItem(index, item);
            // Disposing the item removes it from this collection; ClearItems relies on this.
            item.Disposing += (sender, e) => { this.Remove(item); };
            item.PointEnableMethod = this.PointEnable;
            // A mode change of any member is applied to all members. For example, a grip press on
            // one member puts the others into that grip's mode, and the EditType setter then
            // deactivates them.
            item.EditTypeChanged += (sender, e) => { this.SetRectsEditType(((EditRect)sender).EditType); };
        }

        #endregion
    }

    /// <summary>
    /// Geometry and painting of one selection: Rect plus eight square grips at its corners and edge
    /// midpoints, each EditRectDotWidth wide.
    /// </summary>
    public class EditRect8
    {
        private Color borderColor = Color.Black;
        private Color connerFillColor = Color.Blue;
        private Color connerBorderColor = Color.Blue;
        /// <summary>
        /// Defaults to Solid, the enum's zero value.
        /// </summary>
        private System.Drawing.Drawing2D.DashStyle borderDashStyle;

        #region Draw

        public void Draw(Graphics g)
        {
            using (Pen penBorder = new Pen(this.BorderColor))
            {
                penBorder.DashStyle = BorderDashStyle;
                var infRect = this.Rect;
                // The border is drawn one pixel outside Rect on each side, so it does not cover
                // the pixels inside Rect.
                infRect.Inflate(1, 1);
                g.DrawRectangle(penBorder, infRect);
            }

            // Grips are filled first and outlined afterwards, so the outline stays visible.
            using (Brush brush = new SolidBrush(this.ConnerFillColor))
            {
                g.FillRectangle(brush, this.LeftTopRect);
                g.FillRectangle(brush, this.LeftBottomRect);

                g.FillRectangle(brush, this.RightTopRect);
                g.FillRectangle(brush, this.RightBottomRect);

                g.FillRectangle(brush, this.MidLeftRect);
                g.FillRectangle(brush, this.MidRightRect);

                g.FillRectangle(brush, this.MidTopRect);
                g.FillRectangle(brush, this.MidBottomRect);
            }

            using (Pen penConner = new Pen(this.ConnerBorderColor))
            {
                g.DrawRectangle(penConner, this.LeftTopRect);
                g.DrawRectangle(penConner, this.LeftBottomRect);

                g.DrawRectangle(penConner, this.RightTopRect);
                g.DrawRectangle(penConner, this.RightBottomRect);

                g.DrawRectangle(penConner, this.MidLeftRect);
                g.DrawRectangle(penConner, this.MidRightRect);

                g.DrawRectangle(penConner, this.MidTopRect);
                g.DrawRectangle(penConner, this.MidBottomRect);
            }
        }

        #endregion

        #region Property

        public object Tag { get; set; }

        public Rectangle Rect { get; set; }

        public float EditRectDotWidth
        {
            get
            {
                // Read from the application setting on every access, so the grip size follows the
                // setting without anything being reassigned.
                return BLL.AppSetting.Insance.EditRectDotWidth;
            }
        }

        public Color BorderColor
        {
            // Fixed black; it has no setter.
            get { return this.borderColor; }
        }

        public System.Drawing.Drawing2D.DashStyle BorderDashStyle
        {
            get { return this.borderDashStyle; }
            set { this.borderDashStyle = value; }
        }

        public Color ConnerFillColor
        {
            get { return this.connerFillColor; }
            set { this.connerFillColor = value; }
        }

        public Color ConnerBorderColor
        {
            get { return this.connerBorderColor; }
            set { this.connerBorderColor = value; }
        }

        #region Points

        public Point LeftTop
        {
            get { return Rect.RectLeftTop(); }
        }

        public Point LeftBottom
        {
            get { return Rect.RectLeftBottom(); }
        }

        public Point RightTop
        {
            get { return Rect.RectRightTop(); }
        }

        public Point RightBottom
        {
            get { return Rect.RectRightBottom(); }
        }

        public Point MidLeft
        {
            get { return Rect.RectMidLeft(); }
        }

        public Point MidRight
        {
            get { return Rect.RectMidRight(); }
        }

        public Point MidTop
        {
            get { return Rect.RectMidTop(); }
        }

        public Point MidBottom
        {
            get { return Rect.RectMidBottom(); }
        }
        #endregion

        #region PointRects

        public Rectangle LeftTopRect
        {
            // Each grip square is centred on its point and is rebuilt from the current Rect on
            // every access.
            get { return Point2Rect(this.LeftTop, EditRectDotWidth); }
        }

        public Rectangle LeftBottomRect
        {
            get { return Point2Rect(this.LeftBottom, EditRectDotWidth); }
        }

        public Rectangle RightTopRect
        {
            get { return Point2Rect(this.RightTop, EditRectDotWidth); }
        }

        public Rectangle RightBottomRect
        {
            get { return Point2Rect(this.RightBottom, EditRectDotWidth); }
        }

        public Rectangle MidLeftRect
        {
            get { return Point2Rect(this.MidLeft, EditRectDotWidth); }
        }

        public Rectangle MidRightRect
        {
            get { return Point2Rect(this.MidRight, EditRectDotWidth); }
        }

        public Rectangle MidTopRect
        {
            get { return Point2Rect(this.MidTop, EditRectDotWidth); }
        }

        public Rectangle MidBottomRect
        {
            get { return Point2Rect(this.MidBottom, EditRectDotWidth); }
        }
        #endregion

        #endregion

        #region Tools
        /// <summary>
        /// 检测点是否在EditRect内
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="editRect"></param>
        /// <returns></returns>
        public static bool PointInEditRect(Point pt, EditRect8 editRect)
        {
            // A null selection contains no point.
            if (editRect == null)
                return false;

            // Grips are tested first because they reach beyond Rect by half their width.
            // Rectangle.Contains excludes the right and bottom edges.
            if (PointInEditPoints(pt, editRect))
                return true;

            return editRect.Rect.Contains(pt);
        }

        /// <summary>
        /// 检测点是否在点击区域内
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="editRect"></param>
        /// <returns></returns>
        public static bool PointInEditPoints(Point pt, EditRect8 editRect)
        {
            if (editRect == null)
                return false;
            if (
                editRect.LeftTopRect.Contains(pt) ||
                editRect.LeftBottomRect.Contains(pt) ||

                editRect.RightTopRect.Contains(pt) ||
                editRect.RightBottomRect.Contains(pt) ||

                editRect.MidLeftRect.Contains(pt) ||
                editRect.MidRightRect.Contains(pt) ||

                editRect.MidTopRect.Contains(pt) ||
                editRect.MidBottomRect.Contains(pt)
                )
                return true;

            return false;
        }

        private static Rectangle Point2Rect(Point pt, float diameter)
        {
            // Example: width 7 gives offset 3 and size 7, so the point is the square's centre
            // pixel; width 6.5 truncates to offset 3 and size 6.
            int offSet = (int)(diameter / 2F);
            int conDiameter = (int)diameter;
            return new Rectangle(pt.X - offSet, pt.Y - offSet, conDiameter, conDiameter);
        }
        #endregion
    }
}
