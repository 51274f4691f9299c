/*
 * Base for managers that own a notification object. The constructor creates a LibPDFNotify,
 * enables notifications and routes its events to notify_OnNotifyEvent. That handler drops events
 * while NotifyEnable is false and otherwise calls the overridable DoNotifyEvent.
 */
using System.Drawing.Drawing2D;
using nsPDFEditor_CLR;

namespace PdfEditor.Base {
    /// <summary>
    /// 对象的基类，带通知事件处理的基类
    /// </summary>
    public class LibBaseMgr {
        public LibBaseMgr() {
            NotifyObj = new LibPDFNotify();
            NotifyEnable = true;

            NotifyObj.OnNotifyEvent += new PdfEditor.Base.PDFNotifyEventHandler(notify_OnNotifyEvent);
        }
        public bool NotifyEnable { get; set; }
        public LibPDFNotify NotifyObj;

        void notify_OnNotifyEvent(object sender, PdfEventArgs e) {
            if (!NotifyEnable)
                return;
            DoNotifyEvent(sender, e);
        }

        #region 通知事件处理
        /// <summary>
        /// 通知处理
        /// </summary>
        protected virtual void DoNotifyEvent(object sender, PdfEventArgs e) {
        }
        #endregion

    }
}
