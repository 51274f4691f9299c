/*
 * Drives text and object editing through the ribbon click handlers and simulated mouse and key
 * calls on the first page view, then checks the page's content elements or a saved copy read back
 * from disk. Each test builds a one-page PDF holding the line "alpha one" and opens it in an
 * editor window. Press and Drag focus the view, call its mouse handlers and pump messages so the
 * view's state is settled before it is read. EditLineEnd puts the caret after the line's last
 * character, and SavedTexts saves and reloads the document through a new EditorProj. Every test
 * ends with Close, which answers No to the save prompt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfEditor.Base;
using PdfEditor.BLL;
using PdfEditor.Controls;
using PdfEditor.Forms;
using WUL.RibbonCtrls;
using Xunit;

namespace PdfEditor.Tests
{
    /// <summary>Clipboard, text editing, formatting, page objects, pictures and undo through the page view.</summary>
    public class EditJobTests
    {
        /// <summary>
        /// Items[0] is the first page's view; every test here works on page one only.
        /// </summary>
        static PdfPageView Page(EditorForm form)
        {
            return Gui.Field<PdfListView>(form, "pdfListView").Items[0];
        }

        /// <summary>A left-button drag on the page view, which takes the focus as a real click does.</summary>
        static void Drag(PdfPageView view, Point from, Point to)
        {
            view.Focus();
            Gui.Call(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            // One move with a click count of 0 goes straight to the end point, with no steps in
            // between.
            Gui.Call(view, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
            Gui.Call(view, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            // Pumping lets queued window messages run before the test reads the view or its
            // content.
            Gui.Pump(50);
        }

        /// <summary>
        /// Down and up at one point with no move between them; the active tool decides the effect,
        /// such as a caret in Edit Text or a selection in Edit Object.
        /// </summary>
        static void Press(PdfPageView view, Point at)
        {
            view.Focus();
            Gui.Call(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
            Gui.Call(view, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
            Gui.Pump(50);
        }

        static void Type(PdfPageView view, string text)
        {
            // Characters go through OnKeyPress one at a time in order; editing keys such as End or
            // Back need Key instead.
            foreach (char c in text)
                Gui.Call(view, "OnKeyPress", new KeyPressEventArgs(c));
        }

        static void Key(PdfPageView view, Keys key)
        {
            // Editing keys are sent through OnPreviewKeyDown, not OnKeyPress.
            Gui.Call(view, "OnPreviewKeyDown", new PreviewKeyDownEventArgs(key));
        }

        static List<Element> Content(PdfPageView view)
        {
            // The list is read anew on each call, so a count or rect taken before an edit does not
            // follow later changes.
            return view.LibPdfPage.GetContent();
        }

        static Point Center(RectangleF r)
        {
            // The centre is rounded to the nearest pixel: Rect(10, 20, 30, 10) gives (25, 25).
            return Point.Round(new PointF(r.X + r.Width / 2, r.Y + r.Height / 2));
        }

        /// <summary>Edit Text tool, a click at the end of the page's line: the caret stands after its last character.</summary>
        static PdfPageView EditLineEnd(EditorForm form)
        {
            PdfPageView view = Page(form);
            Gui.Click(form, "rbHomeEditTxt_Click");
            RectangleF r = Content(view).OfType<TextElement>().First().Rect;
            // Two pixels inside the right edge and halfway down hits the line itself: r = (50, 80,
            // 100, 12) presses at (148, 86).
            Press(view, new Point((int)r.Right - 2, (int)(r.Y + r.Height / 2)));
            // The press must have opened a text layout, or the End key below would have no line to
            // act on.
            Assert.NotNull(view.CurrentTextlayout);
            Key(view, Keys.End);
            return view;
        }

        static List<string> SavedTexts(EditorForm form, string name)
        {
            // SaveAsFile returns 0 on success, and LoadFile takes an empty password; the reloaded
            // file is closed before its texts are returned.
            string saved = Path.Combine(TestPdf.Dir, name);
            Assert.Equal(0, form.EditorProj.Document.SaveAsFile(saved));
            var proj = new EditorProj();
            Assert.Equal(0, proj.LoadFile(saved, ""));
            List<string> texts = proj.Document.Pages[0].GetContent().OfType<TextElement>().Select(t => t.Text).ToList();
            proj.Document.CloseFile();
            return texts;
        }

        static void Close(EditorForm form)
        {
            // The edited document asks to be saved: No.
            Gui.WithDialogs(() => Gui.Close(form), f => f.DialogResult = DialogResult.No);
        }

        [Fact]
        public void SelectAllCopyPasteCutAndDeleteOnThePage()
        {
            EditorForm form = Gui.Open(TestPdf.Make("clip.pdf", "alpha one"));
            PdfPageView view = Page(form);
            Gui.Click(form, "rbHomeSelTxt_Click");
            Gui.Click(form, "rbHomeSelectPage_Click");
            Gui.Click(form, "rbHomeCopy_Click");
            // Select All and Copy put the page text on the clipboard as a string; Trim drops any
            // whitespace around it.
            Assert.Equal("alpha one", PdfClipboard.ClipboardObjs.OfType<string>().Single().Trim());

            Gui.Click(form, "rbHomeEditObj_Click");
            Press(view, Center(Content(view)[0].Rect));
            Gui.Click(form, "rbHomeCopy_Click");
            // A click on an empty spot sets where the copied object is pasted, so the page ends
            // with two elements.
            Press(view, new Point(100, 400));
            Gui.Click(form, "rbHomePaste_Click");
            Assert.Equal(2, Content(view).Count);
            // Cut takes the pasted object, which is the one now selected, so one element is left.
            Gui.Click(form, "rbHomeCut_Click");
            Assert.Single(Content(view));
            Press(view, Center(Content(view)[0].Rect));
            Gui.Click(form, "Delete_Click");
            Assert.Empty(Content(view));
            Close(form);
        }

        [Fact]
        public void EditAWordAndAddATextBlockThenSaveAndReadThemBack()
        {
            EditorForm form = Gui.Open(TestPdf.Make("edittext.pdf", "alpha one"));
            PdfPageView view = EditLineEnd(form);
            // Three Backspaces at the line end remove "one", so typing "two" gives "alpha two".
            Key(view, Keys.Back);
            Key(view, Keys.Back);
            Key(view, Keys.Back);
            Type(view, "two");

            Gui.Click(form, "rbInsText_Click");
            Press(view, new Point(100, 400));
            Type(view, "Added");
            Gui.Click(form, "rbHomeEditObj_Click");

            List<string> texts = SavedTexts(form, "edittext-saved.pdf");
            Assert.Contains("alpha two", texts);
            Assert.Contains("Added", texts);
            Close(form);
        }

        [Fact]
        public void FormatTabSetsFontSizeBoldItalicAndColour()
        {
            EditorForm form = Gui.Open(TestPdf.Make("format.pdf", "alpha one"));
            PdfPageView view = EditLineEnd(form);
            // With the whole line selected, each format step below applies to all of its text.
            Gui.Click(form, "rbHomeSelectPage_Click");
            var fontBox = Gui.Field<RibbonFontCombox>(form, "cbForFont");
            fontBox.Text = "DejaVu Serif";
            // The font name takes effect on a Return key press and the size on an Enter key down;
            // the colour is set directly on the split button.
            Gui.Call(form, "cbForFont_KeyPress", fontBox, new KeyPressEventArgs('\r'));
            Gui.Click(form, "rbForBold_Click");
            Gui.Click(form, "rbForItalic_Click");
            var sizeBox = Gui.Field<RibbonComboBox>(form, "cbFontSize");
            sizeBox.Text = "30";
            Gui.Call(form, "cbFontSize_KeyDown", sizeBox, new KeyEventArgs(Keys.Enter));
            Gui.Field<RibbonSplitButton>(form, "rsForColor").SelectedColor = Color.Blue;

            Gui.Click(form, "rbHomeEditObj_Click");

            TextAttr attr = Content(view).OfType<TextElement>().Single().TextAttr;
            Assert.Equal("DejaVu Serif", attr.FontName);
            Assert.Equal(30f, attr.FontSize);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic, attr.FontStyle);
            Assert.Equal(Color.Blue.ToArgb(), attr.FontColor.ToArgb());
            Close(form);
        }

        [Fact]
        public void EditObjectMovesResizesAndDeletesAPageObject()
        {
            EditorForm form = Gui.Open(TestPdf.Make("objects.pdf", "alpha one"));
            PdfPageView view = Page(form);
            Gui.Click(form, "rbHomeEditObj_Click");
            RectangleF before = Content(view)[0].Rect;
            Press(view, Center(before));
            // The press selects the object first, then the drag from its centre by (40, 100) moves
            // it by that amount within 5 pixels either way.
            Drag(view, Center(before), Point.Add(Center(before), new Size(40, 100)));
            RectangleF moved = Content(view)[0].Rect;
            Assert.InRange(moved.X - before.X, 35, 45);
            Assert.InRange(moved.Y - before.Y, 95, 105);

            // A drag from the bottom-right corner by (100, 20) resizes the object rather than
            // moving it, so its width grows by more than 50.
            Drag(view, Point.Round(new PointF(moved.Right, moved.Bottom)), Point.Round(new PointF(moved.Right + 100, moved.Bottom + 20)));
            Assert.True(Content(view)[0].Rect.Width > moved.Width + 50);
            Gui.Click(form, "Delete_Click");
            Assert.Empty(Content(view));
            Close(form);
        }

        [Fact]
        public void EditObjectAClickOnAnotherObjectSelectsIt()
        {
            EditorForm form = Gui.Open(TestPdf.Make("two-objects.pdf", "alpha one"));
            PdfPageView view = Page(form);
            Gui.Click(form, "rbHomeEditObj_Click");
            Press(view, Center(Content(view)[0].Rect));
            Gui.Click(form, "rbHomeCopy_Click");
            Press(view, new Point(100, 400));
            Gui.Click(form, "rbHomePaste_Click");
            List<Element> both = Content(view);
            Assert.Equal(2, both.Count);
            // A press on each element's centre must make that element the current one, whichever
            // was selected before.
            foreach (Element element in both)
            {
                Press(view, Center(element.Rect));
                Assert.Equal(element.Rect, view.CurrentObjEditElement.Rect);
            }
            Close(form);
        }

        [Fact]
        public void InsertPictureAtTheClickedPoint()
        {
            EditorForm form = Gui.Open(TestPdf.Make("picture.pdf", "alpha one"));
            PdfPageView view = Page(form);
            string png = Path.Combine(TestPdf.Dir, "picture.png");
            using (var bmp = new Bitmap(60, 40))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.Orange);
                bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            }
            // The press sets the point where the picture goes; its top-left must land within 5
            // pixels of (150, 450).
            Press(view, new Point(150, 450));
            Gui.WithDialogs(() => Gui.Click(form, "rbInsPicture_Click"), f => Gui.ChooseFile(f, png));

            ImageElement picture = Content(view).OfType<ImageElement>().Single();
            Assert.InRange(picture.Rect.X, 145, 155);
            Assert.InRange(picture.Rect.Y, 445, 455);
            // After the insert, the Edit Object tool is left on.
            Assert.Equal(ToolType.ObjEdit, view.PageStatus.ToolType);
            Close(form);
        }

        [Fact]
        public void UndoTakesTheLastEditBackAndRedoDoesItAgain()
        {
            EditorForm form = Gui.Open(TestPdf.Make("undo.pdf", "alpha one"));
            PdfPageView view = EditLineEnd(form);
            // The caret stands after "alpha one", so the typed Z is appended to give "alpha oneZ".
            Type(view, "Z");
            Gui.Click(form, "rbHomeEditObj_Click");
            Assert.Equal("alpha oneZ", Content(view).OfType<TextElement>().Single().Text);

            Gui.Click(form, "QATUndo");
            Assert.Equal("alpha one", Content(Page(form)).OfType<TextElement>().Single().Text);
            Gui.Click(form, "QATRedo");
            Assert.Equal("alpha oneZ", Content(Page(form)).OfType<TextElement>().Single().Text);
            Close(form);
        }
    }
}
