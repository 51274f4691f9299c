/*
 * Carries the annotation that has just been finished as the payload of an event.
 */
namespace PdfEditor.Controls {

    using System;
    using PdfEditor.Base;

    public class AnnotFinishArgs : EventArgs
    {
        public AnnotFinishArgs(Annotation annot)
		{
            this.Annotation = annot;
		}
        public Annotation Annotation { get; private set; }
    }
}
