namespace PdfEditor.BLL
{
    /// <summary>
    /// Editing tool of the page views. The Temporary* tools are taken for one action from the reading tool.
    /// </summary>
    public enum ToolType
    {
        Null,
        Read,
        Hand,
        TextEdit,
        TemporaryTextEdit,
        ObjEdit,
        TemporaryObjEdit,
        LinkEdit,
        AnnotationEdit,
        PageCrop
    }
}
