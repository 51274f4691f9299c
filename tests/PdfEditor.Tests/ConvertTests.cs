using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using PdfEditor.BLL;
using Xunit;

namespace PdfEditor.Tests
{
    /// <summary>Converting to Word through ConvertFile, unregistered (five pages and the trial notice).</summary>
    public class ConvertTests
    {
        [Fact]
        public void TrialConversionToWordHoldsTheFirstFivePagesAndTheNotice()
        {
            string[] texts = Enumerable.Range(1, 7).Select(i => "page number " + i + " text").ToArray();
            var proj = new EditorProj();
            Assert.Equal(0, proj.LoadFile(TestPdf.Make("convert.pdf", texts), ""));
            string docx = Path.Combine(TestPdf.Dir, "convert.docx");
            File.Delete(docx);

            // The progress window stays until the converter closes it; any message after it is dismissed.
            Gui.WithDialogs(() => ConvertFile.ConvertPDFFile(null, proj, docx, FileFormat.Word),
                            f => { if (!(f is PdfEditor.Forms.ProgressForm)) f.Close(); });

            string body;
            using (var word = WordprocessingDocument.Open(docx, false))
                body = word.MainDocumentPart.Document.Body.InnerText;
            Assert.Contains("You can only convert 5 pages with the trial version.", body);
            for (int i = 1; i <= 5; i++) Assert.Contains(texts[i - 1], body);
            Assert.DoesNotContain(texts[5], body);
            Assert.DoesNotContain(texts[6], body);
        }
    }
}
