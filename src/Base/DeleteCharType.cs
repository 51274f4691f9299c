namespace PdfEditor.Base
{
    /// <summary>
    /// Which character TextLayout.DeleteAChar removes when nothing is selected.
    /// </summary>
    public enum DeleteCharType
    {
        BackSpace,
        Delete,
    }
}
