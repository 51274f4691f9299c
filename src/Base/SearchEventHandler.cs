namespace PdfEditor.Base
{
    /// <summary>
    /// Search start, result, task stop and search stop from the engine.
    /// </summary>
    public delegate void SearchEventHandler(object sender, PdfEventArgs e);
}
