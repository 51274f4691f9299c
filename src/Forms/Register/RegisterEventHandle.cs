namespace PdfEditor.Forms.Register
{
    /// <summary>
    /// Handler signature for events that carry a RegisterEventArgs.
    /// </summary>
    public delegate void RegisterEventHandle(object sender, RegisterEventArgs e);
}
