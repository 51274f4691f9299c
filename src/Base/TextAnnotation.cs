/*
 * Text markup annotation built on a native ClrTextAnnot. Its TextName and IsOpen properties pass
 * straight through to the native object. Their setters take ModifyRenderLockObject, while the
 * getters read without it. Binary serialization stores both values after the base data and
 * restores them through the same setters. The two ClrAnnotation properties form a typed view over
 * the one native object held by the base class.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;

using nsPDFEditor_CLR;

namespace PdfEditor.Base
{
    /// <summary>
    /// Markup annotation type Text
    /// </summary>
    [Serializable]
    public class TextAnnotation : MarkupAnnotWithPopup
    {
        public TextAnnotation(ClrTextAnnot annot)
            : base(AnnotationType.Text, annot)
        {
        }
        /// <summary>
        /// Passes null, so TextName and IsOpen throw until a native annotation is assigned through
        /// ClrAnnotation or ClrTextAnnot.
        /// </summary>
        public TextAnnotation()
            : base(AnnotationType.Text, null)
        {
        }
        #region serialization
        public TextAnnotation(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The keys must match those written in GetObjectData, or GetValue throws
            // SerializationException.
            this.TextName = (TextName)info.GetValue("TextName", typeof(TextName));
            this.IsOpen = (Boolean)info.GetValue("IsOpen", typeof(Boolean));
        }
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("TextName", this.TextName);
            info.AddValue("IsOpen", this.IsOpen);
        }
        #endregion
        [XmlIgnoreAttribute]
        public ClrTextAnnot ClrTextAnnot
        {
            set
            {
                base.ClrAnnotation = value;
            }
            get
            {
                return (ClrTextAnnot)base.ClrAnnotation;
            }
        }
        [XmlIgnoreAttribute]
        public override ClrAnnotation ClrAnnotation
        {
            set
            {
                // Assigning a native annotation of another type throws InvalidCastException here.
                this.ClrTextAnnot = (ClrTextAnnot)value;
            }
            get
            {
                return this.ClrTextAnnot;
            }
        }
        public TextName TextName
        {
            set
            {
                // Writes take the shared lock so they cannot interleave with other code holding
                // it; reads skip the lock.
                lock (this.ModifyRenderLockObject)
                {
                    this.ClrTextAnnot.TextName = value;
                }
            }
            get
            {
                return this.ClrTextAnnot.TextName;
            }
        }
        /// <summary>
        /// opened popup window
        /// </summary>
        public bool IsOpen
        {
            set
            {
                lock (this.ModifyRenderLockObject)
                {
                    this.ClrTextAnnot.IsOpen = value;
                }
            }
            get
            {
                return this.ClrTextAnnot.IsOpen;
            }
        }
        protected override void OnDraw(Graphics g)
        {
            // Draws only what the base class draws; this override adds nothing of its own.
            base.OnDraw(g);
        }
    }
}
