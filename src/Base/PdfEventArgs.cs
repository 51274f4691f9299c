/*
 * Defines the argument objects that the notification classes pass to subscribers. One carries the
 * raw notification ID and payload, one carries a rendered page bitmap with its page number, and
 * one carries the elements before and after a content change on a page.
 */
using System;
using System.Collections.Generic;
using nsPDFEditor_CLR;

namespace PdfEditor.Base
{
    /// <summary>
    /// PDF事件参数
    /// </summary>
    public class PdfEventArgs : EventArgs
    {
        public PdfEventArgs(ClrNotification.ClrTNotifyID notifyId, object data)
        {
            NotifyId = notifyId;
            Data = data;
        }

        /// <summary>
        /// Leaves Data null, for notifications that carry no payload.
        /// </summary>
        public PdfEventArgs(ClrNotification.ClrTNotifyID notifyId)
        {
            NotifyId = notifyId;
        }

        /// <summary>
        /// Notify ID
        /// </summary>
        public ClrNotification.ClrTNotifyID NotifyId
        {
            get; set;
        }

        /// <summary>
        /// 事件通知数据（与具体事件相关）
        /// </summary>
        public object Data
        {
            get; set;
        }
    }

    /// <summary>
    /// 生成文档图片事件参数
    /// </summary>
    public class PageRenderEventArgs : EventArgs
    {
        public PageRenderEventArgs(ClrNotification.ClrTNotifyID notifyId, nsPDFEditor_CLR.ClrRenderBitmap renderBitmap, int pageNum)
        {
            NotifyId = notifyId;            
            RenderBitmap = renderBitmap;
            PageNum = pageNum;
        }

        /// <summary>
        /// Notify ID
        /// </summary>
        public ClrNotification.ClrTNotifyID NotifyId
        {
            get; set;
        }

        /// <summary>
        /// 生成图片数据
        /// </summary>
        public nsPDFEditor_CLR.ClrRenderBitmap RenderBitmap
        {
            get;set;
        }

        public int PageNum
        {
            get;set;
        }
    }

    /// <summary>
    /// 内容改变参数
    /// </summary>
    public class ContentChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Stores the given lists as they are, without copying, so later changes to them show
        /// through. LibPDFNotify passes the native payload's old and new element lists and its page
        /// number cast to int.
        /// </summary>
        public ContentChangedEventArgs(List<ClrElement> oldElements, List<ClrElement> newElements, int pageNumber)
        {
            OldElements = oldElements;
            NewElements = newElements;
            PageNumber = pageNumber;
        }

        /// <summary>
        /// Setters are private, so the values are fixed once constructed.
        /// </summary>
        public List<ClrElement> OldElements { get; private set; }
        public List<ClrElement> NewElements { get; private set; }
        public int PageNumber { get; private set; }
    }
}
