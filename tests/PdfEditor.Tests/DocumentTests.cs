using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using nsPDFEditor_CLR;
using PdfEditor.Base;
using PdfEditor.BLL;
using Xunit;

namespace PdfEditor.Tests
{
    /// <summary>Jobs 1, 3, 27, 28 through the program's own EditorProj and PdfDocument.</summary>
    public class DocumentTests
    {
        static PdfDocument Open(string path, string password = "")
        {
            var proj = new EditorProj();
            Assert.Equal(0, proj.LoadFile(path, password));
            Assert.True(proj.Loaded);
            return proj.Document;
        }

        static Bitmap Render(PdfDocument doc, int index)
        {
            Bitmap result = null;
            var done = new ManualResetEvent(false);
            var notify = new RenderPageNotify(doc.GetPagesRender());
            notify.ImageRendered += (s, e) => { result = e.RenderBitmap.Bitmap; done.Set(); };
            Assert.True(doc.GetPagePreviewImage(doc.Pages[index], new Size(306, 396), notify));
            Assert.True(done.WaitOne(10000));
            return result;
        }

        [Fact]
        public void OpenRenderInsertDeleteSaveReopenAndSearch()
        {
            string main = TestPdf.Make("main.pdf", "alpha one", "bravo two", "charlie three");
            string other = TestPdf.Make("other.pdf", "delta four", "echo five");
            string saved = Path.Combine(TestPdf.Dir, "saved.pdf");

            PdfDocument doc = Open(main);
            Assert.Equal(3, doc.PageCount);
            Bitmap bmp = Render(doc, 0);
            bool ink = false;
            for (int y = 0; y < bmp.Height && !ink; y += 2)
                for (int x = 0; x < bmp.Width && !ink; x += 2)
                    ink = bmp.GetPixel(x, y).R < 128;
            Assert.True(ink, "page 1 rendered without its text");

            Assert.True(doc.CreateNewPage(3, 612, 792));
            PdfDocument second = Open(other);
            var pages = new List<ClrPage>();
            foreach (LibPdfPage p in second.Pages) pages.Add(p.ClrPage);
            Assert.True(doc.InsertPages(1, pages));
            doc.InitPageList();
            Assert.Equal(6, doc.PageCount);
            Assert.True(doc.DeletePages(new List<uint> { 6 }));
            doc.InitPageList();
            Assert.Equal(5, doc.PageCount);
            Assert.Equal(0, doc.SaveAsFile(saved));
            doc.CloseFile();
            second.CloseFile();

            PdfDocument reopened = Open(saved);
            Assert.Equal(5, reopened.PageCount);
            ClrSearchResult result = reopened.GetSearchList("echo", ClrSearchCharType.ClrSchCharInsensitive, 0);
            var found = new List<ClrSearchData>();
            for (int i = 0; i < reopened.PageCount && found.Count == 0; i++)
            {
                result.NextPage(null);
                found.AddRange(result.GetData());
            }
            Assert.Single(found);
            Assert.Equal("echo", found[0].Text, ignoreCase: true);
            reopened.CloseFile();
        }

        [Fact]
        public void PasswordProtectedFileNeedsItsPassword()
        {
            string path = TestPdf.MakeEncrypted("locked.pdf", "user1", "owner1", "secret page");
            uint pages;
            Assert.Equal(OpenFileState.PasswordFailed, PdfDocument.GetOpenFileState(path, "", out pages));
            Assert.Equal(OpenFileState.PasswordFailed, PdfDocument.GetOpenFileState(path, "wrong", out pages));
            Assert.Equal(OpenFileState.Succeed, PdfDocument.GetOpenFileState(path, "user1", out pages));
            Assert.Equal(1u, pages);
        }

        [Fact]
        public void DamagedFileIsRefused()
        {
            string path = Path.Combine(TestPdf.Dir, "damaged.pdf");
            File.WriteAllText(path, "%PDF-1.4\nthis is not a pdf");
            uint pages;
            Assert.Equal(OpenFileState.Failed, PdfDocument.GetOpenFileState(path, "", out pages));
        }
    }
}
