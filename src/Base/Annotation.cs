/*
 * Wraps an engine annotation and exposes its rectangle, colour, contents and border width in view
 * units, converting through the ClrConvertTools it holds. Two factories pick the wrapper subclass:
 * one around an existing engine annotation, one with a fresh engine annotation. Every setter
 * writes to the engine inside a lock on the converter; Color and Content raise their change events
 * after that lock is released. On deserialization the type is read first to build the engine
 * annotation, and the converter is restored before any value is written back.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using nsPDFEditor_CLR;

namespace PdfEditor.Base
{
    /// <summary>
    /// 注解基类: wraps an engine annotation (ClrAnnotation) and converts its values to view units
    /// through ClrConvertTools. Serialization keeps the values, not the engine object: a copy gets a
    /// new engine annotation that is not on a page until it is added.
    /// </summary>
    [Serializable]
    public class Annotation : ISerializable
    {
        /// <summary>
        /// Never written by GetObjectData; the deserializing constructor always creates a fresh
        /// engine annotation of the stored type.
        /// </summary>
        [NonSerialized]
        private ClrAnnotation clrAnnotation;
        /// <summary>
        /// Converts between engine and view units and doubles as the write lock, so it must be set
        /// before Rect or any setter is used.
        /// </summary>
        private ClrConvertTools clrConvertTools;

        #region constructors
        /// <summary>
        /// The cast to ClrAnnotTypesEnum is by numeric value, so the two enums must number their
        /// types alike.
        /// </summary>
        protected Annotation(AnnotationType type, ClrAnnotation annot)
        {
            this.AnnotType = type;
            // The subclasses use the engine annotation at once, so a new one is made when none is given.
            this.ClrAnnotation = annot ?? ClrAnnotFactory.GetAnnot((ClrAnnotTypesEnum)type);
        }

        /// <summary>
        /// The order matters: AnnotType builds the engine annotation, and ClrConvertTools must come
        /// before Rect, whose setter converts and locks through it. Content is written only if it
        /// differs from the fresh annotation's contents.
        /// </summary>
        protected Annotation(SerializationInfo info, StreamingContext context)
        {
            this.AnnotType = (AnnotationType)info.GetValue("AnnotType", typeof(AnnotationType));
            this.ClrAnnotation = ClrAnnotFactory.GetAnnot((ClrAnnotTypesEnum)this.AnnotType);
            this.ClrConvertTools = (ClrConvertTools)info.GetValue("ClrConvertTools", typeof(ClrConvertTools));
            this.Rect = (RectangleF)info.GetValue("Rect", typeof(RectangleF));
            this.Color = (Color)info.GetValue("Color", typeof(Color));
            this.Content = info.GetString("Content");
            this.BorderStyleWidth = info.GetSingle("BorderStyleWidth");
        }

        /// <summary>
        /// Subclasses that override this keep these six entries only by calling the base method.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("AnnotType", this.AnnotType);
            info.AddValue("ClrConvertTools", this.ClrConvertTools);
            info.AddValue("Rect", this.Rect);
            info.AddValue("Color", this.Color);
            info.AddValue("Content", this.Content);
            info.AddValue("BorderStyleWidth", this.BorderStyleWidth);
        }
        #endregion

        #region factories
        /// <summary>
        /// The wrapper for an engine annotation, chosen by its type; null for types the editor does not handle.
        /// </summary>
        public static Annotation FromClrAnnotation(ClrAnnotation annot)
        {
            // A null engine annotation gives a null wrapper rather than an exception.
            if (annot == null)
                return null;
            // The engine's type number is read as an AnnotationType, so unknown numbers fall to
            // the default case.
            switch ((AnnotationType)annot.AnnotType)
            {
                case AnnotationType.Text:
                    return new TextAnnotation((ClrTextAnnot)annot);
                case AnnotationType.Link:
                    return new LinkAnnotation((ClrLinkAnnot)annot);
                case AnnotationType.FreeText:
                    return new FreeTextAnnotation((ClrFreeTextAnnot)annot);
                case AnnotationType.Line:
                    return new LineAnnotation((ClrLineAnnot)annot);
                case AnnotationType.Square:
                    return new RectangleAnnotation((ClrSquareCircleAnnot)annot);
                case AnnotationType.Circle:
                    return new EllipesAnnotation((ClrSquareCircleAnnot)annot);
                case AnnotationType.Polygon:
                // Polygon and PolyLine share one wrapper class; the type passed in tells them
                // apart.
                case AnnotationType.PolyLine:
                    // PolygonAnnotation has no constructor taking the engine object.
                    PolygonAnnotation poly = new PolygonAnnotation((AnnotationType)annot.AnnotType) { ClrAnnotation = annot };
                    // The popup wrapper is made here, after the engine annotation has been
                    // assigned in the initializer.
                    poly.PopupAnnot = new PopupAnnotation(poly.ClrPolyAnnot.Popup);
                    return poly;
                case AnnotationType.Highlight:
                    return new HighlightAnnotation((ClrTextMarkupAnnot)annot);
                case AnnotationType.Underline:
                    return new UnderLineAnnotation((ClrTextMarkupAnnot)annot);
                case AnnotationType.StrikeOut:
                    return new StrikeOutAnnotation((ClrTextMarkupAnnot)annot);
                case AnnotationType.Ink:
                    return new InkAnnotation((ClrInkAnnot)annot);
                case AnnotationType.Popup:
                    return new PopupAnnotation((ClrPopupAnnot)annot);
                // Callers must check for null: any engine type not listed above, such as a widget,
                // gets no wrapper.
                default:
                    return null;
            }
        }

        /// <summary>
        /// A new annotation of the type with a new engine annotation (not yet on a page).
        /// </summary>
        public static Annotation FromAnnotationType(AnnotationType type)
        {
            // Same mapping as FromClrAnnotation, but each subclass gets a new engine annotation
            // instead of wrapping one.
            switch (type)
            {
                case AnnotationType.Text:
                    return new TextAnnotation();
                case AnnotationType.Link:
                    return new LinkAnnotation();
                case AnnotationType.FreeText:
                    return new FreeTextAnnotation();
                case AnnotationType.Line:
                    return new LineAnnotation();
                case AnnotationType.Square:
                    return new RectangleAnnotation();
                case AnnotationType.Circle:
                    return new EllipesAnnotation();
                case AnnotationType.Polygon:
                case AnnotationType.PolyLine:
                    return new PolygonAnnotation(type);
                case AnnotationType.Highlight:
                    return new HighlightAnnotation();
                case AnnotationType.Underline:
                    return new UnderLineAnnotation();
                case AnnotationType.StrikeOut:
                    return new StrikeOutAnnotation();
                case AnnotationType.Ink:
                    return new InkAnnotation();
                case AnnotationType.Popup:
                    return new PopupAnnotation();
                // An unlisted type gives null rather than a base Annotation.
                default:
                    return null;
            }
        }
        #endregion

        #region properties
        /// <summary>
        /// Set only by the constructors; the wrapper's type never changes afterwards.
        /// </summary>
        public AnnotationType AnnotType { get; private set; }

        [XmlIgnore]
        public virtual ClrAnnotation ClrAnnotation
        {
            get { return this.clrAnnotation; }
            set { this.clrAnnotation = value; }
        }

        [XmlIgnore]
        public virtual ClrConvertTools ClrConvertTools
        {
            get { return this.clrConvertTools; }
            set { this.clrConvertTools = value; }
        }

        /// <summary>
        /// Engine writes and renders lock the converter, as in the other wrappers.
        /// </summary>
        public object ModifyRenderLockObject
        {
            // A lock on a null reference throws ArgumentNullException, so every setter fails until
            // ClrConvertTools is set.
            get { return this.ClrConvertTools; }
        }

        [XmlIgnore]
        public ClrPage ParentPage
        {
            // Passed straight to the engine annotation, without the lock the value setters take.
            get { return this.ClrAnnotation.ParentPage; }
            set { this.ClrAnnotation.ParentPage = value; }
        }

        /// <summary>
        /// 注解区域 (view units)
        /// </summary>
        public RectangleF Rect
        {
            // Converted on each read; nothing is cached, so a change of converter shows at once.
            get { return this.ClrConvertTools.ClrRect2Rect(this.ClrAnnotation.Rect); }
            set
            {
                // The conversion runs inside the lock, so the converter is read under the same
                // lock as the write.
                lock (this.ModifyRenderLockObject)
                    this.ClrAnnotation.Rect = this.ClrConvertTools.Rect2ClrRect(value);
            }
        }

        /// <summary>
        /// 颜色 (/C); Transparent when none is set.
        /// </summary>
        public Color Color
        {
            // The conversion is static and needs no converter instance, unlike Rect.
            get { return ClrConvertTools.AnnotColor2Color(this.ClrAnnotation.Color); }
            set
            {
                lock (this.ModifyRenderLockObject)
                    this.ClrAnnotation.Color = ClrConvertTools.Color2AnnotColor(value);
                // Raised on every set, even when the colour is unchanged, and outside the lock, so
                // handlers may touch the annotation again.
                this.OnColorChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 注释内容 (/Contents)
        /// </summary>
        public string Content
        {
            get { return this.ClrAnnotation.Contents; }
            set
            {
                // An equal value returns early: no engine write and no ContentChanged. Null
                // compared with null counts as equal.
                if (value == this.Content)
                    return;
                lock (this.ModifyRenderLockObject)
                    this.ClrAnnotation.Contents = value;
                this.OnContentChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 边框宽度 (/BS /W)
        /// </summary>
        public float BorderStyleWidth
        {
            // The width is passed through unconverted, unlike Rect, so it stays in the engine's
            // units.
            get { return this.ClrAnnotation.BorderWidth; }
            set
            {
                lock (this.ModifyRenderLockObject)
                    this.ClrAnnotation.BorderWidth = value;
            }
        }
        #endregion

        #region events
        public event EventHandler ColorChanged;
        public event EventHandler ContentChanged;

        /// <summary>
        /// Raised on the thread that set Color; there is no marshalling to the UI thread.
        /// </summary>
        protected virtual void OnColorChanged(EventArgs e)
        {
            if (this.ColorChanged != null)
                this.ColorChanged(this, e);
        }

        /// <summary>
        /// Called only when Content actually changed, after the engine write.
        /// </summary>
        protected virtual void OnContentChanged(EventArgs e)
        {
            if (this.ContentChanged != null)
                this.ContentChanged(this, e);
        }
        #endregion
    }
}
