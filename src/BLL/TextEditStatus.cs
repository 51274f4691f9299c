namespace PdfEditor.BLL
{
    /// <summary>Steps of the text tool.</summary>
    public enum TextEditStatus
    {
        InitStatus,
        BeginSelectTextInsertPoint
    }
}
