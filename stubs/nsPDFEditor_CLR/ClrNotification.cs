// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: notifications the engine sends to the project.
using System;
using System.Collections.Generic;

namespace nsPDFEditor_CLR
{
    /// <summary>Receiver of engine progress and results; Notify is called on the thread doing the work.</summary>
    public abstract class ClrNotification
    {
        /// <summary>
        /// Ids. Names that the project's listeners test for one event share one value:
        /// bookmark edits are 1..4 (LibBookmarkMgr), the save/print/insert progress ids are GOTPROGRESSVALUE,
        /// DocSearch's result/abort are SEARCH_FOUND/SEARCH_STOP, the merge progress/error are PAGE_ADD/PAGE_DELETE.
        /// </summary>
        public enum ClrTNotifyID
        {
            CLR_NOTIFY_BOOKMARK_ADD = 1,
            CLR_NOTIFY_BOOKMARK_DELETE = 2,
            CLR_NOTIFY_BOOKMARK_MODIFY = 3,
            CLR_NOTIFY_BOOKMARK_MOVE = 4,

            CLR_BPDF_NID_GOTPROGRESSVALUE = 10,
            CLR_BPDF_NID_GOTPROGRESSPOS = 11,
            CLR_BPDF_NID_EVENT_SAVECALLBACK = 12,
            CLR_BPDF_NID_EVENT_ANNOTATION_MODIFIED = 13,
            CLR_BPDF_NID_EVENT_BOOKMARK_MODIFIED = 14,
            CLR_BPDF_NID_EVENT_WATERMARK_MODIFIED = 15,
            CLR_BPDF_NID_EVENT_PERMISSION_MODIFIED = 16,

            CLR_NOTIFY_CHANGE_ADD = 20,
            CLR_NOTIFY_CHANGE_REMOVE = 21,
            CLR_NOTIFY_CHANGE_UPDATE = 22,
            CLR_NOTIFY_ANNOT_UPDATE = 23,

            CLR_NOTIFY_SEARCH_START = 30,
            CLR_NOTIFY_SEARCH_FOUND = 31,
            CLR_NOTIFY_TASK_STOP = 32,
            CLR_NOTIFY_SEARCH_STOP = 33,

            CLR_NOTIFY_PAGE_ADD = 40,
            CLR_NOTIFY_PAGE_DELETE = 41,
            CLR_NOTIFY_PAGE_RENAME = 42,
            CLR_NOTIFY_PAGE_SORT = 43,
            CLR_NOTIFY_PAGE_ROTATE = 44,

            CNID_PDF_ADD_ANNOTATION = 50,
            CNID_PDF_REMOVE_ANNOTATION = 51,
            CNID_PDF_MODIFY_ANNOTATION = 52,

            NI_SET_WATERMARK_MSG = 60,
            NI_DEL_WATERMARK_MSG = 61,
            NI_MOD_WATERMARK_MSG = 62,

            eCTNfyIDPrintProgress = CLR_BPDF_NID_GOTPROGRESSVALUE,
            eCTNfyIDLDPProcess = CLR_BPDF_NID_GOTPROGRESSVALUE,
            eCTNfyIDSaveProcess = CLR_BPDF_NID_GOTPROGRESSVALUE,
            eCTNfyIDSaveAsProcess = CLR_BPDF_NID_GOTPROGRESSVALUE,

            NOTIFY_PROGRESS = CLR_BPDF_NID_GOTPROGRESSVALUE,
            NOTIFY_MERGING = CLR_BPDF_NID_EVENT_SAVECALLBACK,
            NOTIFY_REPLACE_ALL = CLR_BPDF_NID_EVENT_WATERMARK_MODIFIED,
            NOTIFY_COMPRESS_OPT = CLR_BPDF_NID_EVENT_PERMISSION_MODIFIED,

            NID_SaveAsProgress = CLR_NOTIFY_PAGE_ADD,
            NID_MergeDocError_NotifyWithStruct = CLR_NOTIFY_PAGE_DELETE,

            ePgSearchResult = CLR_NOTIFY_SEARCH_FOUND,
            ePgSearchAbort = CLR_NOTIFY_SEARCH_STOP,
        }

        public abstract void Notify(ClrTNotifyID notifyId, object notifyData);

        /// <summary>Sends a notification if there is a receiver; callers must not hold Pdfium.Sync.</summary>
        internal static void Send(ClrNotification n, ClrTNotifyID id, object data)
        {
            if (n != null)
                n.Notify(id, data);
        }
    }

    /// <summary>Progress of a long operation in thousandths; a receiver may set Cancel.</summary>
    public class ClrProgressData
    {
        public ClrProgressData(int permill)
        {
            this.Permill = permill;
        }
        public int Permill { get; private set; }
        public bool Cancel { get; set; }
    }

    /// <summary>Payload of the merge error notification: errorData is the 1-based index of the failing file.</summary>
    public class ClrMergeDocumentError
    {
        public enum ClrErrorType { eMergeDocError_InputFileData }

        public ClrMergeDocumentError(ClrErrorType type, uint data)
        {
            this.errorType = type;
            this.errorData = data;
        }
        public ClrErrorType errorType { get; private set; }
        public uint errorData { get; private set; }
    }
}
