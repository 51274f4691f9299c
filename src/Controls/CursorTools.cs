/*
 * Builds a fixed set of custom mouse cursors from byte-array resources. Each cursor is wrapped in
 * a non-writable MemoryStream and created once when the class is first used, so every caller
 * shares the same Cursor instances. Static fields initialise in textual order, so FreeTextCursor
 * is the same object as NeedTextCursor only because NeedTextCursor is declared above it.
 */
using System.IO;
using System.Windows.Forms;
using PdfEditor.Properties;

namespace PdfEditor.Controls
{
    /// <summary>
    /// Has only static fields and is used through the class name, never through an instance.
    /// </summary>
    public class CursorTools
    {
        #region static readonly CUSTOM_CURSOR
        /// <summary>
        /// The two hand cursors come from two separate resources, HandCursor1 and HandCursor2;
        /// passing false to MemoryStream makes the stream read-only.
        /// </summary>
        public static readonly Cursor HandMouseUpCursor =
            new Cursor(new MemoryStream(Resources.HandCursor1, false));
        public static readonly Cursor HandMouseDownCursor =
            new Cursor(new MemoryStream(Resources.HandCursor2, false));
        /// <summary>
        /// 移动注解指针
        /// </summary>
        public static readonly Cursor MoveObjCursor =
            new Cursor(new MemoryStream(Resources.MoveObj, false));
        /// <summary>
        /// 选择注解指针
        /// </summary>
        public static readonly Cursor SelectObjCursor =
            new Cursor(new MemoryStream(Resources.WithSamllBox, false));
        /// <summary>
        /// 十字指针
        /// </summary>
        public static readonly Cursor CrossCursor =
            new Cursor(new MemoryStream(Resources.Cross, false));
        /// <summary>
        /// 普通指针
        /// </summary>
        public static readonly Cursor BlackArrow =
            new Cursor(new MemoryStream(Resources.BlackArrow, false));


        /// <summary>
        /// Popup注解指针
        /// </summary>
        public static readonly Cursor BubbleCursor =
            new Cursor(new MemoryStream(Resources.BubbleAnnot, false));
        /// <summary>
        /// 文本指针
        /// </summary>
        public static readonly Cursor NeedTextCursor =
            new Cursor(new MemoryStream(Resources.DashedBox2, false));
        /// <summary>
        /// 文本注解指针
        /// </summary>
        public static readonly Cursor FreeTextCursor = NeedTextCursor;

        /// <summary>
        /// 手绘注解指针
        /// </summary>
        public static readonly Cursor PenCursor =
            new Cursor(new MemoryStream(Resources.Pen, false));
        /// <summary>
        /// The eraser, web-link hand and crop cursors follow the same pattern, with one resource
        /// per cursor.
        /// </summary>
        public static readonly Cursor EraserCursor =
            new Cursor(new MemoryStream(Resources.Eraser, false));

        public static readonly Cursor HandWebCursor =
            new Cursor(new MemoryStream(Resources.LinkWebHand, false));
        public static readonly Cursor CropCursor =
            new Cursor(new MemoryStream(Resources.Crop, false));
        /// <summary>
        /// DragImage is loaded from the Stop resource, not from a resource named after the field.
        /// </summary>
        public static readonly Cursor DragImage =
            new Cursor(new MemoryStream(Resources.Stop, false));
        #endregion
    }
}
