namespace PdfEditor.Base
{
    /// <summary>
    /// A page image rendered by the engine.
    /// </summary>
    public delegate void PDFRenderEventHandler(object sender, PageRenderEventArgs e);
}
