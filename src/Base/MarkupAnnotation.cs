/*
 * Wraps the markup fields of an engine annotation: author, subject, creation date, interior
 * colour, opacity, and border style and effect. Each property reads straight from the engine
 * object and writes to it under the render lock, so no value is cached here. Author and Subject
 * skip writes that change nothing and raise their own event after a real change. Serialization
 * stores the eight values by name and restores them through the same setters. Offset and Draw give
 * subclasses hooks to move and paint their own content.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using nsPDFEditor_CLR;

namespace PdfEditor.Base
{
    /// <summary>
    /// 边框样式 (/BS /S): solid, dashed, beveled, inset, underline.
    /// </summary>
    public enum AnnotBorderStyle
    {
        /// <summary>
        /// Cast to and from the engine's integer border style, so the declaration order fixes the
        /// numbers: Solid is 0 and Underline is 4.
        /// </summary>
        Solid,
        Dashed,
        Beveled,
        Inset,
        Underline
    }

    /// <summary>
    /// 边框效果 (/BE /S): none or cloudy.
    /// </summary>
    public enum AnnotBorderEffect
    {
        /// <summary>
        /// Cast to and from the engine's integer border effect, where None is 0 and Cloudy is 1.
        /// </summary>
        None,
        Cloudy
    }

    /// <summary>
    /// 标记注解: author, subject, dates, interior colour, opacity and border of a PDF markup annotation.
    /// </summary>
    [Serializable]
    public class MarkupAnnotation : Annotation
    {
        #region constructors
        protected MarkupAnnotation(AnnotationType type, ClrAnnotation annot)
            : base(type, annot)
        {
        }

        protected MarkupAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Values are restored through the setters, which write into the engine annotation
            // under the render lock; Author and Subject also raise their change events here.
            this.Author = info.GetString("Author");
            this.Subject = info.GetString("Subject");
            this.InnerColor = (Color)info.GetValue("InnerColor", typeof(Color));
            this.Alpha = info.GetInt32("Alpha");
            this.BorderStyleType = (AnnotBorderStyle)info.GetValue("BorderStyleType", typeof(AnnotBorderStyle));
            this.BorderStyleDash = (float[])info.GetValue("BorderStyleDash", typeof(float[]));
            this.BorderEffect = (AnnotBorderEffect)info.GetValue("BorderEffect", typeof(AnnotBorderEffect));
            this.BorderEffectIntensity = info.GetSingle("BorderEffectIntensity");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Author", this.Author);
            info.AddValue("Subject", this.Subject);
            info.AddValue("InnerColor", this.InnerColor);
            info.AddValue("Alpha", this.Alpha);
            info.AddValue("BorderStyleType", this.BorderStyleType);
            info.AddValue("BorderStyleDash", this.BorderStyleDash);
            info.AddValue("BorderEffect", this.BorderEffect);
            info.AddValue("BorderEffectIntensity", this.BorderEffectIntensity);
        }
        #endregion

        #region properties
        /// <summary>
        /// 作者 (/T)
        /// </summary>
        public string Author
        {
            get { return this.ClrAnnotation.Author; }
            set
            {
                // An equal value returns early, so neither an engine write nor an AuthorChanged
                // event happens.
                if (value == this.Author)
                    return;
                lock (this.ModifyRenderLockObject)
                    this.ClrAnnotation.Author = value;
                // Raised outside the lock, so handlers run without holding the render lock.
                this.OnAuthorChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 主题 (/Subj)
        /// </summary>
        public string Subject
        {
            get { return this.ClrAnnotation.Subject; }
            set
            {
                if (value == this.Subject)
                    return;
                lock (this.ModifyRenderLockObject)
                    this.ClrAnnotation.Subject = value;
                this.OnSubjectChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 创建时间 (/CreationDate); the modification date while there is none.
        /// </summary>
        public DateTime CreateDate
        {
            get
            {
                // A zero creation time falls back to the modification time, and the chosen value
                // is then converted from time_t seconds.
                long t = this.ClrAnnotation.CreationDate;
                return ClrConvertTools.timet2DateTime(t != 0 ? t : this.ClrAnnotation.ModifiedDate);
            }
        }

        /// <summary>
        /// 填充颜色 (/IC); Transparent when none is set.
        /// </summary>
        public Color InnerColor
        {
            get { return ClrConvertTools.AnnotColor2Color(this.ClrAnnotation.InnerColor); }
            set
            {
                // Only a colour whose ARGB equals Transparent's clears the interior colour by
                // writing null; fully transparent black, for example, is still written as a
                // colour.
                lock (this.ModifyRenderLockObject)
                    this.ClrAnnotation.InnerColor = value.ToArgb() == Color.Transparent.ToArgb() ? null : ClrConvertTools.Color2AnnotColor(value);
            }
        }

        /// <summary>
        /// 不透明度 0..255 (/CA)
        /// </summary>
        public int Alpha
        {
            // Opacity 0..1 is scaled and rounded to 0..255: 0.5 gives 127.5, which rounds to the
            // even number 128.
            get { return (int)Math.Round(this.ClrAnnotation.Opacity * 255); }
            set
            {
                // Out-of-range values are clamped before dividing: 300 is stored as 1.0 and -5 as
                // 0.0.
                lock (this.ModifyRenderLockObject)
                    this.ClrAnnotation.Opacity = Math.Max(0, Math.Min(255, value)) / 255.0;
            }
        }

        public AnnotBorderStyle BorderStyleType
        {
            // The engine integer is cast straight to the enum, so a value outside 0..4 comes back
            // as an unnamed enum value.
            get { return (AnnotBorderStyle)this.ClrAnnotation.BorderStyle; }
            set
            {
                lock (this.ModifyRenderLockObject)
                    this.ClrAnnotation.BorderStyle = (int)value;
            }
        }

        /// <summary>
        /// 虚线样式 (/BS /D); null for none.
        /// </summary>
        public float[] BorderStyleDash
        {
            get { return this.ClrAnnotation.BorderDash; }
            set
            {
                lock (this.ModifyRenderLockObject)
                    this.ClrAnnotation.BorderDash = value;
            }
        }

        public AnnotBorderEffect BorderEffect
        {
            get { return (AnnotBorderEffect)this.ClrAnnotation.BorderEffect; }
            set
            {
                lock (this.ModifyRenderLockObject)
                    this.ClrAnnotation.BorderEffect = (int)value;
            }
        }

        public float BorderEffectIntensity
        {
            get { return this.ClrAnnotation.BorderEffectIntensity; }
            set
            {
                lock (this.ModifyRenderLockObject)
                    this.ClrAnnotation.BorderEffectIntensity = value;
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// 移动注解 (view units); subclasses move what else they hold.
        /// </summary>
        public virtual void Offset(float dx, float dy)
        {
            // RectangleF is a struct copy, so it is changed locally and then assigned back to move
            // the annotation.
            RectangleF r = this.Rect;
            r.Offset(dx, dy);
            this.Rect = r;
        }

        public void Draw(Graphics g)
        {
            // Public entry point that lets subclasses paint through the protected OnDraw; the base
            // class paints nothing.
            this.OnDraw(g);
        }

        protected virtual void OnDraw(Graphics g)
        {
        }
        #endregion

        #region events
        public event EventHandler AuthorChanged;
        public event EventHandler SubjectChanged;

        protected virtual void OnAuthorChanged(EventArgs e)
        {
            // Raised only after a real change, since the setter returns early on an equal value.
            if (this.AuthorChanged != null)
                this.AuthorChanged(this, e);
        }

        protected virtual void OnSubjectChanged(EventArgs e)
        {
            if (this.SubjectChanged != null)
                this.SubjectChanged(this, e);
        }
        #endregion
    }
}
