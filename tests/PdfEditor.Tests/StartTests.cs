using System.Drawing;
using System.Linq;
using PdfEditor.Controls;
using PdfEditor.Forms;
using WUL.Ctrls;
using Xunit;

namespace PdfEditor.Tests
{
    /// <summary>The start: the main window opened with a file, as Program.Main does through EditorFormMgr.</summary>
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensTheFileNamedOnTheCommandLine()
        {
            string path = TestPdf.Make("start.pdf", "first", "second", "third");
            EditorForm form = Gui.Open(path);
            Assert.Equal(path, form.EditorProj.FileName);
            Assert.Equal("3", Gui.Field<GLabel>(form, "lblTotalPages").Text);
            // The first page is shown with its text: its rendered image has dark pixels.
            PdfPageView page = Gui.Field<PdfListView>(form, "pdfListView").Items[0];
            Gui.Until(() => page.PageImage is Bitmap b && Enumerable.Range(0, b.Width * b.Height).Any(i => b.GetPixel(i % b.Width, i / b.Width).R < 128));
            Gui.Close(form);
        }
    }
}
