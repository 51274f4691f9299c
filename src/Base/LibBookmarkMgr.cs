/*
 * Wraps one document's native bookmark collection. Add, delete, modify and move take a shared lock
 * and pass the base class's notify object to the native call. DoNotifyEvent turns the four
 * bookmark notifications into the BookmarkEvented event and marks the document as savable. While
 * notifications are enabled, any other notification id throws. The native collection is fetched
 * from the document on first use and reused afterwards.
 */
namespace PdfEditor.Base {
    using nsPDFEditor_CLR;
    using System;

    public class LibBookmarkMgr : LibBaseMgr {
        private PdfDocument doc;
        /// <summary>
        /// Cached bookmark collection; it stays null until Bookmarks is first read.
        /// </summary>
        private ClrBookmarks libObj;
        private ClrDocument document;

        public LibBookmarkMgr(PdfDocument doc) {
            this.doc = doc;
            this.document = doc.ClrDocument;
        }

        protected override void DoNotifyEvent(object sender, PdfEventArgs e) {
            if (this.NotifyEnable) {
                switch (e.NotifyId) {
                    case ClrNotification.ClrTNotifyID.CLR_NOTIFY_BOOKMARK_ADD:
                    case ClrNotification.ClrTNotifyID.CLR_NOTIFY_BOOKMARK_DELETE:
                    case ClrNotification.ClrTNotifyID.CLR_NOTIFY_BOOKMARK_MODIFY:
                    case ClrNotification.ClrTNotifyID.CLR_NOTIFY_BOOKMARK_MOVE:
                        if (this.BookmarkEvented != null) {
                            this.BookmarkEvented(this, e);
                        }
                        // Any bookmark change makes the document savable, whether or not a handler
                        // is attached.
                        this.doc.CanSave = true;
                        break;

                    default:
                        // Only bookmark notifications are expected here, so any other id is
                        // treated as an error.
                        throw new ArgumentException();
                }
            }
        }

        public ClrIBookmark Add(ClrBookmarkAttributes attr, ClrIBookmark parent, ClrIBookmark prev) {
            // This locks on ModifyRenderLockObject, which is the ClrConvertTools instance. If that
            // property was never set, the lock statement throws ArgumentNullException.
            lock (this.ModifyRenderLockObject) {
                return this.Bookmarks.Add(attr, parent, prev, base.NotifyObj);
            }
        }

        public bool Delete(ClrIBookmark bookmark) {
            lock (this.ModifyRenderLockObject) {
                return this.Bookmarks.Delete(bookmark, base.NotifyObj);
            }
        }

        public event PDFNotifyEventHandler BookmarkEvented;

        /// <summary>
        /// Reads are not taken under the lock, unlike the four mutating calls.
        /// </summary>
        public ClrIBookmark GetChild(uint index) {
            return this.Bookmarks.GetChild(index);
        }

        public uint ChildCount {
            get {
                return this.Bookmarks.GetChildCount();
            }
        }

        public ClrConvertTools ClrConvertTools { get; set; }

        public bool Modify(ClrBookmarkAttributes newAttr, ClrIBookmark bookmark) {
            lock (this.ModifyRenderLockObject) {
                return this.Bookmarks.Modify(newAttr, bookmark, base.NotifyObj);
            }
        }

        public bool Move(ClrIBookmark bookmark, ClrIBookmark newParent, ClrIBookmark newPrev) {
            lock (this.ModifyRenderLockObject) {
                return this.Bookmarks.Move(bookmark, newParent, newPrev, base.NotifyObj);
            }
        }

        public ClrBookmarks Bookmarks {
            get {
                if (this.libObj == null) {
                    this.libObj = this.document.GetBookmarks();
                }
                return this.libObj;
            }
        }

        /// <summary>
        /// Other code that locks the same ClrConvertTools object is serialised with these bookmark
        /// edits.
        /// </summary>
        public object ModifyRenderLockObject {
            get { return ClrConvertTools; }
        }
    }
}
