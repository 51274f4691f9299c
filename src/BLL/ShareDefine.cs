/*
 * Editor-wide constants: minimum window size, page spacing and margins, the window limit, font
 * size bounds and presets, zoom presets and the bookmark name limit. Each list getter builds a new
 * array on every call, so a caller can change its copy without affecting later calls.
 */
using System.Xml.Serialization;

namespace PdfEditor.BLL
{
    internal static class ShareDefine
    {
        //窗口最小高宽度
        public const int EditorFormMiniWidth = 200;
        public const int EditorFormMiniHeight = 200;

        //控件的页间距
        public const int PageSpaceH = 15;
        public const int PageSpaceV = 15;
        public const int LeftRightMargin = 10;

        //显示窗口的最大数
        public const int MaxWndCount = 15;

        //文字属性
        public static float[] GetFontSizeList()
        {
            return new float[] { 5, 5.5f, 6.5f, 7.5f, 8, 9, 10, 10.5f, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
        }
        public const float MaxFontSize = 800;
        public const float MinFontSize = 1;

        //缩放比例
        public static int[] GetViewZoomList()
        {
            return new int[] { 10, 25, 50, 75, 100, 125, 150, 200, 300, 400, 600 };
        }


        public const int MaxBookMarkLength = 20;
        /// <summary>
        /// Read once, when the class is first initialized, with "New bookmark" as the fallback text
        /// passed to the lookup.
        /// </summary>
        public static string defaultBookmarkName = WUL.Localization.ML.GetText("Bookmark_DefaultName", "New bookmark");
    }
}
