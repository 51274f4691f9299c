/*
 * Turns notifications from the native editor wrapper into .NET events. LibPDFNotify.Notify sorts
 * each notification ID into one of three groups (content edits, search progress, page operations)
 * and raises that group's event. It then raises OnNotifyEvent for every ID, grouped or not, so a
 * subscriber there sees everything. RenderPageNotify is tied to the page renderer given at
 * construction. On each notification it takes the finished bitmap out of that renderer and hands
 * it to ImageRendered subscribers.
 */
using System;
using nsPDFEditor_CLR;

namespace PdfEditor.Base
{
    public class LibPDFNotify : ClrNotification
    {
        /// <summary>
        /// 页面操作（插入、删除等）
        /// </summary>
        public event PDFNotifyEventHandler PageOperationEvented;
        /// <summary>
        /// 搜索开始、匹配、单个搜索任务结束、搜索结束
        /// </summary>
        public event SearchEventHandler SearchEvent;

        /// <summary>
        /// 改变内容（添加、编辑、删除）
        /// </summary>
        public event PDFNotifyEventHandler<ContentChangedEventArgs> EditContentEvented;

        /// <summary>
        /// 通知内部函数
        /// </summary>
        /// <param name="notifyId"></param>
        /// <param name="notifyData"></param>
        public override void Notify(nsPDFEditor_CLR.ClrNotification.ClrTNotifyID notifyId, object notifyData)
        { 
            // Only the first matching group runs; IDs outside all three groups go straight to the
            // catch-all event below.
            switch (notifyId)
            {
                case ClrTNotifyID.CLR_NOTIFY_CHANGE_ADD:
                case ClrTNotifyID.CLR_NOTIFY_CHANGE_REMOVE:
                case ClrTNotifyID.CLR_NOTIFY_CHANGE_UPDATE:
                case ClrTNotifyID.CLR_NOTIFY_ANNOT_UPDATE:
                    if (EditContentEvented != null)
                    {
                        // If the payload is not content-change data, subscribers are still called
                        // but with a null argument, so handlers must check for it.
                        var data = notifyData as ClrContentChangedNotifyData;
                        ContentChangedEventArgs arg = null;
                        if (data != null)
                            arg = new ContentChangedEventArgs(data.OldElements, data.NewElements, (int)data.PageNumber);
                        EditContentEvented(this, arg);
                    }
                    break;
                case ClrTNotifyID.CLR_NOTIFY_SEARCH_START:
                case ClrTNotifyID.CLR_NOTIFY_SEARCH_FOUND:
                case ClrTNotifyID.CLR_NOTIFY_TASK_STOP:
                case ClrTNotifyID.CLR_NOTIFY_SEARCH_STOP:
                    if (SearchEvent != null)
                    {
                        SearchEvent(this, new PdfEventArgs(notifyId, notifyData));
                    }
                    break;
                case ClrTNotifyID.CLR_NOTIFY_PAGE_ADD:
                case ClrTNotifyID.CLR_NOTIFY_PAGE_DELETE:
                case ClrTNotifyID.CLR_NOTIFY_PAGE_RENAME:
                case ClrTNotifyID.CLR_NOTIFY_PAGE_SORT:
                case ClrTNotifyID.CLR_NOTIFY_PAGE_ROTATE:
                    if (PageOperationEvented != null)
                    {
                        PageOperationEvented(this, new PdfEventArgs(notifyId, notifyData));
                    }
                    break;                    
                default:
                    break;
            }

            // Runs after the grouped event, so for a page deletion PageOperationEvented fires
            // first and OnNotifyEvent second, each with its own PdfEventArgs.
            if (OnNotifyEvent != null)
            {
                OnNotifyEvent(this, new PdfEventArgs(notifyId, notifyData));
            }
        }

        public event PDFNotifyEventHandler OnNotifyEvent;
    }

    public class RenderPageNotify : ClrNotification
    {
        public RenderPageNotify(ClrPageRender render)
        {
            this.pageRender = render;
        }

        public override void Notify(nsPDFEditor_CLR.ClrNotification.ClrTNotifyID notifyId, object notifyData)
        {
            // The output is detached only when someone listens, and a null bitmap from
            // DetachOutput ends the call without raising the event.
            if (ImageRendered != null)
            {
                nsPDFEditor_CLR.ClrRenderBitmap bitmap = pageRender.DetachOutput();
                if (bitmap == null) return;
                // notifyData is taken as the page number; Convert.ToInt32 gives 0 for null and
                // throws if the value cannot be converted.
                ImageRendered(this, new PageRenderEventArgs(notifyId, bitmap, Convert.ToInt32(notifyData)));
            }           
        }

        public event PDFRenderEventHandler ImageRendered;

        nsPDFEditor_CLR.ClrPageRender pageRender;

        public int PageNum
        {
            get;set;
        }
    }
}
