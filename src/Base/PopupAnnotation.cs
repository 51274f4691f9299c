/*
 * Adapts a native popup annotation to the Annotation base class, exposing its open state and
 * validity as properties. ClrPopupAnnot and the overridden ClrAnnotation share the one value
 * stored by the base class, cast to the popup type. Writes to the native object happen under the
 * base class's ModifyRenderLockObject. Opening or closing raises IsOpenChanged after that lock is
 * released. Custom serialization stores IsOpen and Valid with the base data but leaves out the
 * native object.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using nsPDFEditor_CLR;

namespace PdfEditor.Base
{
    /// <summary>
    /// Popup注释
    /// </summary>
    [Serializable]
    public class PopupAnnotation : Annotation
    {
        #region constructors
        /// <summary>
        /// 构造弹出框
        /// </summary>
        /// <param name="annot"></param>
        public PopupAnnotation(ClrPopupAnnot annot)
            : base(AnnotationType.Popup, annot)
        {
        }

        /// <summary>
        /// 构造弹出框
        /// </summary>
        public PopupAnnotation()
            : base(AnnotationType.Popup, null)
        {
        }

        #endregion

        #region serialization
        /// <summary>
        /// Reads back the two keys that GetObjectData adds after the base data.
        /// </summary>
        public PopupAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            //Reconstruct all data but ClrAnnotation
            this.IsOpen = (bool)info.GetValue("IsOpen", typeof(bool));
            // Both values are restored through the property setters, which write to the native
            // popup object.
            this.Valid = (bool)info.GetValue("Valid", typeof(bool));
        }

        /// <summary>
        /// Key names must stay in step with the deserializing constructor above.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            //Serialize all data but ClrAnnotation
            base.GetObjectData(info, context);
            info.AddValue("IsOpen", this.IsOpen);
            info.AddValue("Valid", this.Valid);
        }
        #endregion

        #region properties
        /// <summary>
        /// 获取或设置ClrPopupAnnot属性
        /// </summary>
        [XmlIgnore]
        public virtual ClrPopupAnnot ClrPopupAnnot
        {
            // A stored annotation of another native type throws InvalidCastException here; a null
            // one comes back as null.
            get { return (ClrPopupAnnot)base.ClrAnnotation; }
            set { base.ClrAnnotation = value; }
        }

        /// <summary>
        /// 获取或设置ClrAnnotation属性
        /// </summary>
        [XmlIgnore]
        public override ClrAnnotation ClrAnnotation
        {
            // Routes through ClrPopupAnnot, so both properties read and write the same base value
            // and a non-popup value fails at the cast.
            get { return this.ClrPopupAnnot; }
            set { this.ClrPopupAnnot = (ClrPopupAnnot)value; }
        }

        public bool IsOpen
        {
            get { return this.ClrPopupAnnot.IsOpen; }
            set
            {
                // An unchanged value skips both the write and the event, so IsOpenChanged fires
                // only on a real open or close.
                if (value != this.ClrPopupAnnot.IsOpen)
                {
                    lock (this.ModifyRenderLockObject)
                        this.ClrPopupAnnot.IsOpen = value;
                    // The lock covers only the assignment, so handlers run without holding
                    // ModifyRenderLockObject.
                    this.OnIsOpenChanged(EventArgs.Empty);
                }
            }
        }

        public bool Valid
        {
            // Validity is read through the native type's conversion to bool and written through
            // its Valid and InValid methods.
            get { return (bool)this.ClrPopupAnnot; }
            set 
            {
                // Unlike IsOpen, this setter calls the native method even when the value is
                // unchanged, and it raises no event.
                lock (this.ModifyRenderLockObject)
                {
                    if (value)
                        this.ClrPopupAnnot.Valid();
                    else
                        this.ClrPopupAnnot.InValid();
                }
            }
        }
    #endregion

        #region events
        public event EventHandler IsOpenChanged;

        /// <summary>
        /// Derived classes can override this to act when the open state changes.
        /// </summary>
        protected virtual void OnIsOpenChanged(EventArgs e)
        {
            if (this.IsOpenChanged != null)
                this.IsOpenChanged(this, e);
        } 
        #endregion
    }
}
