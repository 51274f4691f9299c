/*
 * Holds a byte buffer of page elements so a selection can move from copy to paste; the source page
 * builds the buffer and a target page later turns it back into elements, each call passing its own
 * document's SSID.
 */
using System;
using System.Collections.Generic;

namespace PdfEditor.Base
{
    /// <summary>
    /// 复制/粘贴元素
    /// </summary>
    [Serializable()]
    public class CopyElements
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CopyElements()
        {
        }

        #region properties

        /// <summary>
        /// 复制的元素数据
        /// </summary>
        public byte[] ElementsData { get; set; }
        #endregion

        #region 帮助函数
        /// <summary>
        /// 从Element中复制
        /// </summary>
        public static CopyElements FromElements(LibPdfPage page, List<Element> elements)
        {
            // The page serializes the given elements to bytes using its parent document's SSID,
            // and the buffer is kept unchanged until ToElements is called.
            return new CopyElements()
            {
                ElementsData = page.CopyElementData(page.ParentDocument.SSID, elements)
            };
        }
        /// <summary>
        /// 将数据粘贴为页面上的元素
        /// </summary>
        public List<Element> ToElements(LibPdfPage page, bool bNewPos, System.Drawing.PointF newPos)
        {
            // Uses the target page's own document SSID, so the paste page need not be the copy
            // page; bNewPos and newPos are passed to the page unchanged.
            return page.PasteElementData(page.ParentDocument.SSID, ElementsData, bNewPos, newPos);
        }
        #endregion
    }
}
