using PdfEditor.Base;

namespace PdfEditor.Controls.AnnotationCtrls
{
    /// <summary>
    /// Carries the annotation an annotation control changed or wants deleted.
    /// </summary>
    public class AnnotEventArgs : AnnotFinishArgs
    {
        public AnnotEventArgs(Annotation annot)
            : base(annot)
        {
        }
    }
}
