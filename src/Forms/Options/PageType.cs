namespace PdfEditor.Forms.Options
{
    /// <summary>
    /// Pages of the options dialog, in the order of its navigation list.
    /// </summary>
    public enum PageType
    {
        General,
        Font,
        Update
    }
}
