namespace PdfEditor.BLL
{
    /// <summary>Kind of the object selected in the editor.</summary>
    public enum SelectObjType
    {
        None,
        Text,
        Image,
        Element,
        Annotation,
        Link
    }
}
