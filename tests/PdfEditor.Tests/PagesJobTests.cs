/*
 * Drives the main window's page commands (insert, delete, extract, crop, merge, split, watermarks
 * and bookmarks) by calling its handlers by name through Gui, and answers each dialog they open
 * from a callback that picks its action by dialog type. Each test starts from a PDF made by
 * TestPdf with a known page count. It then checks the document model, the current page index, the
 * labels or the files written to disk. Every window a test opens is closed at its end. A window
 * whose document changed goes through CloseUnsaved so that the save prompt is answered; an
 * unchanged one is closed directly.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using nsPDFEditor_CLR;
using PdfEditor.Base;
using PdfEditor.Controls;
using PdfEditor.Forms;
using PdfSharp.Pdf.IO;
using WUL.Ctrls;
using Xunit;

namespace PdfEditor.Tests
{
    /// <summary>Bookmarks, watermarks, insert, delete, extract, crop, merge and split through the main window's handlers and their dialogs.</summary>
    public class PagesJobTests
    {
        /// <summary>
        /// Each page carries the file name and its 1-based number, so Pdf("del.pdf", 4) writes
        /// pages "del.pdf page 1" to "del.pdf page 4" under TestPdf.Dir and returns that path.
        /// </summary>
        static string Pdf(string name, int pages)
        {
            return TestPdf.Make(name, Enumerable.Range(1, pages).Select(i => name + " page " + i).ToArray());
        }

        /// <summary>
        /// Presses the dialog's button once the answering timer has returned, so the dialogs the click
        /// opens are answered too.
        /// </summary>
        static void Press(Form dialog, string caption)
        {
            dialog.BeginInvoke((Action)(() => Gui.Press(dialog, caption)));
        }

        /// <summary>
        /// Reads the file with PdfSharp instead of the editor, so the split test counts what was
        /// actually written to disk; the using block disposes the document before the next file is
        /// opened.
        /// </summary>
        static int PageCount(string path)
        {
            using (var doc = PdfReader.Open(path, PdfDocumentOpenMode.Import))
                return doc.PageCount;
        }

        static EditorForm NewestWindow()
        {
            // Takes the window at the highest index, FormsCount - 1, which the extract and merge
            // tests expect to be the one their command just opened.
            EditorForm form = EditorFormMgr.Instance.GetEditorForm(EditorFormMgr.Instance.FormsCount - 1);
            // Waits until the project exists and reports Loaded, so page counts and file names
            // read afterwards are final.
            Gui.Until(() => form.EditorProj != null && form.EditorProj.Loaded);
            return form;
        }

        /// <summary>Closes a window whose document was changed, answering "No" to the save prompt.</summary>
        static void CloseUnsaved(Form form)
        {
            Gui.WithDialogs(() => Gui.Close(form), d => Press(d, "No"));
        }

        [Fact]
        public void InsertBlankPageAndPagesFromAnotherPdf()
        {
            EditorForm form = Gui.Open(Pdf("ins-main.pdf", 2));
            string other = Pdf("ins-other.pdf", 3);
            // With 2 pages and page index 0 current, the blank page makes 3 pages and becomes
            // current at index 1.
            Gui.Click(form, "rbInsBlankPage_Click");
            Assert.Equal(3, form.EditorProj.Document.PageCount);
            Assert.Equal(1, form.EditorProj.CurPageIndex);

            // The callback runs once per dialog: the placement dialog is set and confirmed, the
            // progress window is left alone, and any other form is taken for the file chooser and
            // given the second PDF.
            Gui.WithDialogs(() => Gui.Click(form, "rbInsFromPDF_Click"), f =>
            {
                if (f is InsertPageForm)
                {
                    // Placing the pages after the last one gives 3 + 3 = 6 pages, and index 3 is
                    // the first inserted page.
                    Gui.Field<GRadioButton>(f, "rbtnAfterLast").Checked = true;
                    Press(f, "OK");
                }
                else if (!(f is ProgressForm))
                    Gui.ChooseFile(f, other);
            });
            Assert.Equal(6, form.EditorProj.Document.PageCount);
            Assert.Equal(3, form.EditorProj.CurPageIndex);
            // The total-pages label is checked as well as the model, since the two are updated
            // separately.
            Assert.Equal("6", Gui.Field<GLabel>(form, "lblTotalPages").Text);
            CloseUnsaved(form);
        }

        [Fact]
        public void InsertFromAFileThatIsNoPdfSaysSoAndInsertsNothing()
        {
            string junk = Path.Combine(TestPdf.Dir, "ins-junk.pdf");
            File.WriteAllText(junk, "no PDF");
            EditorForm form = Gui.Open(Pdf("ins-junk-main.pdf", 2));
            // The flag makes only the first file chooser receive the junk file, so the later
            // chooser is cancelled instead of being fed the same file endlessly.
            bool chosen = false;
            var seen = Gui.WithDialogs(() => Gui.Click(form, "rbInsFromPDF_Click"), f =>
            {
                if (f is MsgForm)
                    Press(f, "OK");
                else if (!chosen)
                {
                    Gui.ChooseFile(f, junk);
                    chosen = true;
                }
                else
                    Gui.Press(f, "Cancel");   // the file is asked for again
            });
            // The message names the file by its bare name, not its full path.
            Assert.Contains(seen, s => s.Contains("'ins-junk.pdf' can not be read by Syromex PDF Editor"));
            // Nothing was inserted, so the document stays unchanged and the window is closed
            // without the save-prompt answer.
            Assert.Equal(2, form.EditorProj.Document.PageCount);
            Gui.Close(form);
        }

        [Fact]
        public void DeletePagesFromTo()
        {
            EditorForm form = Gui.Open(Pdf("del.pdf", 4));
            // Deleting pages 2 to 3 (1-based, inclusive) from 4 leaves 2 pages, and the current
            // index ends at 1, the last remaining page.
            Gui.WithDialogs(() => Gui.Click(form, "rbPagesDel_Click"), f =>
            {
                Gui.Field<GRadioButton>(f, "rbtnFrom").Checked = true;
                Gui.Field<GEdit>(f, "edtFrom").Text = "2";
                Gui.Field<GEdit>(f, "edtTo").Text = "3";
                Press(f, "OK");
            });
            Assert.Equal(2, form.EditorProj.Document.PageCount);
            Assert.Equal(1, form.EditorProj.CurPageIndex);
            Assert.Equal("2", Gui.Field<GLabel>(form, "lblTotalPages").Text);
            CloseUnsaved(form);
        }

        [Fact]
        public void ExtractPageRangeOpensANewWindow()
        {
            EditorForm form = Gui.Open(Pdf("extract.pdf", 4));
            Gui.WithDialogs(() => Gui.Click(form, "rbPagesExtract_Click"), f =>
            {
                Gui.Field<GRadioButton>(f, "rbtnPageRange").Checked = true;
                // "1,3-4" selects pages 1, 3 and 4, so the new window holds 3 pages; the source is
                // untouched and is closed plainly.
                Gui.Field<GEdit>(f, "edtPageRange").Text = "1,3-4";
                Press(f, "OK");
            });
            EditorForm extracted = NewestWindow();
            Assert.NotSame(form, extracted);
            Assert.StartsWith("Pages from extract", Path.GetFileName(extracted.EditorProj.FileName));
            Assert.Equal(3, extracted.EditorProj.Document.PageCount);
            Gui.Close(extracted);
            Gui.Close(form);
        }

        [Fact]
        public void CropToTheDrawnRectangleWithEnter()
        {
            EditorForm form = Gui.Open(Pdf("crop.pdf", 1));
            LibPdfPage page = form.EditorProj.Document.Pages[0];
            Size before = page.PageSize;
            Gui.Click(form, "rbPagesCrop_Click");
            PdfListView list = Gui.Field<PdfListView>(form, "pdfListView");
            PdfPageView view = list.Items[0];
            // Simulates a drag through the list's own mouse handlers, from (50, 60) to a point
            // half the view's width and height further; Enter on the form then applies the crop.
            Gui.Call(list, "item_MouseDown", view, new MouseEventArgs(MouseButtons.Left, 1, 50, 60, 0));
            Gui.Call(list, "item_MouseMove", view, new MouseEventArgs(MouseButtons.Left, 0, 50 + view.Width / 2, 60 + view.Height / 2, 0));
            Gui.Call(list, "item_MouseUp", view, new MouseEventArgs(MouseButtons.Left, 1, 50 + view.Width / 2, 60 + view.Height / 2, 0));
            Gui.Call(form, "EditorForm_KeyDown", form, new KeyEventArgs(Keys.Return));
            // The page should shrink to half its size in each direction, with 2 units of slack for
            // rounding, e.g. 612 wide gives 304 to 308.
            Assert.InRange(page.PageSize.Width, before.Width / 2 - 2, before.Width / 2 + 2);
            Assert.InRange(page.PageSize.Height, before.Height / 2 - 2, before.Height / 2 + 2);
            // CanSave shows that the crop counts as a change, which is why the window is closed
            // through CloseUnsaved.
            Assert.True(form.EditorProj.Document.CanSave);
            CloseUnsaved(form);
        }

        [Fact]
        public void MergeSkipsAFileThatFailsAndOpensTheResult()
        {
            string a = Pdf("merge-a.pdf", 2), b = Pdf("merge-b.pdf", 1), bad = Pdf("merge-bad.pdf", 1);
            EditorForm form = Gui.Open(a);
            var seen = Gui.WithDialogs(() => Gui.Click(form, "rbPagesMerge_Click"), f =>
            {
                if (f is MergerFileForm)
                {
                    // The cast keeps the string array as a single argument, so it is not spread as
                    // the argument list.
                    Gui.Call(f, "AddFiles", (object)new[] { a, bad, b });
                    // The bad file is valid when it is added and is overwritten afterwards, so it
                    // fails only during the merge itself.
                    File.WriteAllText(bad, "damaged after it was added");
                    Press(f, "Merge");
                }
                else if (!(f is ProgressForm))
                    Press(f, "Continue");
            });
            Assert.Contains(seen, s => s.Contains("There is an error while merging '" + bad + "'"));
            EditorForm merged = NewestWindow();
            Assert.Equal("merge-a_merged.pdf", Path.GetFileName(merged.EditorProj.FileName));
            Assert.Equal(3, merged.EditorProj.Document.PageCount);
            Gui.Close(merged);
            Gui.Close(form);
        }

        [Fact]
        public void MergeSaysAFileThatIsNoPdfCanNotBeRead()
        {
            string junk = Path.Combine(TestPdf.Dir, "merge-junk.pdf");
            File.WriteAllText(junk, "no PDF");
            EditorForm form = Gui.Open(Pdf("merge-c.pdf", 1));
            var seen = Gui.WithDialogs(() => Gui.Click(form, "rbPagesMerge_Click"), f =>
            {
                // Added once this answer has returned, so that the message it shows is answered too.
                if (f is MergerFileForm)
                    f.BeginInvoke((Action)(() => { try { Gui.Call(f, "AddFiles", (object)new[] { junk }); } finally { Gui.Press(f, "Cancel"); } }));
                else
                    Press(f, "OK");
            });
            Assert.Contains(seen, s => s.Contains("'merge-junk.pdf' can not be read by Syromex PDF Editor"));
            Gui.Close(form);
        }

        [Fact]
        public void SplitByNumberOfPagesWritesTheParts()
        {
            // The folder is emptied first so that part files left by an earlier run cannot satisfy
            // the assertions.
            string dir = Path.Combine(TestPdf.Dir, "split");
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            EditorForm form = Gui.Open(Pdf("split.pdf", 5));
            var seen = Gui.WithDialogs(() => Gui.Click(form, "rbPagesSplit_Click"), f =>
            {
                if (f is SpliterDocumentForm)
                {
                    // A maximum of 2 pages on a 5-page document gives parts of 2, 2 and 1 pages,
                    // written as split_part1 to split_part3.
                    Gui.Field<GSpinEdit>(f, "sedtMaxPages").Value = 2;
                    Gui.Field<GEdit>(f, "gEditOutputFolder").Text = dir;
                    Press(f, "OK");
                }
                else
                    f.Close();
            });
            Assert.Contains(seen, s => s.Contains("Success to split 3 documents."));
            Assert.Equal(new[] { 2, 2, 1 }, new[] { 1, 2, 3 }.Select(i => PageCount(Path.Combine(dir, "split_part" + i + ".pdf"))));
            Gui.Close(form);
        }

        [Fact]
        public void WatermarkAddReplaceAndDeleteAll()
        {
            EditorForm form = Gui.Open(Pdf("watermark.pdf", 2));
            LibWatermarkMgr mgr = form.EditorProj.Document.WatermarkMgr;
            // Builds a dialog callback that types the given text and presses OK, so add and
            // replace share it.
            Func<string, Action<Form>> design = text => f =>
            {
                Gui.Field<GEdit>(f, "edtText").Text = text;
                Press(f, "OK");
            };
            Gui.WithDialogs(() => Gui.Click(form, "rbInsWatermark_Click"), design("CONFIDENTIAL"));
            Assert.Equal(1, mgr.Count);
            Assert.Equal("CONFIDENTIAL", ((ClrWaterText)mgr[0].Element).Text);

            // Replacing keeps the count at 1 and changes the text of the existing watermark
            // instead of adding a second one.
            Gui.WithDialogs(() => Gui.Click(form, "replaceWatermarkToolStripMenuItem1_Click"), design("DRAFT"));
            Assert.Equal(1, mgr.Count);
            Assert.Equal("DRAFT", ((ClrWaterText)mgr[0].Element).Text);

            // Yes answers the confirmation, whose text is checked below.
            var seen = Gui.WithDialogs(() => Gui.Click(form, "MenuItemDelWatermark_Click"), f => Press(f, "Yes"));
            Assert.Contains(seen, s => s.Contains("delete all watermarks"));
            Assert.Equal(0, mgr.Count);
            CloseUnsaved(form);
        }

        [Fact]
        public void BookmarksAddRenameGoToDeleteAndSave()
        {
            EditorForm form = Gui.Open(Pdf("bookmarks.pdf", 3));
            PdfNavigation nav = Gui.Field<PdfNavigation>(form, "pdfNavigation");
            // The navigation pane's Bookmarks property is read through its getter by name.
            var rows = (GCustomListBox)Gui.Call(nav, "get_Bookmarks");
            ContextMenuStrip menu = Gui.Field<ContextMenuStrip>(nav, "cmsBookmark");
            // The first bookmark goes on page index 0; after moving to index 2 the second one goes
            // there, and both start as "New bookmark".
            Gui.Click(form, "InsertBookmark_Click");
            Gui.Field<PdfListView>(form, "pdfListView").GotoPage(2);
            Gui.Click(form, "InsertBookmark_Click");
            Assert.Equal(new[] { "New bookmark", "New bookmark" }, rows.Items.Select(r => Gui.AllText(r).Trim()));

            menu.Items[0].PerformClick();   // Rename the selected (new) one
            GEdit edit = Gui.Field<GEdit>(nav, "edtRename");
            edit.Text = "Chapter Three";
            // Enter in the rename box commits the name to the second bookmark.
            Gui.Call(nav, "edtRename_KeyDown", edit, new KeyEventArgs(Keys.Enter));
            // Selecting a row moves to its page: row 0 to index 0 and row 1 to index 2.
            rows.SelectedItem = rows.Items[0];
            Assert.Equal(0, form.EditorProj.CurPageIndex);
            rows.SelectedItem = rows.Items[1];
            Assert.Equal(2, form.EditorProj.CurPageIndex);
            rows.SelectedItem = rows.Items[0];
            menu.Items[1].PerformClick();   // Delete
            Assert.Equal(new[] { "Chapter Three" }, rows.Items.Select(r => Gui.AllText(r).Trim()));

            string saved = Path.Combine(TestPdf.Dir, "bookmarks-saved.pdf");
            // SaveAsFile returns 0 on success; the saved file is then read with PdfSharp to check
            // the single outline, its title, and that its destination is the third page, found by
            // reference with Array.IndexOf.
            Assert.Equal(0, form.EditorProj.Document.SaveAsFile(saved));
            using (var doc = PdfReader.Open(saved, PdfDocumentOpenMode.Import))
            {
                Assert.Single(doc.Outlines);
                Assert.Equal("Chapter Three", doc.Outlines[0].Title);
                Assert.Equal(2, Array.IndexOf(doc.Pages.Cast<PdfSharp.Pdf.PdfPage>().ToArray(), doc.Outlines[0].DestinationPage));
            }
            CloseUnsaved(form);
        }
    }
}
