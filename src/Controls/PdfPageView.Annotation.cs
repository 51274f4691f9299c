/*
 * Finishes annotation gestures on a PDF page view. Each OnEnd handler builds one annotation from
 * the points, text regions or strokes gathered while the user drew, and copies its style from the
 * matching default-property object. It also sets the author, a localized subject and a popup rect,
 * then adds the annotation to LibPdfPage. The handler then wraps it in a control added to
 * GControls, resets the drawing fields it used, and raises OnAnnotFinished as its final step. The
 * rest of the file erases ink under the pointer, snaps points to nearby vertices, shows controls
 * for all annotations on the page, hides the caret when leaving free-text entry, and cancels an
 * unfinished gesture from the context menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using WUL.Ctrls;
using WUL.Localization;
using PdfEditor.Base;
using PdfEditor.Utils;
using PdfEditor.Controls.AnnotationCtrls;
using PdfEditor.BLL;

namespace PdfEditor.Controls
{
    /// <summary>
    /// 批注功能
    /// </summary>
    public partial class PdfPageView : GUserControl
    {
        #region private Method
        /// <summary>
        /// Builds a closed polygon from the vertices in polygonPoints, styled from
        /// PolygonDefProperty. With fewer than three points it returns at once and leaves every
        /// field as it was.
        /// </summary>
        private void OnEndPolygon(EventArgs e)
        {
            if (polygonPoints.Count < 3)
            {
                return;
            }
            // Closes the ring by appending the first vertex when the last one differs. This
            // changes polygonPoints itself. Example: clicks A, B, C become A, B, C, A, while a
            // list already ending in A is left alone.
            if (polygonPoints[0]!=polygonPoints[polygonPoints.Count-1])
            {
                polygonPoints.Add(polygonPoints[0]);
            }
            PolygonAnnotation polygon = new PolygonAnnotation(AnnotationType.Polygon)
            {
                ParentPage = this.LibPdfPage.ClrPage,
                ClrConvertTools = this.LibPdfPage.ClrConvertTools,
                PolyIntent = PolyIntent.PolygonDimension
            };
            // Vertices is given the polygonPoints list, including any closing vertex appended
            // above.
            polygon.Vertices = this.polygonPoints;
            //note
            polygon.Author = CommonTools.GetCurrentSysUserName();
            polygon.Subject = ML.GetText("Info_AnnotName_Polygon", "Polygon");

            // Border type, width, dash pattern, border effect, both colours and opacity all come
            // from PolygonDefProperty, so a new polygon starts in the current default polygon
            // style.
            var property = this.PolygonDefProperty;
            polygon.BorderStyleType = property.BorderStyleType;
            polygon.BorderStyleWidth = property.BorderStyleWidth;
            polygon.BorderStyleDash = property.BorderStyleDashArray;
            polygon.BorderEffect = property.BorderEffect;
            polygon.Color = property.Color;
            polygon.InnerColor = property.InnerColor;
            polygon.Alpha = property.Alpha;
            polygon.PopupAnnot.ParentPage = this.LibPdfPage.ClrPage;
            // The popup is placed from the annotation rect's corner rounded up by Point.Ceiling.
            // For example, (10.2, 5.7) becomes (11, 6) before GetAnnotDefPopRect builds the popup
            // rect from it.
            polygon.PopupAnnot.Rect = GetAnnotDefPopRect(Point.Ceiling(polygon.Rect.Location));
           
            // The annotation is added to the page before its control is created, so the control
            // wraps an annotation that already belongs to LibPdfPage.
            LibPdfPage.AddAnnotation(polygon);

            PdfPolygonCtrl polygonCtrl = new PdfPolygonCtrl()
            {
                PolygonAnnotation = polygon
            };
            this.GControls.Add(polygonCtrl);
            // Resetting the edit status and marking the mouse-down element as an annotation ends
            // the drawing gesture.
            this.AnnotationStatus = AnnotationEditStatus.InitStatus;
            this.CurrMouseDownElementType = MouseDownElementType.Annot;

            // Finishing hands the tool back to OldReadType, unlike cancelling, which restores
            // OldToolType.
            this.PageStatus.ToolType = this.PageStatus.OldReadType;
            this.polygonTempPoint = PointF.Empty;

            // The finish event fires only after the annotation, its control and the page status
            // are all in place, so listeners see the completed state.
            this.OnAnnotFinished(new AnnotFinishArgs(polygon));
        }

        /// <summary>
        /// Builds a polyline from polygonPoints with PolyLineDimension intent. Unlike OnEndPolygon
        /// it checks no minimum point count and appends no closing vertex, so the vertices stay
        /// exactly as clicked.
        /// </summary>
        private void OnEndPolygonLine(EventArgs e)
        {
            // The end status is recorded on PageStatus before the annotation is built. InitStatus
            // is applied later through this view's AnnotationStatus property.
            this.PageStatus.AnnotationStatus = AnnotationEditStatus.EndSelectedPolygonLinePoint;

            var polyLine = new PolygonAnnotation(AnnotationType.PolyLine)
            {
                ParentPage = this.LibPdfPage.ClrPage,
                ClrConvertTools = this.LibPdfPage.ClrConvertTools,
                PolyIntent = PolyIntent.PolyLineDimension
            };
            polyLine.Vertices = this.polygonPoints;
            //note
            polyLine.Author = CommonTools.GetCurrentSysUserName();
            polyLine.Subject = ML.GetText("Info_AnnotName_PolyLine", "PolyLine");

            var property = this.PolylineDefProperty;
            // Polylines take start and end ending styles from PolylineDefProperty, as lines and
            // arrows do. No border effect is copied for them.
            polyLine.StartEndingStyle = property.StartPointEndingStyle;
            polyLine.EndEndingStyle = property.EndPointEndingStyle;

            polyLine.BorderStyleType = property.BorderStyleType;
            polyLine.BorderStyleWidth = property.BorderStyleWidth;
            polyLine.BorderStyleDash = property.BorderStyleDashArray;
            polyLine.Color = property.Color;
            polyLine.InnerColor = property.InnerColor;
            polyLine.Alpha = property.Alpha;
            polyLine.PopupAnnot.ParentPage = this.LibPdfPage.ClrPage;
            polyLine.PopupAnnot.Rect = GetAnnotDefPopRect(Point.Ceiling(polyLine.Rect.Location));
            
            // The order here matches the polygon: add the annotation to the page, then wrap it in
            // a control, then reset the status.
            LibPdfPage.AddAnnotation(polyLine);

            PdfPolygonCtrl polygonLineCtrl = new PdfPolygonCtrl()
            {
                PolygonAnnotation = polyLine
            };
            this.GControls.Add(polygonLineCtrl);
            this.AnnotationStatus = AnnotationEditStatus.InitStatus;
            this.CurrMouseDownElementType = MouseDownElementType.Annot;

            this.PageStatus.ToolType = this.PageStatus.OldReadType;
            // polygonTempPoint goes back to PointF.Empty once the polyline exists, as it does
            // after a polygon.
            this.polygonTempPoint = PointF.Empty;

            this.OnAnnotFinished(new AnnotFinishArgs(polyLine));
        }

        /// <summary>
        /// Creates a free-text box from freeTextPoint1 and freeTextPoint2. The frame is styled from
        /// FreeTextDefProperty and the text from the global font config, and the box is opened for
        /// typing straight away.
        /// </summary>
        private void OnEndFreeText(MouseEventArgs e)
        {
            FreeTextAnnotation freeText = new FreeTextAnnotation()
            {
                ParentPage = this.LibPdfPage.ClrPage,
                ClrConvertTools = this.LibPdfPage.ClrConvertTools,
                FreeTextIntent = FreeTextIntent.FreeText
            };
            var fontConfig = Config.Instance.font;

            // If both points are equal (a click without a drag), the box gets TextBoxDefSize
            // anchored at that point. Otherwise GraphUtil.DoublePoint2Rect spans the box between
            // the two points. Example: equal points at (50, 80) give a rect at (50, 80) with the
            // default size.
            freeText.Rect = freeTextPoint1 == freeTextPoint2 ? new RectangleF(freeTextPoint1, this.TextBoxDefSize) : GraphUtil.DoublePoint2Rect(freeTextPoint1, freeTextPoint2);
            //note
            freeText.Author = CommonTools.GetCurrentSysUserName();
            freeText.Subject = ML.GetText("Info_AnnotName_FreeText", "Free Text");

            var property = this.FreeTextDefProperty;
            freeText.BorderStyleType = property.BorderStyleType;
            freeText.BorderStyleWidth = property.BorderStyleWidth;
            freeText.BorderStyleDash = property.BorderStyleDashArray;
            freeText.BorderEffect = property.BorderEffect;
            freeText.Color = property.Color;
            freeText.InnerColor = property.InnerColor;
            freeText.Alpha = property.Alpha;
            // DefaultStyle and TextAttr both use the configured textbox font. TextAttr also takes
            // the configured size and colour, with the style fixed to regular.
            freeText.DefaultStyle = fontConfig.TxtboxFont;
            freeText.TextAttr = new TextAttr(
                fontConfig.TxtboxFont,
                FontStyle.Regular,
                fontConfig.TxtboxFontSize,
                fontConfig.TextboxFontColor);
            
            // Free text is added through AddFreetextAnnot together with its TextAttr, rather than
            // through the AddAnnotation call the other shapes use.
            LibPdfPage.AddFreetextAnnot(freeText, freeText.TextAttr);
            
            PdfFreeTextCtrl freeTextCtrl = new PdfFreeTextCtrl()
            {
                FreeTextAnnotation = freeText
            };
            this.GControls.Add(freeTextCtrl);
            // Edit mode and select-all are applied only after the control is in GControls, so the
            // initial text is selected and the first keystroke replaces it.
            freeTextCtrl.EditMode = FreeTextEditMode.TextEdit;
            freeTextCtrl.SelectAllText();
            this.AnnotationStatus = AnnotationEditStatus.InitStatus;
            this.CurrMouseDownElementType = MouseDownElementType.Annot;

            // The tool goes back to OldReadType, as after the other shapes.
            this.PageStatus.ToolType = this.PageStatus.OldReadType;

            this.OnAnnotFinished(new AnnotFinishArgs(freeText));
        }

        /// <summary>
        /// Drops a sticky-note annotation at the mouse-up point, sized by BubbleDefSize from
        /// AppSetting. Only colour and opacity come from TextAnnotDefProperty.
        /// </summary>
        private void OnEndBubble(MouseEventArgs e)
        {
            TextAnnotation bubble = new TextAnnotation()
            {
                ParentPage = this.LibPdfPage.ClrPage,
                ClrConvertTools = this.LibPdfPage.ClrConvertTools,
                TextName = TextName.Comment
            };
            bubble.Rect = new RectangleF(e.Location, AppSetting.Insance.BubbleDefSize);
            //note
            bubble.Author = CommonTools.GetCurrentSysUserName();
            bubble.Subject = ML.GetText("Info_AnnotName_Text", "Sticky Note");

            var property = this.TextAnnotDefProperty;
            bubble.Color = property.Color;
            bubble.Alpha = property.Alpha;
            // Unlike the other shapes, the popup starts open, and the control's popup is made
            // visible once the control is added, so the note's popup shows at once.
            bubble.PopupAnnot.IsOpen = true;
            bubble.PopupAnnot.ParentPage = this.LibPdfPage.ClrPage;
            bubble.PopupAnnot.Rect = GetAnnotDefPopRect(Point.Ceiling(bubble.Rect.Location));
            
            LibPdfPage.AddAnnotation(bubble);
            
            PdfBubbleCtrl bubbleCtrl = new PdfBubbleCtrl()
            {
                TextAnnotation = bubble
            };
            this.GControls.Add(bubbleCtrl);
            bubbleCtrl.PopupAnnotCtrl.Visible = true;
            this.AnnotationStatus = AnnotationEditStatus.InitStatus;
            this.CurrMouseDownElementType = MouseDownElementType.Annot;

            this.PageStatus.ToolType = this.PageStatus.OldReadType;

            this.OnAnnotFinished(new AnnotFinishArgs(bubble));
        }

        /// <summary>
        /// Builds an arrow-intent line annotation from the two points recorded by the arrow tool,
        /// styled from ArrowDefProperty.
        /// </summary>
        private void OnEndArrow(MouseEventArgs e)
        {
            LineAnnotation lineArrow = new LineAnnotation()
            {
                ParentPage = this.LibPdfPage.ClrPage,
                ClrConvertTools = this.LibPdfPage.ClrConvertTools,
                LineIntent = LineIntent.LineArrow
            };
            // The points are swapped compared with OnEndLine: the annotation starts at arrowPoint2
            // and ends at arrowPoint1. StartEndingStyle therefore applies at arrowPoint2 and
            // EndEndingStyle at arrowPoint1.
            lineArrow.StartPoint = this.arrowPoint2;
            lineArrow.EndPoint = this.arrowPoint1;
            //note
            lineArrow.Author = CommonTools.GetCurrentSysUserName();
            lineArrow.Subject = ML.GetText("Info_AnnotName_Arrow", "Arrow");

            var property = this.ArrowDefProperty;
            lineArrow.StartEndingStyle = property.StartPointEndingStyle;
            lineArrow.EndEndingStyle = property.EndPointEndingStyle;

            lineArrow.BorderStyleType = property.BorderStyleType;
            lineArrow.BorderStyleWidth = property.BorderStyleWidth;
            lineArrow.BorderStyleDash = property.BorderStyleDashArray;
            lineArrow.Color = property.Color;
            lineArrow.InnerColor = property.InnerColor;
            lineArrow.Alpha = property.Alpha;
            lineArrow.PopupAnnot.ParentPage = this.LibPdfPage.ClrPage;
            // The popup is placed from the rect's corner, read after both end points are set.
            lineArrow.PopupAnnot.Rect = GetAnnotDefPopRect(Point.Ceiling(lineArrow.Rect.Location));
            
            LibPdfPage.AddAnnotation(lineArrow);
            
            PdfLineCtrl lineArrowCtrl = new PdfLineCtrl()
            {
                LineAnnotation = lineArrow
            };
            this.GControls.Add(lineArrowCtrl);
            this.AnnotationStatus = AnnotationEditStatus.InitStatus;
            this.CurrMouseDownElementType = MouseDownElementType.Annot;

            this.PageStatus.ToolType = this.PageStatus.OldReadType;
            // Both arrow points are set back to Point.Empty so the next arrow begins from an empty
            // pair.
            this.arrowPoint1 = this.arrowPoint2 = Point.Empty;

            this.OnAnnotFinished(new AnnotFinishArgs(lineArrow));
        }

        /// <summary>
        /// Builds an ellipse annotation whose rect is what GraphUtil.DoublePoint2Rect gives for the
        /// two drag points. Its style, including the border effect, comes from EllipesDefProperty.
        /// </summary>
        private void OnEndEllipes(MouseEventArgs e)
        {
            // The rect is computed before the annotation exists and is then assigned as its Rect.
            var rect = GraphUtil.DoublePoint2Rect(ellipesPoint1, ellipesPoint2);

            EllipesAnnotation ellipes = new EllipesAnnotation()
            {
                ParentPage = this.LibPdfPage.ClrPage,
                ClrConvertTools = this.LibPdfPage.ClrConvertTools
            };
            ellipes.Rect = rect;
            //note
            ellipes.Author = CommonTools.GetCurrentSysUserName();
            ellipes.Subject = ML.GetText("Info_AnnotName_Circle", "Oval");

            var property = this.EllipesDefProperty;
            ellipes.BorderStyleType = property.BorderStyleType;
            ellipes.BorderStyleWidth = property.BorderStyleWidth;
            ellipes.BorderStyleDash = property.BorderStyleDashArray;
            ellipes.BorderEffect = property.BorderEffect;
            ellipes.Color = property.Color;
            ellipes.InnerColor = property.InnerColor;
            ellipes.Alpha = property.Alpha;
            ellipes.PopupAnnot.ParentPage = this.LibPdfPage.ClrPage;
            ellipes.PopupAnnot.Rect = GetAnnotDefPopRect(Point.Ceiling(ellipes.Rect.Location));
            
            LibPdfPage.AddAnnotation(ellipes);
            
            PdfEllipesCtrl ellipesCtrl = new PdfEllipesCtrl()
            {
                EllipesAnnotation = ellipes
            };
            this.GControls.Add(ellipesCtrl);
            this.AnnotationStatus = AnnotationEditStatus.InitStatus;
            this.CurrMouseDownElementType = MouseDownElementType.Annot;

            this.PageStatus.ToolType = this.PageStatus.OldReadType;
            // Both drag points return to Point.Empty after the ellipse is made.
            this.ellipesPoint1 = this.ellipesPoint2 = Point.Empty;

            this.OnAnnotFinished(new AnnotFinishArgs(ellipes));
        }

        /// <summary>
        /// Builds a rectangle annotation spanning rectPoint1 and rectPoint2, styled from
        /// RectAnnotDefProperty, including the border effect.
        /// </summary>
        private void OnEndRectangel(MouseEventArgs e)
        {
            RectangleAnnotation rectangle = new RectangleAnnotation()
            {
                ParentPage = this.LibPdfPage.ClrPage,
                ClrConvertTools = this.LibPdfPage.ClrConvertTools
            };
            rectangle.Rect = GraphUtil.DoublePoint2Rect(rectPoint1, rectPoint2);
            rectangle.Author = CommonTools.GetCurrentSysUserName();
            rectangle.Subject = ML.GetText("Info_AnnotName_Square", "Rectangle");

            var property = this.RectAnnotDefProperty;
            rectangle.BorderStyleType = property.BorderStyleType;
            rectangle.BorderStyleWidth = property.BorderStyleWidth;
            rectangle.BorderStyleDash = property.BorderStyleDashArray;
            rectangle.BorderEffect = property.BorderEffect;
            rectangle.Color = property.Color;
            rectangle.InnerColor = property.InnerColor;
            rectangle.Alpha = property.Alpha;
            rectangle.PopupAnnot.ParentPage = this.LibPdfPage.ClrPage;
            rectangle.PopupAnnot.Rect = GetAnnotDefPopRect(Point.Ceiling(rectangle.Rect.Location));
            
            LibPdfPage.AddAnnotation(rectangle);
            
            PdfRectangleCtrl rectangleCtrl = new PdfRectangleCtrl()
            {
                RectangleAnnotation = rectangle
            };
            this.GControls.Add(rectangleCtrl);
            this.AnnotationStatus = AnnotationEditStatus.InitStatus;
            this.CurrMouseDownElementType = MouseDownElementType.Annot;

            this.PageStatus.ToolType = this.PageStatus.OldReadType;
            // The drag points are emptied only after the rect has been read from them.
            this.rectPoint1 = this.rectPoint2 = Point.Empty;

            this.OnAnnotFinished(new AnnotFinishArgs(rectangle));
        }

        /// <summary>
        /// Builds a line annotation with LineDimension intent that runs from linePoint1 to
        /// linePoint2 in drawing order. Its ending styles come from LineDefProperty.
        /// </summary>
        private void OnEndLine(MouseEventArgs e)
        {
            LineAnnotation line = new LineAnnotation()
            {
                ParentPage = this.LibPdfPage.ClrPage,
                ClrConvertTools = this.LibPdfPage.ClrConvertTools,
                LineIntent = LineIntent.LineDimension
            };
            line.StartPoint = this.linePoint1;
            line.EndPoint = this.linePoint2;
            //note
            line.Author = CommonTools.GetCurrentSysUserName();
            line.Subject = ML.GetText("Info_AnnotName_Line", "Line");

            var property = this.LineDefProperty;
            line.StartEndingStyle = property.StartPointEndingStyle;
            line.EndEndingStyle = property.EndPointEndingStyle;

            line.BorderStyleType = property.BorderStyleType;
            line.BorderStyleWidth = property.BorderStyleWidth;
            line.BorderStyleDash = property.BorderStyleDashArray;
            line.Color = property.Color;
            line.InnerColor = property.InnerColor;
            line.Alpha = property.Alpha;
            line.PopupAnnot.ParentPage = this.LibPdfPage.ClrPage;
            line.PopupAnnot.Rect = GetAnnotDefPopRect(Point.Ceiling(line.Rect.Location));
            
            LibPdfPage.AddAnnotation(line);
            
            PdfLineCtrl lineCtrl = new PdfLineCtrl()
            {
                LineAnnotation = line
            };
            this.GControls.Add(lineCtrl);
            this.AnnotationStatus = AnnotationEditStatus.InitStatus;
            this.CurrMouseDownElementType = MouseDownElementType.Annot;

            this.PageStatus.ToolType = this.PageStatus.OldReadType;
            // Both line points are emptied once the line is made.
            this.linePoint1 = this.linePoint2 = Point.Empty;

            this.OnAnnotFinished(new AnnotFinishArgs(line));
        }

        /// <summary>
        /// Turns the strokes gathered in pencilArcs into one ink annotation. Unlike the shape
        /// handlers, it leaves AnnotationStatus, the mouse-down element type and ToolType
        /// unchanged.
        /// </summary>
        private void OnEndPencil(EventArgs e)
        {
            // There is nothing to make when there are no strokes, or only one stroke with no
            // points. In that case it returns with all buffers kept.
            if (this.pencilArcs.Count == 0 || (this.pencilArcs.Count == 1 && this.pencilArcs[0].Count == 0))
            {
                return;
            }

            InkAnnotation ink = new InkAnnotation()
            {
                ParentPage = this.LibPdfPage.ClrPage,
                ClrConvertTools = this.LibPdfPage.ClrConvertTools
            };
            // The ink geometry comes from pencilArcs, while the bounds below come from pencilPath.
            ink.InkPath = new PdfInk(pencilArcs);
            //note
            ink.Author = CommonTools.GetCurrentSysUserName();
            ink.Subject = ML.GetText("Info_AnnotName_Ink", "Pencil");
            var property = this.InkDefProperty;
            ink.BorderStyleWidth = property.BorderStyleWidth;
            ink.Color = property.Color;
            ink.Alpha = property.Alpha;
            // pencilPath gathers strokes until the ink is finished or cancelled. A
            // new path with fewer than two points is not added, so a lone click adds nothing to
            // the bounds.
            GraphicsPath path = LibAnnotationMgr.ConvertInkList(this.pencilArcPoints);
            if (this.pencilPath == null)
            {
                // pencilPath is created lazily here. Cancel also checks it for null before
                // resetting it.
                this.pencilPath = new GraphicsPath();
            }
            if (path != null && path.PointCount > 1)
            {
                this.pencilPath.AddPath(path, false);
            }

            using (Pen backPen = new Pen(Color.Red, (float)property.BorderStyleWidth))
            {
                // The bounds come from the whole of pencilPath widened by the border width.
                // Strokes from earlier drawings are not in it, since it is reset once the ink is made.
                ink.Rect = this.pencilPath.GetBounds(new System.Drawing.Drawing2D.Matrix(), backPen);
            }

            ink.PopupAnnot.ParentPage = this.LibPdfPage.ClrPage;
            // The popup position depends on the widened bounds computed just above.
            ink.PopupAnnot.Rect = GetAnnotDefPopRect(Point.Ceiling(ink.Rect.Location));
            
            LibPdfPage.AddAnnotation(ink);
            
            PdfInkCtrl inkCtrl = new PdfInkCtrl()
            {
                InkAnnotation = ink
            };
            this.GControls.Add(inkCtrl);
            // The point, stroke and path buffers are emptied only after the ink, its bounds and
            // its control exist, because the bounds were read from pencilPath.
            this.pencilArcPoints.Clear();
            this.pencilArcs.Clear();
            this.pencilPath.Reset();

            this.OnAnnotFinished(new AnnotFinishArgs(ink));
        }

        /// <summary>
        /// Turns the current text selection into a highlight annotation and returns its control, or
        /// null when no text is selected.
        /// </summary>
        private PdfHighlightCtrl OnEndHighlightText(MouseEventArgs e)
        {
            this.AnnotationStatus = AnnotationEditStatus.EndSelectedHighlightText;

            HighlightAnnotation highlightAnnotation = null;
            PdfHighlightCtrl highlightCtrl = null;
            // A highlight needs isSelectedText set and at least one region in selectedTextRegns.
            // Otherwise no annotation is made and nothing is raised.
            if ((this.isSelectedText && this.selectedTextRegns != null) && this.selectedTextRegns.Count != 0)
            {
                highlightAnnotation = new HighlightAnnotation()
                {
                    ParentPage = this.LibPdfPage.ClrPage,
                    ClrConvertTools = this.LibPdfPage.ClrConvertTools
                };
                // The setter copies the region list, so it may be cleared below.
                highlightAnnotation.QuardRectList = this.selectedTextRegns;
                // The annotation rect is the area Regn.GetRegnsRect derives from all the quads, so
                // a selection spread over several lines gets one enclosing rect.
                highlightAnnotation.Rect = Regn.GetRegnsRect(highlightAnnotation.QuardRectList.ToArray());
                //note
                highlightAnnotation.Author = CommonTools.GetCurrentSysUserName();
                highlightAnnotation.Subject = ML.GetText("Info_AnnotName_Hightlight", "Highlight");

                var property = this.HighlightDefProperty;
                // Color and InnerColor both get the default highlight colour.
                highlightAnnotation.InnerColor = highlightAnnotation.Color = property.Color;
                highlightAnnotation.Alpha = property.Alpha;
                highlightAnnotation.PopupAnnot.ParentPage = this.LibPdfPage.ClrPage;
                highlightAnnotation.PopupAnnot.Rect = GetAnnotDefPopRect(Point.Ceiling(highlightAnnotation.Rect.Location));
                
                LibPdfPage.AddAnnotation(highlightAnnotation);
                
                highlightCtrl = new PdfHighlightCtrl()
                {
                    HighlightAnnotation = highlightAnnotation
                };
                this.GControls.Add(highlightCtrl);
                // The selection flag is cleared and the regions emptied, so the next selection
                // starts fresh.
                this.isSelectedText = false;
                selectedTextRegns.Clear();

                this.OnAnnotFinished(new AnnotFinishArgs(highlightAnnotation));
            }
            // The status goes to BeginSelectHighlightText whether or not a highlight was made,
            // leaving the highlight tool ready for another selection.
            this.AnnotationStatus = AnnotationEditStatus.BeginSelectHighlightText;

            this.CurrMouseDownElementType = MouseDownElementType.Annot;
            return highlightCtrl;
        }

        /// <summary>
        /// Same flow as the highlight for a strikeout, without a return value. Only colour and
        /// opacity come from StrikeOutDefProperty.
        /// </summary>
        private void OnEndStrikeoutText(MouseEventArgs e)
        {
            this.AnnotationStatus = AnnotationEditStatus.EndSelectedStrikeoutText;
            StrikeOutAnnotation strikeOut = null;
            if (this.isSelectedText)
            {
                if (this.selectedTextRegns != null && this.selectedTextRegns.Count != 0)
                {
                    strikeOut = new StrikeOutAnnotation()
                    {
                        ParentPage = this.LibPdfPage.ClrPage,
                        ClrConvertTools = this.LibPdfPage.ClrConvertTools
                    };
                    // As with the highlight, the setter copies the region list cleared below.
                    strikeOut.QuardRectList = this.selectedTextRegns;
                    strikeOut.Rect = Regn.GetRegnsRect(strikeOut.QuardRectList.ToArray());
                    //note
                    strikeOut.Author = CommonTools.GetCurrentSysUserName();
                    strikeOut.Subject = ML.GetText("Info_AnnotName_StrikeOut", "Strikethrough");

                    var property = this.StrikeOutDefProperty;
                    strikeOut.Color = property.Color;
                    strikeOut.Alpha = property.Alpha;
                    strikeOut.PopupAnnot.ParentPage = this.LibPdfPage.ClrPage;
                    strikeOut.PopupAnnot.Rect = GetAnnotDefPopRect(Point.Ceiling(strikeOut.Rect.Location));
                    
                    LibPdfPage.AddAnnotation(strikeOut);
                    
                    var strikeOutCtrl = new PdfStrikethroughCtrl()
                    {
                        StrikeOutAnnotation = strikeOut
                    };
                    this.GControls.Add(strikeOutCtrl);
                    this.isSelectedText = false;
                    this.selectedTextRegns.Clear();

                    this.OnAnnotFinished(new AnnotFinishArgs(strikeOut));
                }
            }
            // Whatever the outcome, the status returns to BeginSelectStrikeoutText for the next
            // selection.
            this.AnnotationStatus = AnnotationEditStatus.BeginSelectStrikeoutText;

            this.CurrMouseDownElementType = MouseDownElementType.Annot;
        }

        /// <summary>
        /// Same flow as the strikeout for an underline, styled from UnderlineDefProperty.
        /// </summary>
        private void OnEndUnderlineText(MouseEventArgs e)
        {
            this.AnnotationStatus = AnnotationEditStatus.EndSelectedUnderlineText;
            UnderLineAnnotation underline = null;
            if (this.isSelectedText)
            {
                if ((this.selectedTextRegns != null) && (this.selectedTextRegns.Count != 0))
                {
                    underline = new UnderLineAnnotation()
                    {
                        ParentPage = this.LibPdfPage.ClrPage,
                        ClrConvertTools = this.LibPdfPage.ClrConvertTools
                    };
                    // The setter copies the region list cleared below.
                    underline.QuardRectList = this.selectedTextRegns;
                    underline.Rect = Regn.GetRegnsRect(underline.QuardRectList.ToArray());
                    //note
                    underline.Author = CommonTools.GetCurrentSysUserName();
                    underline.Subject = ML.GetText("Info_AnnotName_Underline", "Underline");

                    var property = this.UnderlineDefProperty;
                    underline.Color = property.Color;
                    underline.Alpha = property.Alpha;
                    underline.PopupAnnot.ParentPage = this.LibPdfPage.ClrPage;
                    underline.PopupAnnot.Rect = GetAnnotDefPopRect(Point.Ceiling(underline.Rect.Location));
                    
                    LibPdfPage.AddAnnotation(underline);
                    
                    var underlineCtrl = new PdfUnderlineCtrl
                    {
                        UnderLineAnnotation = underline
                    };
                    this.GControls.Add(underlineCtrl);
                    this.isSelectedText = false;
                    this.selectedTextRegns.Clear();

                    this.OnAnnotFinished(new AnnotFinishArgs(underline));
                }
            }
            // The status returns to BeginSelectUnderlineText even when no underline was made.
            this.AnnotationStatus = AnnotationEditStatus.BeginSelectUnderlineText;

            this.CurrMouseDownElementType = MouseDownElementType.Annot;
        }

        /// <summary>
        /// Ink eraser for a mouse event. It acts only while the mouse button is down, and only on
        /// ink annotations whose rect contains the pointer.
        /// </summary>
        void OnErase(MouseEventArgs e)
        {
            var point = e.Location;
            if (this.isMouseDown)
            {
                var annots = this.AnnotsInPage;
                if (annots != null && annots.Count > 0)
                {
                    foreach (var annot in annots)
                    {
                        // Null entries and every annotation type other than Ink are skipped.
                        if (annot == null || annot.AnnotType != AnnotationType.Ink)
                            continue;
                        var rect = annot.Rect;
                        if (!rect.Contains(point))
                            continue;
                        var inkAnnot = (InkAnnotation)annot;
                        // AnnotsInPage wraps the annotations anew on every pass, so the handler
                        // goes on a fresh ink path and each VectorChanged calls ModifyAnnotation once.
                        inkAnnot.InkPath.VectorChanged += (sender, e2) =>
                        {
                            this.LibPdfPage.ModifyAnnotation(inkAnnot);
                        };

                        // Erase is applied at the pointer with EraseRadius. The shape is then
                        // rebuilt from whatever arcs InkPath still holds.
                        inkAnnot.InkPath.Erase(point, this.EraseRadius);
                        // The new path skips null arcs and arcs with fewer than two points, as
                        // OnEndPencil does for a new stroke.
                        var path = new GraphicsPath();
                        
                        foreach (var list in inkAnnot.InkPath.Arcs)
                        {
                            if( list != null && list.Count > 1 )
                                path.AddPath(LibAnnotationMgr.ConvertInkList(list), false);
                        }

                        inkAnnot.InkGraphicsPath = path; //增加此句后不显示InkAnnotation属性InkGraphicsPath为null的错误
                        // The bounds are recomputed with the annotation's own border width, in the
                        // same way OnEndPencil sizes a new ink.
                        using (Pen backPen = new Pen(Color.Red, (float)annot.BorderStyleWidth))
                        {
                            inkAnnot.Rect = path.GetBounds(new System.Drawing.Drawing2D.Matrix(), backPen);
                        }
                        
                        // The ink is deleted when no arc is left, when the only arc has fewer than
                        // two points, or when its rect is 2 units or less in either direction.
                        // Example: a leftover stroke with bounds 1.5 wide and 40 tall is deleted.
                        if (inkAnnot.InkPath.Arcs.Count == 0 ||
                            inkAnnot.InkPath.Arcs.Count == 1 && inkAnnot.InkPath.Arcs[0].Count < 2 ||
                            inkAnnot.Rect.Width <= 2 || inkAnnot.Rect.Height <= 2
                        )
                        { //清除后墨迹批注下所有墨迹线条都消除以后，直接删除该墨迹批注
                            LibAnnotationMgr.DeleteAnnot(inkAnnot);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Snaps a point to a known vertex. It returns the first entry in list order within
        /// SmartDistance, not the nearest one. Example: if points[2] is 3 units away and points[5]
        /// is 1 unit away, and both are within SmartDistance, points[2] wins. A null or empty list
        /// returns the point unchanged.
        /// </summary>
        private PointF GetSmartPoint(IList<PointF> points, PointF point)
        {
            if (points != null && points.Count > 0)
            {
                for (int i = 0; i < points.Count; i++)
                {
                    var distance = GraphUtil.DistancePointToPoint(point, points[i]);
                    if (distance <= SmartDistance)
                    {
                        return points[i];
                    }
                }
            }

            return point;
        }

        /// <summary>
        /// Replaces the current annotation controls with one control per annotation on the page,
        /// skipping null entries and links.
        /// </summary>
        private void SelectAllAnnotations()
        {
            this.ClearAnnotControls();
            var annotations = this.LibPdfPage.GetAnnotationList();
            if (annotations != null && annotations.Count > 0)
            {
                foreach (var annot in annotations)
                {
                    if (annot == null || annot.AnnotType == AnnotationType.Link)
                        continue;
                    var annotCtrl = PdfAnnotation.FromAnnotation(annot);
                    this.GControls.Add(annotCtrl);
                }
                // The selection object wraps the first entry of the list as returned by
                // GetAnnotationList.
                this.CurrentSelectObj = new SelectObject(annotations[0]);
            }
            else
            {
                // A page with no annotations leaves the selection empty.
                this.CurrentSelectObj = SelectObject.Empty;
            }
        }

        /// <summary>
        /// Hides the caret when the status leaves the two free-text point states for any other
        /// state. A move between those two states keeps the caret, and a null CaretControl is
        /// skipped.
        /// </summary>
        private void OnAnnotationStatusChanging(AnnotationEditStatus orgStatus, AnnotationEditStatus newStatus)
        {
            if (orgStatus == AnnotationEditStatus.EndSelectedFreeTextPoint ||
                orgStatus == AnnotationEditStatus.BeginSelectFreeTextPoint)
            {
                if (newStatus != AnnotationEditStatus.EndSelectedFreeTextPoint &&
                    newStatus != AnnotationEditStatus.BeginSelectFreeTextPoint)
                {
                    if (this.CaretControl != null)
                    {
                        this.CaretControl.Hide();
                    }
                }
            }
        }

        /// <summary>
        /// Cancel menu action. It discards the unfinished gesture for the current status and always
        /// repaints the view.
        /// </summary>
        private void tsmiCancel_Click(object sender, EventArgs e)
        {
            switch (this.AnnotationStatus)
            {
                case AnnotationEditStatus.SelectingPolygonPoint:
                case AnnotationEditStatus.SelectedPolygonPoint:
                    // Pending polygon vertices are dropped, and the tool returns to OldToolType
                    // rather than the OldReadType used on finish.
                    polygonPoints.Clear();
                    this.AnnotationStatus = AnnotationEditStatus.CancelSelectPolygonPoint;
                    this.PageStatus.ToolType = this.PageStatus.OldToolType;
                    break;

                case AnnotationEditStatus.SelectingPolygonLinePoint:
                case AnnotationEditStatus.SelectedPolygonLinePoint:
                    // The polyline shares polygonPoints with the polygon, so cancelling it clears
                    // the same list.
                    this.polygonPoints.Clear();
                    this.AnnotationStatus = AnnotationEditStatus.CancelSelectPolygonLinePoint;
                    this.PageStatus.ToolType = this.PageStatus.OldToolType;
                    break;

                case AnnotationEditStatus.SelectingCloudPoint:
                case AnnotationEditStatus.SelectedCloudPoint:
                    // Cloud gestures keep their own list, cloudPoints, which is cleared here.
                    this.cloudPoints.Clear();
                    this.AnnotationStatus = AnnotationEditStatus.CancelSelectCloudPoint;
                    this.PageStatus.ToolType = this.PageStatus.OldToolType;
                    break;

                // For pencil states, the stroke buffers and path are cleared and the tool
                // restored, but AnnotationStatus is left unchanged.
                case AnnotationEditStatus.BeginDrawWithPencil:
                case AnnotationEditStatus.DrawingArc:
                case AnnotationEditStatus.DrawedArc:
                    this.pencilArcs.Clear();
                    this.pencilArcPoints.Clear();
                    // pencilPath is created only by OnEndPencil, so it may still be null here.
                    if (this.pencilPath != null) this.pencilPath.Reset();
                    this.PageStatus.ToolType = this.PageStatus.OldToolType;
                    break;

                // These end, cancel and begin states fall through to default and change nothing,
                // apart from the repaint below.
                case AnnotationEditStatus.EndSelectedPolygonPoint:
                case AnnotationEditStatus.CancelSelectPolygonPoint:

                case AnnotationEditStatus.BeginSelectPolygonLinePoint:

                case AnnotationEditStatus.EndSelectedCloudPoint:
                case AnnotationEditStatus.CancelSelectCloudPoint:

                default:
                    break;
            }

            // The repaint runs for every status, so any preview of the discarded gesture is
            // redrawn away.
            this.Invalidate();
        }
        #endregion
    }
}
