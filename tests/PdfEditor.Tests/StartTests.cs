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
            Gui.Close(form);
        }
    }
}
