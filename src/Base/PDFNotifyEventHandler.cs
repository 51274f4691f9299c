namespace PdfEditor.Base
{
    /// <summary>
    /// Engine notification (page operations, progress, bookmark/annotation/watermark changes).
    /// </summary>
    public delegate void PDFNotifyEventHandler(object sender, PdfEventArgs e);

    /// <summary>
    /// Engine notification with its own argument type (e.g. ContentChangedEventArgs).
    /// </summary>
    public delegate void PDFNotifyEventHandler<T>(object sender, T e);
}
