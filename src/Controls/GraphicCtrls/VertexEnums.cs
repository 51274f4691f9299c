namespace PdfEditor.Controls.GraphicCtrls
{
    /// <summary>
    /// Which grip of a PdfGraphicsCtrl a vertex is: a corner or edge midpoint of the content
    /// rectangle, or NotSpecial for grips placed freely (line end points).
    /// </summary>
    public enum VertexFlag
    {
        NotSpecial = 0,
        TopLeft,
        MidTop,
        TopRight,
        MidRight,
        RightBottom,
        MidBottom,
        LeftBottom,
        MidLeft,
    }

    /// <summary>
    /// Shape a grip is drawn with.
    /// </summary>
    public enum VertexType
    {
        Circle,
        Square,
    }

    /// <summary>
    /// Stage of a grip drag: none yet, pressed, moving, released.
    /// </summary>
    public enum VertexDragingStatus
    {
        Default,
        MouseDown,
        MouseMoving,
        MouseUp,
    }
}
