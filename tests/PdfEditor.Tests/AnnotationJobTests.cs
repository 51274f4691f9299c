using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfEditor.Base;
using PdfEditor.BLL;
using PdfEditor.Controls;
using PdfEditor.Controls.AnnotationCtrls;
using PdfEditor.Controls.GraphicCtrls;
using PdfEditor.Forms;
using WUL.Ctrls;
using Xunit;

namespace PdfEditor.Tests
{
    /// <summary>
    /// Links, notes and text boxes, text markup, drawing markups, pencil and eraser, and annotation
    /// properties/pop-ups/delete through the ribbon handlers and the mouse on the page view; added annotations
    /// are saved and read back from the file.
    /// </summary>
    public class AnnotationJobTests
    {
        static EditorForm Open(string name)
        {
            return Gui.Open(TestPdf.Make(name, "Page one hello world text", "Page two", "Page three"));
        }

        static PdfPageView Page(EditorForm form)
        {
            return Gui.Field<PdfListView>(form, "pdfListView").Items[0];
        }

        /// <summary>A point of the page view given in PDF points from the page's top left.</summary>
        static Point At(PdfPageView view, float x, float y)
        {
            return new Point((int)(x * view.Width / 612f), (int)(y * view.Height / 792f));
        }

        static MouseEventArgs Mouse(Point p, MouseButtons button = MouseButtons.Left)
        {
            return new MouseEventArgs(button, 1, p.X, p.Y, 0);
        }

        /// <summary>Presses at the first point, moves through the others and releases at the last, then clicks, as the mouse does.</summary>
        static void Drag(PdfPageView view, params Point[] points)
        {
            Gui.Call(view, "OnMouseDown", Mouse(points[0]));
            foreach (Point p in points.Skip(1))
                Gui.Call(view, "OnMouseMove", Mouse(p));
            Point end = points[points.Length - 1];
            Gui.Call(view, "OnMouseUp", Mouse(end));
            Gui.Call(view, "OnClick", Mouse(end));
            Gui.Pump(50);
        }

        /// <summary>Whether the page as shown (its rendered image) is red at p.</summary>
        static bool IsRed(PdfPageView view, Point p)
        {
            var image = (Bitmap)view.PageImage;
            if (image == null) return false;
            Color c = image.GetPixel(p.X, p.Y);
            return c.R > 200 && c.G < 100 && c.B < 100;
        }

        static List<Annotation> Annots(PdfPageView view)
        {
            return view.LibPdfPage.GetAnnotationList();
        }

        /// <summary>Saves a copy of the form's document, opens it as the program does and checks the first page's annotations.</summary>
        static void SavedAndReopened(EditorForm form, string name, Action<List<Annotation>> check)
        {
            string path = Path.Combine(TestPdf.Dir, name);
            Assert.Equal(0, form.EditorProj.Document.SaveAsFile(path));
            var proj = new EditorProj();
            Assert.Equal(0, proj.LoadFile(path, ""));
            check(proj.Document.Pages[0].GetAnnotationList());
            proj.Document.CloseFile();
        }

        static void CloseWithoutSaving(EditorForm form)
        {
            Gui.WithDialogs(() => Gui.Close(form), d => Gui.Press(d, "No"));
        }

        [Fact]
        public void LinkToAPageIsMadeFollowedEditedAndDeleted()
        {
            EditorForm form = Open("link.pdf");
            PdfPageView view = Page(form);
            Gui.Click(form, "rbInsertLink_Click");
            Point a = At(view, 100, 400), b = At(view, 300, 450), inside = At(view, 200, 425);
            Gui.WithDialogs(() => Drag(view, a, b), d =>
            {
                GEdit page = Gui.Field<GEdit>(d, "edtPageNum");
                page.Text = "3";
                Gui.Call(d, "edtPageNum_KeyUp", page, new KeyEventArgs(Keys.Return));
                Gui.Pump(200);
                Gui.Click(d, "btnSetLink_Click");
            });
            LinkAnnotation link = Annots(view).OfType<LinkAnnotation>().Single();
            Assert.Equal(LinkType.Target, link.LinkType);
            Assert.Equal(3, link.LinkTargetPageIndex);

            // Follow it with a click in the Select tool.
            Gui.Click(form, "rbHomeSelTxt_Click");
            Drag(view, inside);
            Gui.Until(() => form.EditorProj.CurPageIndex == 2);
            SavedAndReopened(form, "link-saved.pdf", list =>
                Assert.Equal(3, list.OfType<LinkAnnotation>().Single().LinkTargetPageIndex));

            // Back on page 1, edit it into a web link (double click in link mode), then delete it with the Delete key.
            Gui.Click(form, "btnFirstPage_Click");
            view = Page(form);
            Gui.Click(form, "rbHomeEditLink_Click");
            Gui.Call(view, "OnMouseMove", Mouse(inside, MouseButtons.None));
            Drag(view, inside);
            var seen = Gui.WithDialogs(() => Gui.Call(view, "OnDoubleClick", Mouse(inside)), d =>
            {
                Gui.Field<GEdit>(d, "txtUrl").Text = "http://localhost/help";
                Gui.Click(d, "btnSetLink_Click");
            });
            Assert.Single(seen);
            link = Annots(view).OfType<LinkAnnotation>().Single();
            Assert.Equal(LinkType.URI, link.LinkType);
            Assert.Equal("http://localhost/help", link.ActionUri);
            Gui.Call(form, "SysShorCutAfterLoad", new KeyEventArgs(Keys.Delete));
            Assert.Empty(Annots(view).OfType<LinkAnnotation>());
            CloseWithoutSaving(form);
        }

        [Fact]
        public void PagesPaintedWhileSaveAsReopensTheFileDrawNothingOfTheClosedDocument()
        {
            EditorForm form = Open("link-saveas.pdf");
            PdfPageView view = Page(form);
            Gui.Click(form, "rbHomeEditLink_Click");
            // What Save As does on its worker thread before the page views are rebuilt: the finished save makes the
            // page list anew, the reopen closes the document; the window paints in between.
            form.EditorProj.Document.InitPageList();
            form.EditorProj.CloseFile();
            using (var bmp = new Bitmap(view.Width, view.Height))
            using (Graphics g = Graphics.FromImage(bmp))
                Gui.Call(view, "OnPaint", new WUL.Forms.SkinPaintEventArgs(g));
            Gui.Close(form);
        }

        [Fact]
        public void StickyNoteAndTextBoxKeepWhatIsTyped()
        {
            EditorForm form = Open("note.pdf");
            PdfPageView view = Page(form);
            Gui.Click(form, "rbHomeInsNote_Click");
            Drag(view, At(view, 100, 300));
            PdfPopupAnnotCtrl popup = view.GControls.OfType<PdfPopupAnnotCtrl>().Single();
            Assert.True(popup.Visible);
            Gui.Field<GRichTextBox>(popup, "txtContent").Text = "remember this";
            Gui.Call(popup, "OnLostFocus", EventArgs.Empty);
            // With the Select tool, hovering the note shows its text beside it (drawn by the page view).
            Gui.Click(form, "rbHomeSelTxt_Click");
            Gui.Call(view, "OnMouseMove", Mouse(At(view, 105, 305), MouseButtons.None));
            Assert.Equal("remember this", Gui.Field<Controls.AnnotationNote>(view, "annotationNote").Annotation.Content);

            Gui.Click(form, "MenuItemInsTxtBox_Click");
            Drag(view, At(view, 300, 300), At(view, 450, 340));
            PdfFreeTextCtrl box = view.GControls.OfType<PdfFreeTextCtrl>().Single();
            Assert.Equal(FreeTextEditMode.TextEdit, box.EditMode);
            foreach (char c in "Boxed")
                Gui.Call(box, "OnKeyPress", new KeyPressEventArgs(c));
            // The page shows the typed text in the (red) text colour on the box's first line and no fill (the box is not one red block).
            Gui.Until(() => !IsRed(view, At(view, 440, 330)) && Enumerable.Range(At(view, 302, 0).X, At(view, 40, 0).X).Any(x => IsRed(view, new Point(x, At(view, 0, 309).Y))));
            SavedAndReopened(form, "note-saved.pdf", list =>
            {
                Assert.Equal("remember this", list.OfType<TextAnnotation>().Single().Content);
                Assert.Equal("Boxed", list.OfType<FreeTextAnnotation>().Single().Content);
            });
            CloseWithoutSaving(form);
        }

        [Fact]
        public void HighlightUnderlineAndStrikethroughMarkTheDraggedText()
        {
            EditorForm form = Open("markup.pdf");
            PdfPageView view = Page(form);
            // Text selected first: the Highlight button marks it at once and the Select tool stays on.
            Drag(view, At(view, 60, 85), At(view, 200, 85), At(view, 400, 85));
            Gui.Click(form, "rbHomeHighlight_Click");
            Assert.Equal(ToolType.Read, view.PageStatus.ToolType);
            // No text selected: the tool stays on and marks what is dragged over.
            foreach (string tool in new[] { "rbHomeUnderline_Click", "rbHomeStrike_Click" })
            {
                Gui.Click(form, tool);
                Drag(view, At(view, 60, 85), At(view, 200, 85), At(view, 400, 85));
            }
            List<Annotation> annots = Annots(view);
            Assert.Equal(new[] { AnnotationType.Highlight, AnnotationType.Underline, AnnotationType.StrikeOut }, annots.Select(a => a.AnnotType).ToArray());
            foreach (TextMarkupAnnotation markup in annots)
            {
                RectangleF quad = Regn.GetRegnsRect(markup.QuardRectList.ToArray());
                Assert.Single(markup.QuardRectList);
                Assert.InRange(quad.Top, At(view, 0, 60).Y, At(view, 0, 100).Y);
                Assert.InRange(quad.Width, At(view, 150, 0).X, At(view, 400, 0).X);
            }
            SavedAndReopened(form, "markup-saved.pdf", list =>
            {
                Assert.Equal(annots.Select(a => a.AnnotType + " " + a.Color.ToArgb()), list.Select(a => a.AnnotType + " " + a.Color.ToArgb()));
                Assert.Equal(Point.Round(((TextMarkupAnnotation)annots[0]).QuardRectList[0].P1), Point.Round(((TextMarkupAnnotation)list[0]).QuardRectList[0].P1));
            });
            CloseWithoutSaving(form);
        }

        [Fact]
        public void InsertNoteToTextAfterTheHighlightToolOpensTheNotesPopUp()
        {
            EditorForm form = Open("note-on-text.pdf");
            PdfPageView view = Page(form);
            Gui.Click(form, "rbHomeHighlight_Click");
            Drag(view, At(view, 60, 85), At(view, 400, 85));
            // Then the Select tool, text selected on page two, right-click ▸ Insert Note to Text.
            Gui.Click(form, "rbHomeSelTxt_Click");
            PdfPageView second = Gui.Field<PdfListView>(form, "pdfListView").Items[1];
            Drag(second, At(second, 60, 85), At(second, 200, 85));
            Assert.True(second.InsertNoteToText());
            Assert.Single(Annots(second));
            Assert.True(second.GControls.OfType<PdfPopupAnnotCtrl>().Single().Visible);
            CloseWithoutSaving(form);
        }

        [Fact]
        public void EachDrawingToolAddsItsShape()
        {
            EditorForm form = Open("shapes.pdf");
            PdfPageView view = Page(form);
            Gui.Click(form, "rbHomeLine_Click");
            Drag(view, At(view, 50, 200), At(view, 150, 250));
            Gui.Click(form, "rbHomeArrow_Click");
            Drag(view, At(view, 200, 200), At(view, 300, 250));
            Gui.Click(form, "btnHomeRect_Click");
            Drag(view, At(view, 350, 200), At(view, 450, 250));
            Gui.Click(form, "rbHomeEllipse_Click");
            Drag(view, At(view, 470, 200), At(view, 560, 250));
            // Polygon and cloud close on their first vertex; a polyline ends with the right-click menu's Finish.
            foreach (string tool in new[] { "rbHomePolygon_Click", "rbHomeCloud_Click", "rbHomePolygonLine_Click" })
            {
                Gui.Click(form, tool);
                float x = tool == "rbHomePolygon_Click" ? 50 : tool == "rbHomeCloud_Click" ? 250 : 450;
                var points = new List<Point> { At(view, x, 400), At(view, x + 100, 400), At(view, x + 50, 480), At(view, x, 400) };
                // The cloud's first vertex is clicked twice, as a double click does: its first side has no length.
                if (tool == "rbHomeCloud_Click") points.Insert(0, points[0]);
                foreach (Point p in points.Take(tool == "rbHomePolygonLine_Click" ? 3 : points.Count))
                    Drag(view, p);
            }
            Gui.Call(view, "tsmiFinish_Click", null, EventArgs.Empty);
            List<Annotation> annots = Annots(view);
            // A hidden rotation grip on a shape takes no press on its spot.
            var grip = new PdfRotateHandler(view.GControls.OfType<PdfGraphicsCtrl>().Last()) { Visible = false };
            grip.StartDrag += (s, e) => Assert.Fail("a hidden grip started a drag");
            Gui.Call(grip.Parent, "OnMouseDown", Mouse(Point.Round(new PointF(grip.VertexRect.X + 1, 1))));
            Assert.False(grip.Visible);
            Assert.Equal(new[] { AnnotationType.Line, AnnotationType.Line, AnnotationType.Square, AnnotationType.Circle,
                AnnotationType.Polygon, AnnotationType.Polygon, AnnotationType.PolyLine }, annots.Select(a => a.AnnotType).ToArray());
            Assert.Equal(new[] { PolyIntent.PolygonDimension, PolyIntent.PolygonCloud, PolyIntent.PolyLineDimension },
                annots.OfType<PolygonAnnotation>().Select(a => a.PolyIntent).ToArray());
            Assert.Equal(3, annots.OfType<PolygonAnnotation>().Last().Vertices.Count);
            // The page is drawn again with the shapes: red on the plain line's middle and on the polygon's first side.
            Gui.Until(() => IsRed(view, At(view, 100, 225)) && IsRed(view, At(view, 100, 400)));
            SavedAndReopened(form, "shapes-saved.pdf", list =>
            {
                LineAnnotation arrow = list.OfType<LineAnnotation>().Single(l => l.LineIntent == LineIntent.LineArrow);
                Assert.Equal(LineEndingStyle.OpenArrow, arrow.StartEndingStyle);
                Assert.Equal(At(view, 300, 250), Point.Round(arrow.StartPoint));
            });
            CloseWithoutSaving(form);
        }

        [Fact]
        public void PencilDrawsInkAndTheEraserRubsPartOfItOut()
        {
            EditorForm form = Open("ink.pdf");
            PdfPageView view = Page(form);
            Gui.Click(form, "rbHomePencil_Click");
            foreach (int y in new[] { 300, 400 })
                Drag(view, At(view, 100, y), At(view, 150, y), At(view, 200, y));
            Gui.Call(view, "tsmiFinish_Click", null, EventArgs.Empty);
            InkAnnotation ink = Annots(view).OfType<InkAnnotation>().Single();
            Assert.Equal(2, ink.InkPath.Arcs.Count);
            RectangleF before = ink.Rect;

            // Rubbing out the middle of the upper stroke cuts it in two and leaves the lower one where it was.
            List<PointF> lower = ink.InkPath.Arcs[1];
            Gui.Click(form, "MenuItemPencilEraser_Click");
            Assert.Empty(view.GControls);
            Drag(view, At(view, 150, 300));
            ink = Annots(view).OfType<InkAnnotation>().Single();
            Assert.Equal(3, ink.InkPath.Arcs.Count);
            Assert.Equal(lower, ink.InkPath.Arcs[2]);
            Assert.True(Math.Abs(before.Left - ink.Rect.Left) + Math.Abs(before.Bottom - ink.Rect.Bottom) + Math.Abs(before.Right - ink.Rect.Right) < 6,
                "the ink moved: " + before + " -> " + ink.Rect);
            // A stroke of one point, as a tap leaves in a file, is drawn without a throw.
            using (var bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
                new PdfInk(new List<List<PointF>> { new List<PointF> { new PointF(5, 5) } }).Draw(g, Pens.Red);
            CloseWithoutSaving(form);
        }

        [Fact]
        public void AnnotationPropertiesPopupDefaultsAndDelete()
        {
            EditorForm form = Open("props.pdf");
            PdfPageView view = Page(form);
            Gui.Click(form, "btnHomeRect_Click");
            Drag(view, At(view, 100, 200), At(view, 200, 260));
            Gui.Click(form, "rbHomeHighlight_Click");
            Drag(view, At(view, 60, 85), At(view, 400, 85));
            Gui.Click(form, "rbHomeSelTxt_Click");

            // Right-click the rectangle: Properties sets a wider border, its pop-up opens, it becomes the default.
            Gui.Call(view, "OnMouseDown", Mouse(At(view, 150, 230), MouseButtons.Right));
            Gui.WithDialogs(() => view.AnnotPropertySet(), d =>
            {
                Gui.Descendants<NumericUpDown>(d).First().Value = 5;
                Gui.Press(d, "OK");
            });
            Assert.Equal(5f, Annots(view).OfType<SquareCircleAnnotation>().Single().BorderStyleWidth);
            float defaultWidth = AppSetting.Insance.SquareDefProperty.BorderStyleWidth;
            view.SetCurrentAnnotPropertyAsDefault();
            Assert.Equal(5f, AppSetting.Insance.SquareDefProperty.BorderStyleWidth);
            AppSetting.Insance.SquareDefProperty.BorderStyleWidth = defaultWidth;
            view.OpenCurrentAnnotPopUps();
            Assert.True(view.GControls.OfType<PdfPopupAnnotCtrl>().Single().Visible);

            // The highlight's colour is changed the same way, then it is deleted.
            Gui.Call(view, "OnMouseDown", Mouse(At(view, 100, 85), MouseButtons.Right));
            Gui.WithDialogs(() => view.AnnotPropertySet(), d =>
            {
                Gui.Field<GButton>(d, "btnColor").BackColor = Color.Lime;
                Gui.Press(d, "OK");
            });
            Assert.Equal(Color.Lime.ToArgb(), Annots(view).OfType<TextMarkupAnnotation>().Single().Color.ToArgb());
            Gui.Pump(1000);
            Image shown = view.PageImage;
            Assert.True(view.DeleteCurrentAnnots());
            Gui.Until(() => view.PageImage != shown, 3000);
            Assert.Equal(new[] { AnnotationType.Square }, Annots(view).Select(a => a.AnnotType).ToArray());
            CloseWithoutSaving(form);
        }
    }
}
