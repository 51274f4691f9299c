/*
 * Wraps a native ClrDocument as the editor's document object. It opens, saves, closes and edits a
 * PDF through that object, builds one LibPdfPage per page, and creates the annotation, bookmark
 * and watermark managers after a successful open. Page and thumbnail images are requested through
 * two queues of at most five tasks each; each RenderNextTask call hands one queued task to the
 * shared ClrPageRender, and every ImageRendered event triggers the next call. Queue and page edits
 * lock on ClrConvertTools, so that property must be set first, because locking on null throws. The
 * class also receives engine notifications itself and forwards progress, and static helpers open a
 * temporary ClrDocument to probe files or merge documents.
 */
using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

using WUL.Ctrls;
using WUL.RibbonCtrls;

using nsPDFEditor_CLR;
using PdfEditor;
using PdfEditor.Base;
using nsQUARAVIK.nsPdfEditor.Interop;
using ClrFontMgr = nsPDFEditor_CLR.ClrFontMgr;
using Rectangle = System.Drawing.Rectangle;
namespace PdfEditor.Base
{
    /// <summary>
    /// Derives from ClrNotification and passes itself as the callback for open, save, close, page
    /// and extract operations, so the engine reports back through Notify.
    /// </summary>
    public class PdfDocument : ClrNotification
    {
        /// <summary>
        /// Owned by this instance unless IsClone is true; clones hold the original's handle, and
        /// only a non-clone disposes it in the finalizer.
        /// </summary>
        private ClrDocument     clrDocument;
        /// <summary>
        /// Cap per queue: AddRenderImageTask refuses a new task once the target queue already holds
        /// five.
        /// </summary>
        private static int      MAX_RENDER_TASK_NUMBER = 5;
        /// <summary>
        /// Obtained from clrDocument.GetRender() after a successful open and set to null by
        /// CloseFile; GetPagePreviewImage checks for null before queuing.
        /// </summary>
        private ClrPageRender   pagesRender = null;
        /// <summary>
        /// Always this instance; handed to engine calls so their notifications arrive in Notify.
        /// </summary>
        private ClrNotification operationNotify;
        /// <summary>
        /// Pending page tasks; RenderNextTask takes the last one added, so the newest request is
        /// served first.
        /// </summary>
        private Collection<ClrRenderTask> pageRenderList = new Collection<ClrRenderTask>();
        /// <summary>
        /// Pending thumbnail tasks, served only while pageRenderList is empty.
        /// </summary>
        private Collection<ClrRenderTask> thumbnailRenderList = new Collection<ClrRenderTask>();
        /// <summary>
        /// Milliseconds since system start from GetTickCount, taken at construction and again on
        /// every OpenFile call.
        /// </summary>
        private UInt32          ssid;
        /// <summary>
        /// Set only by a successful OpenFile and cleared by CloseFile; while false, RenderNextTask
        /// feeds nothing to the renderer unless this is a clone.
        /// </summary>
        private bool            isOpenFile;
        /// <summary>
        /// True while a chain of RenderNextTask calls is running; AddRenderImageTask starts a chain
        /// only when it is false, and it is cleared when both queues are empty or by InitPageList.
        /// </summary>
        private bool            Rendering;
        private bool            canSave;
        /// <summary>
        /// Ensures the RenderNextTask handler is attached to a page-image notify object only once.
        /// </summary>
        private bool            hasAddPageImageNotify;
        private bool            hasAddPageThumbnailNotify;    // 由于渲染时需要向当前工作线程队列中加入图片渲染通知, 所以记录文档是以增加过图片响应函数
        /// <summary>
        /// The three managers are created in AfterOpenFile and stay null until a file opens
        /// successfully.
        /// </summary>
        private LibWatermarkMgr watermarkMgr;
        private LibBookmarkMgr  bookmarkMgr;
        private LibAnnotationMgr annotationMgr;        
        
        /// <summary>
        /// Shared across all documents; filled on the first GetFontList call and reused afterwards.
        /// </summary>
        private static List<ClrFontData> fontList;        

        /// <summary>
        /// Win32 tick count, used only to stamp ssid.
        /// </summary>
        [DllImport("Kernel32.dll", SetLastError = true, CallingConvention=CallingConvention.StdCall)]
        static extern UInt32 GetTickCount();

        #region DocumentClass
        /// <summary>
        /// Obtains a fresh engine document. Pages stays empty until InitPageList runs after an open
        /// or clone.
        /// </summary>
        public PdfDocument()
        {
            ClrDocument.GetInstance(ref this.clrDocument);
            this.operationNotify = this;
            this.Pages = new List<LibPdfPage>();
            this.ssid = PdfEditor.Base.PdfDocument.GetTickCount();            
        }
        /// <summary>
        /// Clones skip disposal because the handle belongs to the document they were cloned from.
        /// </summary>
        ~PdfDocument()
        {
            if (null != clrDocument && !IsClone)
            {
                clrDocument.Dispose();
                clrDocument = null;
            }
        }
        public ClrConvertTools ClrConvertTools { get; set; }
        public bool IsClone { get; set; }
        /// <summary>
        /// Returns ClrConvertTools, which Clone copies, so an original and its clones lock the same
        /// monitor around queue and page changes.
        /// </summary>
        public object ModifyRenderLockObject
        {
            get
            {
                return this.ClrConvertTools;
            }
        }
        public ClrDocument ClrDocument
        {
            get { return clrDocument; }
        }
        public UInt32 SSID
        {
            get { return ssid; }
        }

        //没有打开文档时, 可用该函数判断文件是否已加密 (返回加密类型)
        public static ClrFileInformation FileInfo(string fileName)
        {
            ClrFileInformation fileInfoValue = new ClrFileInformation();
            // A zero result from the engine means success; any other result is reported as null.
            if (0 == ClrDocument.FileInfo(fileName, ref fileInfoValue))
                return fileInfoValue;
            return null;
        }
        public static bool IsFileEncrypted(string fileName, out ClrFileInformation.ClrEncryptType encryptType)
        {
            ClrFileInformation fileInfoValue = FileInfo(fileName);
            // A file that cannot be read is reported as not encrypted, with the default encrypt
            // type.
            if (null == fileInfoValue)
            {
                encryptType = default(ClrFileInformation.ClrEncryptType);
                return false;
            }
            encryptType = fileInfoValue.EncryptType;
            return fileInfoValue.Encrypted;
        }
        /// <summary>
        /// Opens a temporary document with the password used as both user and owner password.
        /// Example: a file with an owner password opened with only its user password opens, but the
        /// permission type is not owner, so the result becomes PasswordFailed and hasOwnerPwd is
        /// true.
        /// </summary>
        public static OpenFileState OwnerPwdFileState(string fileName, string password, out UInt32 pageCount,
                                                      out bool hasOwnerPwd)
        {
            ClrDocument clrDoc = null;            
            ClrDocument.GetInstance(ref clrDoc);            
            int openState = -1;
            pageCount = 0;
            hasOwnerPwd = false;
            // owner密码也可以作为user密码打开文档 !
            openState = (int)clrDoc.Open(fileName, ClrDocument.ClrOpenMode.ClrOpenModeNormal, password, password);
            // Relies on the engine's open result codes matching the OpenFileState values.
            OpenFileState openFileState = (OpenFileState)openState;
            if (OpenFileState.Succeed == openFileState)
            {
                pageCount = clrDoc.GetPageCount();
                if (clrDoc.HasOwnerPassword() &&
                    ClrDocument.ClrPermissionType.ClrPermissionTypeOwner != clrDoc.GetPermissionType())
                {
                    openFileState = OpenFileState.PasswordFailed;
                    hasOwnerPwd = true;
                }
            }
            // The temporary document is closed and disposed before returning, whatever the open
            // result.
            clrDoc.Close(null, false, false, false);
            clrDoc.Dispose();            
            return openFileState;
        }
        /// <summary>
        /// The same probe as OwnerPwdFileState, without the owner-password check; pageCount stays 0
        /// unless the open succeeds.
        /// </summary>
        public static OpenFileState GetOpenFileState(string fileName, string password, out UInt32 pageCount)
        {
            pageCount = 0;
            ClrDocument clrDoc = null;            
            ClrDocument.GetInstance(ref clrDoc);            
            int openState = -1;
            openState = (int)clrDoc.Open(fileName,
                                          ClrDocument.ClrOpenMode.ClrOpenModeNormal,
                                          password, password);
            OpenFileState openFileState = (OpenFileState)openState;
            if (OpenFileState.Succeed == openFileState)
            {
                pageCount = clrDoc.GetPageCount();
            }
            clrDoc.Close(null, false, false, false);
            clrDoc.Dispose();            
            return openFileState;
        }
        /// <summary>
        /// The clone disposes the engine document its constructor created and shares this
        /// document's handle, renderer and convert tools. IsClone stops its finalizer from
        /// disposing the shared handle and lets RenderNextTask run even though the clone's
        /// isOpenFile stays false. The managers are not created for a clone.
        /// </summary>
        public PdfDocument Clone()
        {
            PdfDocument clonePdfDoc = new PdfDocument();
            clonePdfDoc.clrDocument.Dispose();  //释放内存
            clonePdfDoc.clrDocument = this.clrDocument;
            clonePdfDoc.pagesRender = this.pagesRender;
            clonePdfDoc.ClrConvertTools = this.ClrConvertTools;
            clonePdfDoc.IsClone = true;
            // Gives the clone its own LibPdfPage objects and empty queues over the shared pages.
            clonePdfDoc.InitPageList();
            return clonePdfDoc;
        }
        public int PageCount
        {
            get
            {
                return (int)this.clrDocument.GetPageCount();                
            }
        }
        /// <summary>
        /// Only the first non-null notify object passed in gets the RenderNextTask handler; other
        /// notify objects passed later are not hooked, so their completions do not advance the
        /// queues. Returns false when the page queue is full or the page is released.
        /// </summary>
        public bool GetPageImage(LibPdfPage page, Rectangle rect, float dpi, RenderPageNotify notify)
        {
            if (null != notify && !hasAddPageImageNotify)
            {
                hasAddPageImageNotify = true;
                notify.ImageRendered += delegate(object sender, PageRenderEventArgs e)
                {
                    RenderNextTask();
                };
            }
            return AddRenderImageTask(page, rect, dpi,
                                      this.pageRenderList, notify);
        }
        public bool GetPageThumbnail(LibPdfPage page, Rectangle rect, float dpi, RenderPageNotify notify)
        {
            if (null != notify && !hasAddPageThumbnailNotify)
            {
                hasAddPageThumbnailNotify = true;
                notify.ImageRendered += delegate(object sender, PageRenderEventArgs e)
                {
                    RenderNextTask();
                };
            }
            return AddRenderImageTask(page, rect, dpi,
                                      this.thumbnailRenderList, notify);
        }
        /// <summary>
        /// Converts the rectangle to corner coordinates. For example, a Rectangle at (10,20) sized
        /// 100x50 becomes ClrRect(10,20,110,70). The task is built with rotation argument 0 and the
        /// original-page flag false.
        /// </summary>
        private bool AddRenderImageTask(LibPdfPage page, Rectangle rect, float dpi,
                                        Collection<ClrRenderTask> renderList,
                                        ClrNotification notify)
        {
            if (renderList.Count < MAX_RENDER_TASK_NUMBER &&
                !page.Released)
            {
                ClrRenderTask task = new ClrRenderTask(
                    page.ClrPage,
                    new ClrRect(rect.Left, rect.Top,
                                rect.Right, rect.Bottom),
                    0, dpi, false, notify);
                // Same lock as RenderNextTask and the page insert and delete calls, so the queue
                // is not changed while a task is being taken from it.
                lock (this.ModifyRenderLockObject)
                {
                    //把相同页面的任务清理掉, 现象: 如果在页面加重渲染的同时, 缩放文档, 页面不会重渲染, 图片会model
                    ClrRenderTask staleTask = null;
                    foreach (ClrRenderTask t in renderList)
                    {
                        // Tasks are matched by page number only, not by rectangle or DPI.
                        if (t.Page.PageNumber == page.ClrPage.PageNumber) //找到相同的页面
                        {
                            staleTask = t;
                            break;
                        }
                    }
                    // If the same page number is already queued, the queued task is replaced by
                    // the new one.
                    if (staleTask != null)
                    {
                        renderList.Remove(staleTask);
                        // The replaced task is disposed because it will never reach the renderer.
                        staleTask.Dispose();
                    }
                    renderList.Add(task);
                }
                //如果文档没有渲染过, 开始渲染
                if (!Rendering)     //未开始渲染
                {
                    // Set before the first call so further adds during this chain do not start a
                    // second one.
                    Rendering = true;
                    RenderNextTask();  //渲染一个任务
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        public bool GetPagePreviewImage(LibPdfPage page, Size viewSize, RenderPageNotify notifyObj)
        {
            return GetPagePreviewImage(page, viewSize, notifyObj, false);
        }
        public bool GetPageOriginalImage(LibPdfPage page, Size viewSize, RenderPageNotify notifyObj)
        {
            return GetPagePreviewImage(page, viewSize, notifyObj, true);
        }
        /// <summary>
        /// Bypasses both queues and goes straight to the renderer, scaling to fit the view.
        /// Example: an original page 612x792 at 72 DPI shown in a 306x396 view gives rateW 0.5 and
        /// rateH 0.5, so it renders at 36 DPI. For a 600x800 preview page in a 300x300 view, the
        /// rate is min(0.5, 0.375) = 0.375 times DefaultDpi.
        /// </summary>
        private bool GetPagePreviewImage(LibPdfPage page, Size viewSize, RenderPageNotify notifyObj, bool originalPage)
        {
            if (null == page || page.Released) return false;
            int dpi, w, h;
            if (originalPage)
            {
                dpi = 72;
                Size sz = page.GetOriginalSize(dpi);
                w = sz.Width;
                h = sz.Height;
            }
            else
            {
                Size sz = page.PageSize;
                w = sz.Width;
                h = page.PageSize.Height;
                dpi = LibPdfPage.DefaultDpi;
            }
            float rateW = (float)viewSize.Width / w;
            float rateH = (float)viewSize.Height / h;
            float rate = Math.Min(rateW, rateH);
            float actualDpi = rate * dpi;
            ClrRenderTask task = new ClrRenderTask(
                page.ClrPage, new ClrRect(0, 0, w, h),
                0, actualDpi, originalPage, notifyObj);
            // The renderer is null before a file is opened and after CloseFile.
            if (null == this.pagesRender) //当文档关闭时该成员为空
                return false;
            return this.pagesRender.AddtoNextTask(task);            
        }

        public ClrPageRender GetPagesRender()
        {
            return pagesRender;
        }

        public bool AuthenticateOwner(string ownerPassword)
        {            
            return this.clrDocument.AuthenticateOwner(ownerPassword);
        }

        /// <summary>
        /// Opens in update mode so the document can be edited and saved in place. Zero means
        /// success and triggers AfterOpenFile. The ssid is refreshed even when the open fails.
        /// </summary>
        public int OpenFile(string fileName, string password)
        {
            int res = (int)this.clrDocument.Open(
                fileName, ClrDocument.ClrOpenMode.ClrOpenModeUpdate,
                password, password);
            if (res == 0)
            {
                isOpenFile = true;
                AfterOpenFile();
            }
            this.ssid = GetTickCount(); //每次打开文档时重新刷新唯一ID
            return res;
        }
        /// <summary>
        /// The renderer must exist before the page list is built. Each manager gets the current
        /// ClrConvertTools, so that property must be set before OpenFile.
        /// </summary>
        private void AfterOpenFile()
        {
            this.pagesRender = this.clrDocument.GetRender();
            InitPageList();            
            this.annotationMgr = new LibAnnotationMgr(this);
            this.annotationMgr.ClrConvertTools = this.ClrConvertTools;
            this.bookmarkMgr = new LibBookmarkMgr(this);
            this.bookmarkMgr.ClrConvertTools = this.ClrConvertTools;
            this.watermarkMgr = new LibWatermarkMgr(this);
            this.watermarkMgr.ClrConvertTools = this.ClrConvertTools;
        }
        /// <summary>
        /// Rebuilds Pages from the engine's current page count and clears only the page queue.
        /// Resetting Rendering lets the next AddRenderImageTask start a new chain; the thumbnail
        /// queue is left as it is.
        /// </summary>
        public void InitPageList()
        {
            this.Pages.Clear();            
            for (int i = 0; i < this.PageCount; ++i)
            {
                this.Pages.Add(new LibPdfPage(this, i));
                this.Pages[i].ClrConvertTools = this.ClrConvertTools;
            }
            this.pageRenderList.Clear();
            this.Rendering = false;
        }
        /// <summary>
        /// Unlike SaveFile, leaves CanSave unchanged.
        /// </summary>
        public int SaveAsFile(string fileName)
        {
            UInt32 res = this.clrDocument.SaveAs(fileName, operationNotify, false);
            return (int)res;
        }
        /// <summary>
        /// A zero result clears CanSave, which raises SaveChanged if it was true and
        /// UndoRedoChanged in every case.
        /// </summary>
        public int SaveFile()
        {
            int res = (int)this.clrDocument.Save(operationNotify, true, false);            
            if (res == 0)
            {
                this.CanSave = false;
            }
            return res;
        }
        /// <summary>
        /// isOpenFile is cleared first so a RenderNextTask triggered during teardown returns at
        /// once. Then the queues are emptied, the renderer and every page are released, and the
        /// engine document is closed. GC.Collect forces a collection after close.
        /// </summary>
        public UInt32 CloseFile()
        {                        
            isOpenFile = false;
            if (null != this.pageRenderList)
            {
                pageRenderList.Clear();
            }
            if (null != this.thumbnailRenderList)
            {
                thumbnailRenderList.Clear();
            }
            if (null != this.pagesRender)
            {
                this.pagesRender.Release(true);
                this.pagesRender = null;
            }
            if (null != this.Pages)
            {
                foreach (LibPdfPage page in this.Pages)
                {
                    page.Release();
                }
                this.Pages.Clear();
            }
            UInt32 res = this.clrDocument.Close(operationNotify, false, true, false);
            GC.Collect();
            return res;
        }
        /// <summary>
        /// Merges on a temporary engine document that is disposed right after, so no open document
        /// is needed.
        /// </summary>
        public static bool MergerFiles(ClrDocument.ClrMergeFileParams mergerParams, LibPDFNotify notify)
        {
            ClrDocument clrDoc = null;
            ClrDocument.GetInstance(ref clrDoc);
            bool res = clrDoc.MergeDocuments(mergerParams, notify);
            clrDoc.Dispose();
            return res;
        }
        
        public nsPDFEditor_CLR.ClrDocument.ClrInformation GetDocumentInfo()
        {
            return this.clrDocument.GetDocumentInfo();
        }

        /// <summary>
        /// Each call adds the handlers again, so repeated calls make each message handled more than
        /// once.
        /// </summary>
        public static void SetErrorMessageHandler()
        {
            Utility.Warning += new ErrorHandler(WarningErrorMessageHandler);
            Utility.Error += new ErrorHandler(WarningErrorMessageHandler);
            Utility.CriticalError += new ErrorHandler(CriticalFatalMessageHandler);
            Utility.FatalError += new ErrorHandler(CriticalFatalMessageHandler);
        }
        private static void WarningErrorMessageHandler(int errorCode, string msg)
        {
            Trace.WriteLine(msg);
        }
        /// <summary>
        /// Traces the message, writes a dump, then ends the process. An error code of 0 is mapped
        /// to -1 so the exit code never reads as success.
        /// </summary>
        private static void CriticalFatalMessageHandler(int errorCode, string msg)
        {
            WarningErrorMessageHandler(errorCode, msg);            
            Program.CreateDump();
            if (0 == errorCode)
                errorCode = -1;
            System.Environment.Exit(errorCode);
        }
        public bool SetDocumentInfo(nsPDFEditor_CLR.ClrDocument.ClrInformation obj)
        {
            return this.clrDocument.SetDocumentInfo(obj, null);
        }

        public ClrDocument.ClrEncryptInfo GetEncryptInfo()
        {
            return this.clrDocument.GetEncryptInfo();
        }

        public ClrDocument.ClrOpenMode GetOpenMode()
        {
            return this.clrDocument.GetOpenMode();
        }

        public int GetPermissionBits()
        {            
            return this.clrDocument.GetPermissionBits();
        }
        public bool isPermissionOk(ClrDocument.ClrEPdfPermessionType type)        
        {  
            return this.clrDocument.isPermissionOk(type);
        }
        public ClrDocument.ClrPermissionType GetPermissionType()
        {            
            return this.clrDocument.GetPermissionType();
        }
        #endregion //DocumentClass

        #region  WatermarkClass        
        public LibWatermarkMgr WatermarkMgr
        {
            get { return watermarkMgr; }
        }
        #endregion // WatermarkClass

        #region BookmarkClass
        public LibBookmarkMgr BookmarkMgr
        {
            get { return bookmarkMgr; }
        }
        #endregion // BookmarkClass

        #region AnnotationClass
        public LibAnnotationMgr AnnotationMgr
        {
            get
            {
                return annotationMgr;
            }
        }
        #endregion // AnnotationClass

        #region SearchClass
        public ClrSearchResult GetSearchList(string searchText, ClrSearchCharType searchCharType, int startPage)
        {
            return this.clrDocument.SearchText(searchText, searchCharType, (UInt32)startPage);
        }
        #endregion //SearchClass

        #region Notification
        public event EventHandler DocumentChanged;
        public event EventHandler SaveChanged;
        public event EventHandler UndoRedoChanged;
        
        /// <summary>
        /// SaveChanged fires only when the value changes, but UndoRedoChanged fires on every set,
        /// so undo and redo state is refreshed after each edit.
        /// </summary>
        public bool CanSave
        {
            get { return canSave; }
            set
            {
                if (canSave != value)
                {
                    canSave = value;
                    OnSaveChanged();
                }
                OnUndoRedoChanged();
            }
        }
        #endregion

        #region History
        public bool CanUndo
        {
            get { return this.clrDocument.CanUndo(); }
        }
        public bool CanRedo
        {
            get { return this.clrDocument.CanRedo(); }
        }
        public bool Undo()
        {
            return this.clrDocument.Undo();
        }
        public bool Redo()
        {
            return this.clrDocument.Redo();
        }
        public void StartOperation()
        {
            this.clrDocument.StartOperation();
        }
        public void EndOperation()
        {
            this.clrDocument.EndOperation();
        }

        #endregion //HistoryClass

        #region PagesClass        
        public List<LibPdfPage> Pages { get; private set; }        
        /// <summary>
        /// Makes the same engine call as ExtractPages.
        /// </summary>
        public bool SpliterDocument(ClrDocument.ClrExtractParams extractParams)
        {
            return this.clrDocument.ExtractPages(extractParams, operationNotify);
        }
        public bool ExtractPages(ClrDocument.ClrExtractParams extractParams)
        {
            return this.clrDocument.ExtractPages(extractParams, operationNotify);
        }
        /// <summary>
        /// Locked so a render task is not taken while the page set changes. Pages is not rebuilt
        /// here; CanSave is set only when the engine reports success.
        /// </summary>
        public bool InsertPages(int pagePos, List<ClrPage> pages)
        {
            bool ret = false;
            lock (this.ModifyRenderLockObject)
            {
                ret = this.clrDocument.InsertPages(
                    (UInt32)pagePos, pages, operationNotify);
            }
            if (ret) this.CanSave = true;
            return ret;
        }
        /// <summary>
        /// Same pattern as InsertPages: the engine call runs under the render lock, and CanSave is
        /// set only on success.
        /// </summary>
        public bool DeletePages(List<UInt32> pageNums)
        {
            bool ret = false;
            lock (this.ModifyRenderLockObject)
            {
                ret = this.clrDocument.DeletePages(pageNums, operationNotify);
            }
            if (ret) this.CanSave = true;
            return ret;
        }
        public bool CreateNewPage(int newPos, float width, float height)
        {
            bool ret = false;
            lock (this.ModifyRenderLockObject)
            {
                ret = this.clrDocument.CreateNewPage(
                    (UInt32)newPos, width, height, operationNotify);
            }
            if (ret) this.CanSave = true;
            return ret;
        }
        /// <summary>
        /// Runs without the render lock and, on success, raises DocumentChanged in addition to
        /// setting CanSave.
        /// </summary>
        internal bool CropPage(float leftOffset, float topOffset,
                               float rightOffset, float bottomOffset,
                               UInt32 beginPage, UInt32 count)
        {
            bool ret = this.clrDocument.CropPage(leftOffset, rightOffset,
                                                 topOffset, bottomOffset,
                                                 beginPage, count, operationNotify);
            if (ret)
            {                
                this.CanSave = true;
                OnDocumentChanged();
            }
            return ret;
        }
        #endregion //PagesClass

        #region Preferences
        /// <summary>
        /// Raises DocumentChanged with null event args, unlike the other two events, which pass
        /// EventArgs.Empty.
        /// </summary>
        protected void OnDocumentChanged()
        {
            if (this.DocumentChanged != null)
                this.DocumentChanged(this, null);
        }
        protected void OnSaveChanged()
        {
            if (this.SaveChanged != null)
                this.SaveChanged(this, EventArgs.Empty);
        }
        protected void OnUndoRedoChanged()
        {
            if (this.UndoRedoChanged != null)
                this.UndoRedoChanged(this, EventArgs.Empty);
        }
        #endregion

        public ClrDocument.ClrEPdfPermessions GetPermissionInfo()
        {
            return this.clrDocument.GetDocPermessions();
        }

        /// <summary>
        /// Installed fonts are loaded once and the same list instance is returned on every later
        /// call.
        /// </summary>
        public static List<ClrFontData> GetFontList()
        {
            if (fontList == null)
            {
                fontList = new List<ClrFontData>();
                ClrFontMgr.GetInstalledFonts(fontList);
            }
            return fontList;
        }

        /// <summary>
        /// Takes the last task from the page queue, or from the thumbnail queue when the page queue
        /// is empty, hands it to the renderer and disposes the wrapper. When both queues are empty
        /// it clears Rendering, which ends the chain until AddRenderImageTask starts another.
        /// </summary>
        private void RenderNextTask()
        {//为了只使用一个Callback函数分清楚是否是缩略图的callback, 建立了两个渲染队列
            lock (this.ModifyRenderLockObject)
            {
                if (!isOpenFile && !IsClone)  //文档被释放时不再重渲染
                {
                    return;
                }
                if (this.pageRenderList.Count > 0)
                {
                    ClrRenderTask task = this.pageRenderList[this.pageRenderList.Count - 1];
                    this.pageRenderList.Remove(task);
                    this.pagesRender.AddtoNextTask(task);
                    task.Dispose();
                }
                else if (this.thumbnailRenderList.Count > 0)
                {
                    ClrRenderTask task = this.thumbnailRenderList[this.thumbnailRenderList.Count - 1];
                    this.thumbnailRenderList.Remove(task);
                    this.pagesRender.AddtoNextTask(task);
                    task.Dispose();
                }
                else
                {
                    Rendering = false;
                }
            }
        }
        #region Notification
        /// <summary>
        /// Progress and save callbacks are forwarded to OperationProgressEvented. Annotation,
        /// bookmark, watermark and permission changes are forwarded too and also set CanSave.
        /// Progress-position notices are ignored, and any other id throws ArgumentException.
        /// </summary>
        public override void Notify(ClrTNotifyID notifyId, Object notifyData)
        {
            switch (notifyId)
            {
                case ClrTNotifyID.CLR_BPDF_NID_GOTPROGRESSVALUE:
                case ClrTNotifyID.CLR_BPDF_NID_EVENT_SAVECALLBACK:
                    if (this.OperationProgressEvented != null)
                    {
                        this.OperationProgressEvented(this, new PdfEventArgs(notifyId, notifyData));
                    }
                    break;
                case ClrTNotifyID.CLR_BPDF_NID_EVENT_ANNOTATION_MODIFIED:
                case ClrTNotifyID.CLR_BPDF_NID_EVENT_BOOKMARK_MODIFIED:
                case ClrTNotifyID.CLR_BPDF_NID_EVENT_WATERMARK_MODIFIED:
                case ClrTNotifyID.CLR_BPDF_NID_EVENT_PERMISSION_MODIFIED:
                    if (this.OperationProgressEvented != null)
                    {
                        this.OperationProgressEvented(this, new PdfEventArgs(notifyId, notifyData));
                    }
                    this.CanSave = true;
                    break;
                case ClrTNotifyID.CLR_BPDF_NID_GOTPROGRESSPOS:
                    break;
                default:
                    throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Raised from Notify with the notify id and its data wrapped in PdfEventArgs.
        /// </summary>
        public event PDFNotifyEventHandler OperationProgressEvented;

        #endregion
    }
}
