// Stand-in for the PDF engine nsPDFEditor_CLR: the page-content enums the engine hands to the project's PdfEditor.Base without casts.
namespace PdfEditor.Base
{
    /// <summary>Kind of a page content object (FPDF_PAGEOBJ_*; unknown and form objects are Null).</summary>
    public enum ElementType { Null, Text, Path, Image, Shading }

    /// <summary>Caret moves of a text reader.</summary>
    public enum MoveCaretType { Home, End, Up, Down, Left, Right }
}
