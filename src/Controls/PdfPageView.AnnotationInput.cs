/*
 * Turns mouse, keyboard and double-click input on a PDF page view into annotation drafts by
 * driving a state machine held in AnnotationStatus. Each shape moves through Begin, Selecting,
 * Selected and EndSelected states. Mouse-down and mouse-up place points, mouse-move updates the
 * floating point and repaints, and the shape's OnEnd handler builds the annotation. Point fields
 * such as linePoint1/linePoint2, polygonPoints, cloudPoints and the pencil stroke lists are shared
 * between these handlers and the paint helpers, so each handler must leave them consistent for the
 * next event. Holding the additional key constrains points to squares or 45-degree directions, and
 * OnEndCloud shows how a finished draft becomes a page annotation with its control and a restored
 * tool.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

using WUL.Ctrls;
using WUL.Forms;
using WUL.Localization;

using PdfEditor.BLL;
using PdfEditor.Base;
using PdfEditor.Controls.AnnotationCtrls;
using PdfEditor.Forms;
using PdfEditor.Utils;

namespace PdfEditor.Controls {
    /// <summary>
    /// PDF页视图
    /// </summary>
    public partial class PdfPageView : GUserControl {

        #region 标注

        /// <summary>
        /// Paints the arrow preview once the first point is placed, passing arrowPoint2 before
        /// arrowPoint1 to LineAnnotation.DrawArrow. In BeginSelectArrowPoint and
        /// SelectingArrowPoint1 nothing is drawn. Any status outside the five arrow states throws,
        /// so this may only be called while an arrow is being placed.
        /// </summary>
        private void DrawArrow(SkinPaintEventArgs e) {
            Point p2 = arrowPoint2;
            Point p1 = arrowPoint1;
            switch (AnnotationStatus) {
                case AnnotationEditStatus.SelectedArrowPoint1:
                case AnnotationEditStatus.SelectingArrowPoint2:
                case AnnotationEditStatus.EndSelectedArrowPoint:
                    using (Pen pen = new Pen(ArrowDefProperty.Color, ArrowDefProperty.BorderStyleWidth)) {
                        LineAnnotation.DrawArrow(e.Graphics, pen, p2, p1);
                    }
                    break;
                case AnnotationEditStatus.BeginSelectArrowPoint:
                case AnnotationEditStatus.SelectingArrowPoint1:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("AnnotationStatus");
            }
        }
        /// <summary>
        /// Draws the ink preview. pencilPath holds the strokes already converted on mouse-up, and
        /// pencilArcPoints holds the stroke still being dragged. Statuses other than the three
        /// listed draw nothing.
        /// </summary>
        private void DrawPencilArcs(SkinPaintEventArgs e) {
            switch (AnnotationStatus) {
                case AnnotationEditStatus.DrawingArc:
                    using (Pen pen = new Pen(InkDefProperty.Color, InkDefProperty.BorderStyleWidth)) {
                        if (pencilPath != null) { e.Graphics.DrawPath(pen, pencilPath); }
                        if (pencilArcPoints != null) {
                            for (int i = 0; i < pencilArcPoints.Count; i++) {
                                // DrawCurve is only attempted with more than two points, so a
                                // stroke of one or two points shows nothing until the mouse moves
                                // further.
                                if (pencilArcPoints.Count > 2) {
                                    e.Graphics.DrawCurve(pen, pencilArcPoints.ToArray());
                                }
                            }
                        }
                    }
                    break;
                case AnnotationEditStatus.DrawedArc:
                case AnnotationEditStatus.DrawedWithPencil:
                    if (pencilPath != null) {
                        using (Pen pen = new Pen(InkDefProperty.Color, InkDefProperty.BorderStyleWidth)) {
                            e.Graphics.DrawPath(pen, pencilPath);
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Mouse-down does one of two things. From a Begin state it starts a shape and seeds both
        /// points with the click, so the preview starts at zero size. From a Selected...Point1
        /// state it moves to the second-point state, so the following mouse-up places that point.
        /// Polygon, polyline and cloud clicks stage a candidate point in a temp field, and mouse-up
        /// commits it to the list.
        /// </summary>
        private void OnMouseDownAnnotationEdit(MouseEventArgs e) {
            switch (AnnotationStatus) {
                case AnnotationEditStatus.BeginSelectLinePoint:
                    linePoint1 = linePoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectingLinePoint1;
                    break;
                case AnnotationEditStatus.SelectedLinePoint1:
                    AnnotationStatus = AnnotationEditStatus.SelectingLinePoint2;
                    break;
                case AnnotationEditStatus.BeginSelectRectPoint:
                    rectPoint1 = rectPoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectingRectPoint1;
                    break;
                case AnnotationEditStatus.SelectedRectPoint1:
                    AnnotationStatus = AnnotationEditStatus.SelectingRectPoint2;
                    break;
                case AnnotationEditStatus.BeginSelectEllipesPoint:
                    ellipesPoint1 = ellipesPoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectingEllipesPoint1;
                    break;
                case AnnotationEditStatus.SelectedEllipesPoint1:
                    AnnotationStatus = AnnotationEditStatus.SelectingEllipesPoint2;
                    break;
                case AnnotationEditStatus.BeginSelectArrowPoint:
                    arrowPoint1 = arrowPoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectingArrowPoint1;
                    break;
                case AnnotationEditStatus.SelectedArrowPoint1:
                    AnnotationStatus = AnnotationEditStatus.SelectingArrowPoint2;
                    break;
                // Each polygon gets a fresh list, so points from an earlier draft are not carried
                // over.
                case AnnotationEditStatus.BeginSelectPolygonPoint:
                    polygonPoints = new List2<PointF>();
                    polygonTempPoint = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectingPolygonPoint;
                    break;
                case AnnotationEditStatus.SelectedPolygonPoint:
                    // The staged candidate is the result of GetSmartPoint over the points placed
                    // so far, not the raw click.
                    polygonTempPoint = GetSmartPoint(polygonPoints, e.Location);
                    AnnotationStatus = AnnotationEditStatus.SelectingPolygonPoint;
                    break;
                // Unlike the polygon case, this clears the existing list instead of creating one,
                // so polygonPoints must already exist when the polyline tool starts.
                case AnnotationEditStatus.BeginSelectPolygonLinePoint:
                    polygonPoints.Clear();
                    polygonTempPoint = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectingPolygonLinePoint;
                    break;
                case AnnotationEditStatus.SelectedPolygonLinePoint:
                    polygonTempPoint = GetSmartPoint(polygonPoints, e.Location);
                    AnnotationStatus = AnnotationEditStatus.SelectingPolygonLinePoint;
                    break;
                case AnnotationEditStatus.BeginSelectCloudPoint:
                    cloudPoints = new List2<PointF>();
                    cloudTempPoint = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectingCloudPoint;
                    break;
                case AnnotationEditStatus.SelectedCloudPoint:
                    cloudTempPoint = GetSmartPoint(cloudPoints, (PointF)e.Location);
                    AnnotationStatus = AnnotationEditStatus.SelectingCloudPoint;
                    break;
                case AnnotationEditStatus.BeginSelectFreeTextPoint:
                    freeTextPoint1 = freeTextPoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectingFreeTextPoint1;
                    break;
                // A bubble needs only one click, so its draft ends on mouse-down.
                case AnnotationEditStatus.BeginSelectBubblePosition:
                    AnnotationStatus = AnnotationEditStatus.EndSelectedBubbelPosition;
                    OnEndBubble(e);
                    break;
                case AnnotationEditStatus.BeginSelectUnderlineText:
                    markupTextPoint1 = markupTextPoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectingUnderlineText;
                    break;
                case AnnotationEditStatus.BeginSelectStrikeoutText:
                    markupTextPoint1 = markupTextPoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectingStrikeoutText;
                    break;
                case AnnotationEditStatus.BeginSelectHighlightText:
                    markupTextPoint1 = markupTextPoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectingHighlightText;
                    break;
                // Starting a pencil session empties any previously converted path and begins a new
                // stroke list whose first stroke holds the press point. The same list object is
                // stored in pencilArcs, so points later added to pencilArcPoints also appear
                // there.
                case AnnotationEditStatus.BeginDrawWithPencil:
                    if (pencilPath != null) { pencilPath.Reset(); }
                    pencilArcs = new List<List<PointF>>();
                    pencilArcPoints = new List2<PointF>();
                    pencilArcPoints.Add(e.Location);
                    pencilArcs.Add(pencilArcPoints);
                    AnnotationStatus = AnnotationEditStatus.DrawingArc;
                    break;
                // Each further press after a finished stroke begins another stroke in the same
                // session.
                case AnnotationEditStatus.DrawedArc:
                    pencilArcPoints = new List2<PointF>();
                    pencilArcPoints.Add(e.Location);
                    pencilArcs.Add(pencilArcPoints);
                    AnnotationStatus = AnnotationEditStatus.DrawingArc;
                    break;
                // A press while a text selection is already in progress restarts that selection at
                // the click.
                case AnnotationEditStatus.SelectingUnderlineText:
                case AnnotationEditStatus.SelectingStrikeoutText:
                case AnnotationEditStatus.SelectingHighlightText:
                    markupTextPoint1 = markupTextPoint2 = e.Location;
                    break;
                // Erasing acts on the press and again on every move.
                case AnnotationEditStatus.Erasing:
                    OnErase(e);
                    break;
            }
        }
        /// <summary>
        /// Mouse-up places the point being dragged and advances the status. For a second point it
        /// sets the EndSelected status first and then calls the shape's OnEnd handler. Statuses not
        /// handled here leave isInvalidate false, so no repaint is queued.
        /// </summary>
        private void OnMouseUpAnnotationEdit(MouseEventArgs e) {
            bool isInvalidate = true;
            switch (AnnotationStatus) {
                // A release with no movement since the press places the first point, and the next
                // press moves to the second-point state (click, move, click). If the mouse moved,
                // mouse-move has already switched to SelectingLinePoint2, so press, drag and
                // release draws the whole line in one gesture. Rectangle, ellipse and arrow follow
                // the same pattern.
                case AnnotationEditStatus.SelectingLinePoint1:
                    linePoint1 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectedLinePoint1;
                    break;
                case AnnotationEditStatus.SelectingLinePoint2:
                    linePoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.EndSelectedLinePoint;
                    OnEndLine(e);
                    break;
                case AnnotationEditStatus.SelectingRectPoint1:
                    rectPoint1 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectedRectPoint1;
                    break;
                case AnnotationEditStatus.SelectingRectPoint2:
                    rectPoint2 = e.Location;
                    // With the additional key held, the final corner is squared against the first,
                    // matching what mouse-move previewed.
                    if (IsAdditionalKeyDown) {
                        AdjustSquarePoint(rectPoint1, ref rectPoint2);
                    }
                    AnnotationStatus = AnnotationEditStatus.EndSelectedRectPoint;
                    OnEndRectangel(e);
                    break;
                case AnnotationEditStatus.SelectingEllipesPoint1:
                    ellipesPoint1 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectedEllipesPoint1;
                    break;
                case AnnotationEditStatus.SelectingEllipesPoint2:
                    ellipesPoint2 = e.Location;
                    if (IsAdditionalKeyDown) {
                        AdjustSquarePoint(ellipesPoint1, ref ellipesPoint2);
                    }
                    AnnotationStatus = AnnotationEditStatus.EndSelectedEllipesPoint;
                    OnEndEllipes(e);
                    break;
                // The staged point is committed. Once more than two points exist and the newest
                // equals the first exactly, the outline counts as closed and is finished at once.
                case AnnotationEditStatus.SelectingPolygonPoint:
                    polygonPoints.Add(polygonTempPoint);
                    AnnotationStatus = AnnotationEditStatus.SelectedPolygonPoint;
                    if (polygonPoints.Count > 2 && polygonPoints[0] == polygonPoints[polygonPoints.Count - 1]) {
                        OnEndPolygon(EventArgs.Empty);
                    }
                    break;
                // Polylines never close by themselves; they end through double-click or the
                // context menu.
                case AnnotationEditStatus.SelectingPolygonLinePoint:
                    polygonPoints.Add(polygonTempPoint);
                    AnnotationStatus = AnnotationEditStatus.SelectedPolygonLinePoint;
                    break;
                case AnnotationEditStatus.SelectingArrowPoint1:
                    arrowPoint1 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectedArrowPoint1;
                    break;
                case AnnotationEditStatus.SelectingArrowPoint2:
                    arrowPoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.EndSelectedArrowPoint;
                    OnEndArrow(e);
                    break;
                case AnnotationEditStatus.SelectingCloudPoint:
                    cloudPoints.Add(cloudTempPoint);
                    // The status is set to SelectedCloudPoint only when the cloud is not finished,
                    // because OnEndCloud itself resets the status to InitStatus.
                    if (cloudPoints.Count > 2 && cloudPoints[0] == cloudPoints[cloudPoints.Count - 1]) {
                        OnEndCloud(EventArgs.Empty);
                    } else {
                        AnnotationStatus = AnnotationEditStatus.SelectedCloudPoint;
                    }
                    break;
                // A stroke of two or more points is converted by LibAnnotationMgr.ConvertInkList
                // and added to pencilPath with connect set to false, so each stroke stays a
                // separate figure rather than being joined to the previous one.
                case AnnotationEditStatus.DrawingArc:
                    if (pencilArcPoints.Count > 1) {
                        GraphicsPath gp = LibAnnotationMgr.ConvertInkList(pencilArcPoints);
                        if (pencilPath == null) { pencilPath = new GraphicsPath(); }
                        if (gp != null && gp.PointCount > 1) { pencilPath.AddPath(gp, false); }
                    } else {
                        // 每次mouseUp后,pencilArcPoints只释放数据,不new一个新实例,重用该实例. 但如果是孤立点(没移动的点),则将该实例加进集合, 所以要在此清除该实例,在接下来的mouseDown中new一个新实例
                        if (pencilArcs.Count > 0) { pencilArcs.RemoveAt(pencilArcs.Count - 1); }
                        pencilArcPoints.Clear();
                    }
                    AnnotationStatus = AnnotationEditStatus.DrawedArc;
                    break;
                // Free text ends on release whether or not the mouse moved, so a plain click
                // leaves freeTextPoint2 equal to freeTextPoint1 when OnEndFreeText runs.
                case AnnotationEditStatus.SelectingFreeTextPoint1:
                case AnnotationEditStatus.SelectingFreeTextPoint2:
                    AnnotationStatus = AnnotationEditStatus.EndSelectedFreeTextPoint;
                    OnEndFreeText(e);
                    break;
                case AnnotationEditStatus.SelectingBubblePosition:
                    AnnotationStatus = AnnotationEditStatus.EndSelectedBubbelPosition;
                    OnEndBubble(e);
                    break;
                // The release point closes the text range that mouse-move has been selecting
                // before OnEndUnderlineText is called.
                case AnnotationEditStatus.SelectingUnderlineText:
                    markupTextPoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.EndSelectedUnderlineText;
                    OnEndUnderlineText(e);
                    break;
                case AnnotationEditStatus.SelectingStrikeoutText:
                    markupTextPoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.EndSelectedStrikeoutText;
                    OnEndStrikeoutText(e);
                    break;
                case AnnotationEditStatus.SelectingHighlightText:
                    markupTextPoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.EndSelectedHighlightText;
                    OnEndHighlightText(e);
                    break;
                default: isInvalidate = false; break;
            }
            if (isInvalidate) { Invalidate(); }
        }
        /// <summary>
        /// Mouse-move updates the floating second point or the staged candidate for the current
        /// shape and repaints. The first move after pressing on a first point switches to the
        /// second-point state, which is what lets mouse-up finish a dragged shape. The Begin-text,
        /// bubble and DrawedArc states are listed so they still repaint, while unlisted states skip
        /// the repaint.
        /// </summary>
        private void OnMouseMoveAnnotationEdit(MouseEventArgs e) {
            bool isInvalidate = true;
            switch (AnnotationStatus) {
                case AnnotationEditStatus.SelectingLinePoint1:
                    linePoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectingLinePoint2;
                    break;
                case AnnotationEditStatus.SelectedLinePoint1:
                case AnnotationEditStatus.SelectingLinePoint2:
                    linePoint2 = e.Location;
                    // AdjustLinePoint snaps the floating end to the nearest 45-degree direction
                    // from the first point.
                    if (IsAdditionalKeyDown) {
                        AdjustLinePoint(linePoint1, ref linePoint2);
                    }
                    break;
                case AnnotationEditStatus.SelectingRectPoint1:
                    rectPoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectingRectPoint2;
                    break;
                case AnnotationEditStatus.SelectedRectPoint1:
                case AnnotationEditStatus.SelectingRectPoint2:
                    rectPoint2 = e.Location;
                    if (IsAdditionalKeyDown) {
                        AdjustSquarePoint(rectPoint1, ref rectPoint2);
                    }
                    break;
                case AnnotationEditStatus.SelectingEllipesPoint1:
                    ellipesPoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectingEllipesPoint2;
                    break;
                case AnnotationEditStatus.SelectedEllipesPoint1:
                case AnnotationEditStatus.SelectingEllipesPoint2:
                    ellipesPoint2 = e.Location;
                    if (IsAdditionalKeyDown) {
                        AdjustSquarePoint(ellipesPoint1, ref ellipesPoint2);
                    }
                    break;
                case AnnotationEditStatus.SelectingPolygonPoint:
                case AnnotationEditStatus.SelectedPolygonPoint:
                    Point polygonTempPoint2 = e.Location;
                    // Snapping is measured from the last committed vertex, rounded up with
                    // Point.Ceiling because AdjustLinePoint works on Point. With no vertex yet
                    // there is nothing to snap to.
                    if (IsAdditionalKeyDown && polygonPoints.Count > 0) {
                        AdjustLinePoint(Point.Ceiling(polygonPoints[polygonPoints.Count - 1]), ref polygonTempPoint2);
                    }
                    polygonTempPoint = GetSmartPoint(polygonPoints, polygonTempPoint2);
                    break;
                case AnnotationEditStatus.SelectingPolygonLinePoint:
                case AnnotationEditStatus.SelectedPolygonLinePoint:
                    Point polygonTempPoint3 = e.Location;
                    if (IsAdditionalKeyDown && polygonPoints.Count > 0) {
                        AdjustLinePoint(Point.Ceiling(polygonPoints[polygonPoints.Count - 1]), ref polygonTempPoint3);
                    }
                    polygonTempPoint = GetSmartPoint(polygonPoints, polygonTempPoint3);
                    break;
                case AnnotationEditStatus.SelectingArrowPoint1:
                    arrowPoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectingArrowPoint2;
                    break;
                case AnnotationEditStatus.SelectedArrowPoint1:
                case AnnotationEditStatus.SelectingArrowPoint2:
                    arrowPoint2 = e.Location;
                    if (IsAdditionalKeyDown) {
                        AdjustLinePoint(arrowPoint1, ref arrowPoint2);
                    }
                    break;
                case AnnotationEditStatus.SelectingCloudPoint:
                case AnnotationEditStatus.SelectedCloudPoint:
                    Point cloudTempPoint2 = e.Location;
                    if (IsAdditionalKeyDown && cloudPoints.Count > 0) {
                        AdjustLinePoint(Point.Ceiling(cloudPoints[cloudPoints.Count - 1]), ref cloudTempPoint2);
                    }
                    cloudTempPoint = GetSmartPoint(cloudPoints, (PointF)cloudTempPoint2);
                    break;
                // Every move while drawing appends a raw point to the current stroke; conversion
                // waits until mouse-up.
                case AnnotationEditStatus.DrawingArc:
                    pencilArcPoints.Add(e.Location);
                    break;
                case AnnotationEditStatus.SelectingFreeTextPoint1:
                    freeTextPoint2 = e.Location;
                    AnnotationStatus = AnnotationEditStatus.SelectingFreeTextPoint2;
                    break;
                case AnnotationEditStatus.SelectedFreeTextPoint1:
                case AnnotationEditStatus.SelectingFreeTextPoint2:
                    freeTextPoint2 = e.Location;
                    break;
                case AnnotationEditStatus.BeginSelectUnderlineText:
                case AnnotationEditStatus.BeginSelectStrikeoutText:
                case AnnotationEditStatus.BeginSelectHighlightText:
                    break;
                case AnnotationEditStatus.SelectingUnderlineText:
                case AnnotationEditStatus.SelectingStrikeoutText:
                case AnnotationEditStatus.SelectingHighlightText:
                    // Each move reselects from the press point to the cursor through the page's
                    // TextReader and stores the text and its regions. The regions stay empty if
                    // GetRefRegn reports failure, and isSelectedText becomes true only for
                    // non-empty text. Without a TextReader, nothing is selected and the regions
                    // remain cleared.
                    markupTextPoint2 = e.Location;
                    selectedTextRegns.Clear();
                    List<Regn> regns = new List<Regn>();
                    TextReader _tr = this.TextReader;
                    if (_tr != null) {
                        _tr.Select(markupTextPoint1, markupTextPoint2);
                        selectedText = _tr.GetSelectedString();
                        if (_tr.GetRefRegn(ref regns)) {
                            selectedTextRegns = regns;
                        }
                        isSelectedText = !string.IsNullOrEmpty(selectedText);
                        Invalidate();
                    }
                    break;
                case AnnotationEditStatus.SelectingBubblePosition:
                    break;
                case AnnotationEditStatus.DrawedArc:
                    break;
                case AnnotationEditStatus.Erasing:
                    OnErase(e);
                    break;
                default: isInvalidate = false; break;
            }
            if (isInvalidate) { Invalidate(); }
        }
        /// <summary>
        /// Double-click finishes polylines, polygons, clouds and pencil sessions, reading the
        /// status through PageStatus.AnnotationStatus.
        /// </summary>
        private void OnDoubleClickAnnotationEdit(EventArgs e) {
            if (PageStatus.AnnotationStatus == AnnotationEditStatus.SelectingPolygonLinePoint || PageStatus.AnnotationStatus == AnnotationEditStatus.SelectedPolygonLinePoint) {
                OnEndPolygonLine(e);
            } else if (PageStatus.AnnotationStatus == AnnotationEditStatus.DrawedArc || PageStatus.AnnotationStatus == AnnotationEditStatus.DrawingArc) {
                // 双击误操作时，重置半成品对象,并退出当前工作模式，恢复上一次的工作模式
                if (pencilArcPoints.Count < 2) {
                    // In WinForms the second press of a double-click raises MouseDown before
                    // DoubleClick. In DrawedArc that press opens a one-point stroke, which is
                    // dropped here so it does not end up in the ink.
                    pencilArcPoints.Clear();
                    pencilArcs.RemoveAt(pencilArcs.Count - 1);
                }
                // The status becomes DrawedWithPencil before OnEndPencil runs. Afterwards the tool
                // returns to OldToolType and the preview path is emptied for the next session.
                PageStatus.AnnotationStatus = AnnotationEditStatus.DrawedWithPencil;
                OnEndPencil(e);
                CurrMouseDownElementType = MouseDownElementType.Annot;
                PageStatus.ToolType = PageStatus.OldToolType;
                if (pencilPath != null) { pencilPath.Reset(); }
            } else if (PageStatus.AnnotationStatus == AnnotationEditStatus.SelectingPolygonPoint || PageStatus.AnnotationStatus == AnnotationEditStatus.SelectedPolygonPoint) {
                OnEndPolygon(e);
            } else if (PageStatus.AnnotationStatus == AnnotationEditStatus.SelectingCloudPoint || PageStatus.AnnotationStatus == AnnotationEditStatus.SelectedCloudPoint) {
                OnEndCloud(e);
            }
        }
        /// <summary>
        /// Only Escape is handled. In InitStatus it returns the tool to OldReadType. In pencil
        /// states it finishes the drawn ink rather than discarding it and also returns to
        /// OldReadType; both of these return early. Polygon and polyline drafts are cancelled
        /// through the context menu's cancel handler, and they and every other status then fall
        /// through to a repaint and a switch back to OldToolType.
        /// </summary>
        private void OnKeyDownAnnotationEdit(KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                switch (AnnotationStatus) {
                    case AnnotationEditStatus.InitStatus:
                        PageStatus.ToolType = PageStatus.OldReadType;
                        return;
                    case AnnotationEditStatus.DrawingArc:
                    case AnnotationEditStatus.DrawedArc:
                    case AnnotationEditStatus.DrawedWithPencil:
                        PageStatus.AnnotationStatus = AnnotationEditStatus.DrawedWithPencil;
                        OnEndPencil(e);
                        CurrMouseDownElementType = MouseDownElementType.Annot;
                        PageStatus.ToolType = PageStatus.OldReadType;
                        return;
                    case AnnotationEditStatus.SelectingPolygonPoint:
                    case AnnotationEditStatus.SelectedPolygonPoint:
                    case AnnotationEditStatus.SelectingPolygonLinePoint:
                    case AnnotationEditStatus.SelectedPolygonLinePoint:
                        tsmiCancel_Click(null, null);
                        break;
                    default:
                        break;
                }
                Invalidate();
                PageStatus.ToolType = PageStatus.OldToolType;
            }
        }
        private void OnKeyUpAnnotationEdit(KeyEventArgs e) { }
        /// <summary>
        /// Shows the draft context menu only for multi-point and pencil drafts. Finish is enabled
        /// once there is enough to build from: two points for a polygon, polyline or cloud, or at
        /// least one kept stroke for ink.
        /// </summary>
        private void OnRightClickAnnotationEdit(MouseEventArgs e) {
            switch (AnnotationStatus) {
                case AnnotationEditStatus.SelectingPolygonPoint:
                case AnnotationEditStatus.SelectedPolygonPoint:
                case AnnotationEditStatus.SelectingPolygonLinePoint:
                case AnnotationEditStatus.SelectedPolygonLinePoint:
                    tsmiFinish.Enabled = polygonPoints.Count >= 2;
                    // PointToScreen converts the control-relative click, so the menu opens at the
                    // cursor.
                    cmsDraf.Show(PointToScreen(e.Location));
                    break;
                case AnnotationEditStatus.SelectingCloudPoint:
                case AnnotationEditStatus.SelectedCloudPoint:
                    tsmiFinish.Enabled = cloudPoints.Count >= 2;
                    cmsDraf.Show(PointToScreen(e.Location));
                    break;
                case AnnotationEditStatus.BeginDrawWithPencil:
                case AnnotationEditStatus.DrawingArc:
                case AnnotationEditStatus.DrawedArc:
                    tsmiFinish.Enabled = pencilArcs.Count > 0;
                    cmsDraf.Show(PointToScreen(e.Location));
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Constrains modifyPoint to a square with basePoint by shortening the longer side to the
        /// length of the shorter, keeping its direction from the base. Example: base (0,0) and
        /// modify (30,-10) give h = 30 and v = 10, so X becomes 0 + 10 and the point is (10,-10).
        /// Equal distances already form a square and are left unchanged.
        /// </summary>
        private void AdjustSquarePoint(Point basePoint, ref Point modifyPoint) {
            int hDistance = Math.Abs(modifyPoint.X - basePoint.X);
            int vDistance = Math.Abs(modifyPoint.Y - basePoint.Y);
            if (hDistance > vDistance) {
                modifyPoint.X = modifyPoint.X > basePoint.X ? basePoint.X + vDistance : basePoint.X - vDistance;
            } else if (hDistance < vDistance) {
                modifyPoint.Y = modifyPoint.Y > basePoint.Y ? basePoint.Y + hDistance : basePoint.Y - hDistance;
            }
        }
        /// <summary>
        /// Moves modifyPoint onto the horizontal, vertical or diagonal line through basePoint that
        /// is nearest its direction. Identical points need no change and return at once.
        /// </summary>
        private void AdjustLinePoint(Point basePoint, ref Point modifyPoint) {
            if (basePoint == modifyPoint) {
                return;
            }
            double radian = Math.Atan2(basePoint.Y - modifyPoint.Y, basePoint.X - modifyPoint.X);
            int angle = (int)GraphUtil.Radian2Angle(radian);
            // The angle is rounded to a multiple of 45 and then brought into 0..359. For example,
            // -163 gives round(-3.62) × 45 = -180, and adding 360 gives 180, so the horizontal
            // case sets Y to basePoint.Y.
            angle = (int)(System.Math.Round(angle / 45.0) * 45);
            angle %= 360;
            if (angle < 0) { angle += 360; }
            switch (angle) {
                case 0:// 横
                case 180:
                    modifyPoint.Y = basePoint.Y;
                    break;
                case 45:// 斜,从左上到右下
                case 225:
                    // Keeps X and moves Y onto the slope-1 line through the base. Example: base
                    // (10,10) and modify (20,18) give Y = 20 - 10 + 10 = 20.
                    modifyPoint.Y = modifyPoint.X - basePoint.X + basePoint.Y;
                    break;
                case 90:// 竖
                case 270:
                    modifyPoint.X = basePoint.X;
                    break;
                case 135:// 斜,从左下到右上
                case 315:
                    // Keeps Y and moves X onto the slope -1 line, where X + Y equals basePoint.X +
                    // basePoint.Y. Example: base (10,10) and modify (5,18) give X = -18 + 20 = 2.
                    modifyPoint.X = -modifyPoint.Y + (basePoint.Y + basePoint.X);
                    break;
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// Builds a cloud-style polygon annotation from cloudPoints, adds it to the page and to the
        /// view's controls, then resets the cloud tool. Fewer than three points are ignored, and
        /// the draft is left as it is.
        /// </summary>
        private void OnEndCloud(EventArgs e) {
            if (cloudPoints.Count < 3) { return; }
            // The vertex list is closed by repeating the first point only when needed, so a cloud
            // already closed on mouse-up does not get a duplicate end point.
            if (cloudPoints[0] != cloudPoints[cloudPoints.Count - 1]) { cloudPoints.Add(cloudPoints[0]); }

            // All styling comes from CloudDefProperty. The author is the current system user name
            // and the subject a localised string.
            PolygonAnnotation polygonAnnotation = new PolygonAnnotation(AnnotationType.Polygon);
            polygonAnnotation.ParentPage = LibPdfPage.ClrPage;
            polygonAnnotation.ClrConvertTools = LibPdfPage.ClrConvertTools;
            polygonAnnotation.PolyIntent = PolyIntent.PolygonCloud;
            polygonAnnotation.Vertices = cloudPoints;
            polygonAnnotation.Author = CommonTools.GetCurrentSysUserName();
            polygonAnnotation.Subject = ML.GetText("Info_AnnotName_Cloud", "Cloud");
            GeneralAnnotProperty gap = CloudDefProperty;
            polygonAnnotation.BorderStyleType = gap.BorderStyleType;
            polygonAnnotation.BorderStyleWidth = gap.BorderStyleWidth;
            polygonAnnotation.BorderStyleDash = gap.BorderStyleDashArray;
            polygonAnnotation.BorderEffect = gap.BorderEffect;
            polygonAnnotation.BorderEffectIntensity = gap.BorderEffectIntensity;
            polygonAnnotation.Color = gap.Color;
            polygonAnnotation.InnerColor = gap.InnerColor;
            polygonAnnotation.Alpha = gap.Alpha;

            // CloseCloudPath is switched on only while the path is generated and switched off
            // again afterwards, so the flag does not stay set on AnnotationPath for later uses.
            polygonAnnotation.AnnotationPath.CloseCloudPath = true;
            currentPath = polygonAnnotation.AnnotationPath.GraphicsPathFromCloud(polygonAnnotation);
            polygonAnnotation.PolygonPath = currentPath;
            polygonAnnotation.AnnotationPath.CloseCloudPath = false;
            // GetBounds with a pen widens the result by the stroke, so the annotation rect covers
            // the outline's thickness; the identity Matrix leaves coordinates unchanged.
            RectangleF rect = currentPath.GetBounds(new Matrix(), Pens.Red);//发现itext很容易出错,故用GetBounds
            polygonAnnotation.Rect = rect;
            polygonAnnotation.PopupAnnot.ParentPage = LibPdfPage.ClrPage;
            // The popup's default rectangle is placed from the bounds' top-left corner, rounded up
            // to whole pixels.
            polygonAnnotation.PopupAnnot.Rect = GetAnnotDefPopRect(Point.Ceiling(rect.Location));

            LibPdfPage.AddAnnotation(polygonAnnotation);

            // A PdfPolygonCtrl is created for the new annotation and added to GControls, so the
            // annotation gets its own control on the view.
            PdfPolygonCtrl pdfPolygonCtrl = new PdfPolygonCtrl();
            pdfPolygonCtrl.PolygonAnnotation = polygonAnnotation;
            GControls.Add(pdfPolygonCtrl);

            // Status, mouse-down element type and tool are restored and the staged point is
            // cleared before OnAnnotFinished is raised with the new annotation.
            AnnotationStatus = AnnotationEditStatus.InitStatus;
            CurrMouseDownElementType = MouseDownElementType.Annot;
            PageStatus.ToolType = PageStatus.OldReadType;

            cloudTempPoint = PointF.Empty;
            OnAnnotFinished(new AnnotFinishArgs(polygonAnnotation));
        }

        #endregion
    }
}
