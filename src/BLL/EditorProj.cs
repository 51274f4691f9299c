/*
 * Holds the state of one PDF editing session: the document, current page index, zoom, selected
 * object and permission info, and raises events when these change. LoadFile creates a
 * PermissionInfo and opens the document, and marks the project loaded only when opening returns 0
 * and the document has pages. CloseFile raises FileClosedBefore, tears down the jump manager,
 * permissions and document, then raises FileClosed. One ClrConvertTools instance is attached to
 * each document assigned, so the zoom carries over across documents. The static CurrentEditProj
 * and the CurPageIndex setter both keep LibPdfPage.CurrentLibPdfPage pointed at the active page.
 */
using System;
using PdfEditor.Base;

namespace PdfEditor.BLL
{
    public class EditorProj : BaseProj
    {
        private PdfDocument document;// PDF文档
        private bool loaded = false;// 是否已加载
        
        // 当前页码
        private int curPageIndex = 0;
        /// <summary>
        /// 当前显示PDF的编辑项目
        /// </summary>
        private static EditorProj currentEditProj;
        // 跳转处理类
        private PdfEditor.Base.ViewJumpMgr viewJump;

        /// <summary>
        /// Initial zoom converts PDF points (72 per inch) to pixels at the default DPI; with a DPI
        /// of 144 it would be 2.0.
        /// </summary>
        private ClrConvertTools clrConvertTools = new ClrConvertTools()
            {
                Zoom = LibPdfPage.DefaultDpi/72f,
            };

        // 当前选择对象
        private SelectObject currentSelectObj = SelectObject.Empty;

        /// <summary>
        /// Assigning through the property, not the field, is what attaches clrConvertTools to the
        /// new document.
        /// </summary>
        public EditorProj()
        {
            Document = new PdfDocument();
        }

        // 跳转处理类
        public PdfEditor.Base.ViewJumpMgr ViewJump
        {
            get
            {
                // Created lazily; CloseFile nulls it, so the next access after a close builds a
                // fresh manager.
                if (this.viewJump == null)
                {
                    this.viewJump = new ViewJumpMgr(this);
                }
                return this.viewJump;
            }
        }
        /// <summary>
        /// Replaced by a new instance on every LoadFile and closed by CloseFile.
        /// </summary>
        public PermissionInfo PermissionInstance
        {
            get;
            set;
        }
        #region 事件
        public event EventHandler NeedOwnerPwdChanged;

        /// <summary>
        /// 是否含有Edit权限
        /// </summary>
        public bool NeedOwnerPwd
        {
            // Read live from the underlying document each time.
            get
            {
                return this.document.ClrDocument.HasOwnerPassword();
            }
            // The assigned value is not stored; assigning only notifies subscribers, with a null
            // sender and null args.
            set
            {
                if (NeedOwnerPwdChanged != null)
                {
                    NeedOwnerPwdChanged(null,null);
                }
            }
        }
        /// <summary>
        /// 是否已经加载
        /// </summary>
        public bool Loaded
        {
            get
            {
                return loaded;
            }
            set
            {
                this.loaded = value;
                
            }
        }
		/// <summary>
		/// 是否另存
		/// </summary>
		public bool IsSaveAs
		{
			set;get;
		}
        /// <summary>
        /// 当前选择对象
        /// </summary>
        public SelectObject CurrentSelectObj
        {
            get
            {
                return currentSelectObj;
            }
            set
            {
                // Compares the wrapped Obj, so assigning a wrapper around the same object changes
                // nothing and raises no event.
                if (value.Obj != currentSelectObj.Obj)
                {
                    this.currentSelectObj = value;
                    OnCurrentSelectedObjChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// PDF文档
        /// </summary>
        public PdfEditor.Base.PdfDocument Document
        {
            set
            {
                // Re-assigning the same instance does nothing; null is accepted (CloseFile uses
                // it) and skips attaching the converter.
                if (value == this.document)
                {
                    return;
                }

                this.document = value;

                if (this.document == null)
                {
                    return;
                }
                this.document.ClrConvertTools = clrConvertTools;

                
            }
            get
            {
                return this.document;
            }
        }
        // 缩放比率
        public float Zoom
        {
            get
            {
                return clrConvertTools.Zoom;
            }
            set
            {
                // The old zoom is captured first so the event carries both values, e.g. 1.5 to 2.0
                // raises ZoomChangeArgs(1.5, 2.0); an equal value raises nothing.
                float ori = Zoom;
                if (value != ori)
                {
                    clrConvertTools.Zoom = value;
OnZoomChanged(new ZoomChangeArgs(ori, value));
                }
            }
        }
        public int CurPageIndex
        {
            set
            {
                // -1 is ignored as a value. The change event fires before the bounds check.
                if ((value != -1) && (value != this.curPageIndex))
                {
                    this.curPageIndex = value;
                    OnCurrentPageIndexChanged();
                    // An index equal to the page count is one past the last page, e.g. 3 on a
                    // 3-page document; the index is kept but the current LibPdfPage is left
                    // unchanged.
                    if (this.Document.Pages.Count == value)
                    {
                        return; // 没有对应的页面
                    }
                    LibPdfPage.CurrentLibPdfPage = this.CurPage;
                }

            }
            get
            {
                return this.curPageIndex;
            }
        }
        /// <summary>
        /// 当前页操作类
        /// </summary>
        public LibPdfPage CurPage
        {
            get
            {
                // Returns null while no file name is set, i.e. before a successful load or after
                // CloseFile.
                if (string.IsNullOrEmpty(this.FileName))
                {
                    return null;
                }
                return this.Document.Pages[CurPageIndex];
            }
        }
        public static EditorProj CurrentEditProj
        {
            set
            {
                // Switching projects repoints the global current page; null clears it.
                if (value == currentEditProj)
                {
                    return;
                }
                currentEditProj = value;
                if (currentEditProj == null)
                {
                    PdfEditor.Base.LibPdfPage.CurrentLibPdfPage = null; // 当前页为空
                    return;
                }
                LibPdfPage.CurrentLibPdfPage = currentEditProj.CurPage;
            }
            get
            {
                return currentEditProj;
            }
        }
        public event EventHandler CurrentPageIndexChanged;
        /// <summary>
        /// Raised with null sender and args, unlike the other events, which pass this.
        /// </summary>
        protected virtual void OnCurrentPageIndexChanged()
        {
            if (CurrentPageIndexChanged != null)
            {
                CurrentPageIndexChanged(null, null);
            }
        }
        public event EventHandler CurrentSelectObjChanged;

        protected virtual void OnCurrentSelectedObjChanged(EventArgs e)
        {
            // Copying the delegate to a local keeps it from becoming null between the check and
            // the call if the last handler unsubscribes.
            EventHandler handler = this.CurrentSelectObjChanged;
            if (handler != null)
                handler(this,e);
        }

        /// <summary>
        /// 文件已经载入
        /// </summary>
        public event EventHandler FileLoaded;

        protected virtual void OnFileLoaded(EventArgs e)
        {
            EventHandler handler = this.FileLoaded;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// 文件已经关闭
        /// </summary>
        public event EventHandler FileClosed;

        protected virtual void OnFileClosed(EventArgs e)
        {
            EventHandler handler = this.FileClosed;
            if (handler != null)
                handler(this, e);
        }
        /// <summary>
        /// 文件即将关闭
        /// </summary>
        public event EventHandler FileClosedBefore;

        protected virtual void OnFileClosedBefore(EventArgs e)
        {
            EventHandler handler = this.FileClosedBefore;
            if (handler != null)
                handler(this, e);
        }
        /// <summary>
        /// 缩放比率发生改变
        /// </summary>
        public event EventHandler<ZoomChangeArgs> ZoomChanged;

        protected virtual void OnZoomChanged(ZoomChangeArgs e)
        {
            EventHandler<ZoomChangeArgs> handler = this.ZoomChanged;
            if (handler != null)
                handler(this,e);
        }
        #endregion
        public void CloseFile()
        {
            // Raised before anything is torn down, so handlers still see the open document and
            // file name.
            OnFileClosedBefore(EventArgs.Empty); // 触发文件关闭事件
            this.FileName = null;
            if (this.viewJump != null)
            {
                viewJump.ClearView();
                this.viewJump = null;
            }
            // Permissions are closed before the document they were built on.
            this.PermissionInstance.CloseDoc();
            this.Document.CloseFile();
            // LoadFile recreates the document when it finds null here.
            this.Document = null;
            this.loaded = false;
            OnFileClosed(EventArgs.Empty);
        }
        /// <summary>
        /// 加载指定的pdf文件
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>0:成功</returns>
        public override int LoadFile(string fileName, string password)
        {
            // Needed after CloseFile, which leaves Document null.
            if (this.Document == null)
            {
                Document = new PdfDocument();
            }
            // Bound to the document before OpenFile.
            this.PermissionInstance = new PermissionInfo(this.Document);
            int result = this.Document.OpenFile(fileName,password);
            // A zero-page document returns 0 but is not marked loaded, does not store the file
            // name and raises no FileLoaded.
            if ((result == 0) && (this.Document.PageCount != 0))
            {
                base.LoadFile(fileName,password); // 保存文件名
                loaded = true;
                OnFileLoaded(EventArgs.Empty);
            }
            return result;
        }
        /// <summary>
        /// 保存文件
        /// </summary>
        public override int SaveFile()
        {
            // 调用文档保存方法
            int result = this.Document.SaveFile();
            // IsNewFile is cleared only when the save succeeds.
            if (result == 0 && this.IsNewFile)
            {
                this.IsNewFile = false;
            }
            return result;
        }
        /// <summary>
        /// 另存为
        /// </summary>
        /// <param name="fileName"></param>
        public override int SaveAsFile(string fileName)
        {
            // 文档另存为
            int result = this.Document.SaveAsFile(fileName);
            if (result == 0)
            {
                this.IsNewFile = false;
                // The project is closed and reopened on the new path.
                this.ReOpenFile(fileName);
            }
            return result;
        }
        // 重新打开指定的文件
        private void ReOpenFile(string fileName)
        {
            // The password is taken before CloseFile so the reopen uses the same one.
            string pwd = this.FilePassword;
            this.CloseFile();
			// 设置为另存
			IsSaveAs = true;
            // IsSaveAs is true only for this call, so FileLoaded handlers raised inside it can
            // tell a save-as reload from a normal open.
            this.LoadFile(fileName, pwd);
			IsSaveAs = false;
        }
    }
    /// <summary>
    /// 文档缩放比率发生改变
    /// </summary>
    public class ZoomChangeArgs : EventArgs
    {
        public ZoomChangeArgs()
        {
        }
        /// <summary>
        /// Old and new zoom factors, in that order.
        /// </summary>
        public ZoomChangeArgs(float zoomOrg,float zoomNow)
        {
            this.ZoomOrg = zoomOrg;
            this.ZoomNow = zoomNow;
        }
        // 原缩放比率
        public float ZoomOrg
        {
            get;
            set;
        }
        // 当前缩放比率
        public float ZoomNow
        {
            get;
            set;
        }
    }
}
