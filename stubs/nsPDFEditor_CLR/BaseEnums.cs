// Stand-in for the PDF engine nsPDFEditor_CLR: the annotation enums the engine hands to the project's PdfEditor.Base without casts.
namespace PdfEditor.Base
{
    /// <summary>Link kind; Target is the same internal destination as GoTo.</summary>
    public enum LinkType { Unknown, GoTo, URI, Target = GoTo }

    /// <summary>/H of a link: N, I, O, P.</summary>
    public enum LinkHighlightingMode { None, Invert, Outline, Push }

    /// <summary>/CP of a line: Inline, Top.</summary>
    public enum LineCaptionPosition { Inline, Top }

    /// <summary>/IT of a line.</summary>
    public enum LineIntent { LineArrow, LineDimension }

    /// <summary>/IT of a polygon or polyline.</summary>
    public enum PolyIntent { PolygonCloud, PolygonDimension, PolyLineDimension }

    /// <summary>/IT of a free text annotation.</summary>
    public enum FreeTextIntent { FreeText, FreeTextCallout }

    /// <summary>/Q of a free text annotation (0 left, 1 centred, 2 right).</summary>
    public enum FreeTextQuadding { Left, Center, Right }

    /// <summary>/Name (icon) of a text (sticky note) annotation.</summary>
    public enum TextName { Comment, Key, Note, Help, NewParagraph, Paragraph, Insert }
}
