namespace PdfEditor.Controls.AnnotationCtrls
{
    /// <summary>
    /// Whether a text box is handled as an object (moved, resized) or has its text edited.
    /// </summary>
    public enum FreeTextEditMode
    {
        Normal,
        TextEdit,
    }

    /// <summary>
    /// How a pop-up note was opened: Init when shown on its own, DoubleClick when the user asked
    /// for it (such a pop-up stays open when the selection is cleared).
    /// </summary>
    public enum PopType
    {
        Init,
        DoubleClick,
    }

    /// <summary>
    /// Look of a link rectangle.
    /// </summary>
    public enum LinkStatus
    {
        Normal,
        MouseOver,
        Selected,
    }
}
