/*
 * Wraps the native annotation collection of one document. It adds, deletes, reads and counts
 * annotations, builds ink paths and free-text layouts, and converts native annotations to the
 * managed Annotation type. The native collection is fetched lazily from the ClrDocument and
 * cached. Edits pass NotifyObj, inherited from LibBaseMgr, and notifications arriving on it reach
 * DoNotifyEvent, which raises AnnotationEvented and sets doc.CanSave. Edits and layout queries are
 * serialized on ModifyRenderLockObject, so ClrConvertTools has to be assigned before any of them
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;



using nsPDFEditor_CLR;


namespace PdfEditor.Base {
    public class LibAnnotationMgr : LibBaseMgr {

        public event PDFNotifyEventHandler AnnotationEvented;

        /// <summary>
        /// The base constructor has already created NotifyObj and enabled notifications.
        /// </summary>
        public LibAnnotationMgr(PdfDocument doc) {
            this.doc = doc;
            this.document = doc.ClrDocument;
        }

        public ClrConvertTools ClrConvertTools { get; set; }

        /// <summary>
        /// The lock target is the ClrConvertTools instance. While it is null, lock throws
        /// ArgumentNullException, so the setter must run before AddAnnot, DeleteAnnot or
        /// GetFreeTextLayout.
        /// </summary>
        public object ModifyRenderLockObject {
            get {
                return ClrConvertTools;
            }
        }

        #region 通知版事件处理
        /// <summary>
        /// 通知处理
        /// </summary>
        protected override void DoNotifyEvent(object sender, PdfEventArgs e) {
            if (!NotifyEnable)
                return;
            switch (e.NotifyId) {
                // Only these three notification ids are handled; any other id throws
                // ArgumentException from the notification handler.
                case ClrNotification.ClrTNotifyID.CNID_PDF_ADD_ANNOTATION:
                case ClrNotification.ClrTNotifyID.CNID_PDF_REMOVE_ANNOTATION:
                case ClrNotification.ClrTNotifyID.CNID_PDF_MODIFY_ANNOTATION:
                    if (AnnotationEvented != null)
                        AnnotationEvented(this, e);
                    // Set after the AnnotationEvented handlers run, for every add, remove or
                    // modify.
                    doc.CanSave = true;
                    break;
                default:
                    throw new ArgumentException();
            }
        }
        #endregion

        private ClrAnnotation AnnotationFactory(ClrAnnotTypesEnum annotType) {
            return ClrAnnotFactory.GetAnnot(annotType);
        }

        /// <summary>
        /// 创建注解
        /// </summary>
        /// <param name="annotType"></param>
        /// <returns></returns>
        public Annotation AnnotationFactory(AnnotationType annotType) {
            return Annotation.FromAnnotationType(annotType);
        }

        /// <summary>
        /// 添加注解
        /// </summary>
        /// <param name="clrPage"></param>
        /// <param name="clrAnnot"></param>
        /// <returns></returns>
        public bool AddAnnot(ClrPage clrPage, ClrAnnotation clrAnnot) {
            UInt32 ret = 0;
            lock (ModifyRenderLockObject) {
                // Stamps the modification time, converted to a time_t value, inside the same lock
                // as the add. The native call reports success as 0, which becomes true.
                clrAnnot.ModifiedDate = ClrConvertTools.DateTime2timet(DateTime.Now);
                ret = ClrAnnotations.AddAnnot(clrPage, clrAnnot, NotifyObj);
            }
            return 0 == ret;
        }

        /// <summary>
        /// 添加注解
        /// </summary>
        /// <param name="page"></param>
        /// <param name="annot"></param>
        /// <returns></returns>
        public bool AddAnnot(LibPdfPage page, Annotation annot) {
            return this.AddAnnot(page.ClrPage, annot.ClrAnnotation);
        }

        /// <summary>
        /// 删除注解
        /// </summary>
        /// <param name="clrAnnot"></param>
        /// <returns></returns>
        public bool DeleteAnnot(ClrAnnotation clrAnnot) {
            UInt32 ret = 0;
            lock (ModifyRenderLockObject) {
                // Unlike AddAnnot, no modification date is written; a non-zero native result gives
                // false.
                ret = ClrAnnotations.DeleteAnnot(clrAnnot, NotifyObj);
            }
            return 0 == ret;
        }

        /// <summary>
        /// 删除注解
        /// </summary>
        /// <param name="annot"></param>
        /// <returns></returns>
        public bool DeleteAnnot(Annotation annot) {
            return this.DeleteAnnot(annot.ClrAnnotation);
        }

        /// <summary>
        /// 返回注解类ClrAnnotation的指针
        /// </summary>
        /// <param name="page"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public ClrAnnotation GetClrAnnotation(ClrPage page, int index) {
            // The index is cast to uint, so a negative index becomes a very large one instead of
            // failing here.
            return ClrAnnotations.Get(page, (uint)index);
        }

        /// <summary>
        /// 返回注解类Annotation的指针
        /// </summary>
        /// <param name="page"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public Annotation GetAnnotation(LibPdfPage page, int index) {
            return Annotation.FromClrAnnotation(this.GetClrAnnotation(page.ClrPage, index));
        }

        /// <summary>
        /// 返回ClrAnnotation指针的列表
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        public List<ClrAnnotation> GetClrAnnotsList(ClrPage page) {
            return ClrAnnotations.GetAnnotsList(page);
        }

        /// <summary>
        /// 返回Annotation指针的列表
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        public List<Annotation> GetAnnotsList(LibPdfPage page) {
            return this.ClrConvertTools.ClrAnnots2Annots(this.GetClrAnnotsList(page.ClrPage));
        }

        /// <summary>
        /// 根据铅笔图形的点生成绘图路径
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public GraphicsPath ConvertInkList(List<PointF> points) {
            // The single stroke is passed as a one-element array of point lists.
            return ClrAnnotations.ConvertInkList(new List<List<PointF>>() { points }.ToArray());
        }

        /// <summary>
        /// 根据文字批引文件的页面，文件类型，返回精灵天的排版注解
        /// </summary>
        /// <param name="freeTextAnnot"></param>
        /// <returns></returns>
        public FreeTextLayout GetFreeTextLayout(FreeTextAnnotation freeTextAnnot, int pageNum) {
            ClrFreeTextLayout clrFreeTextLayout;
            FreeTextLayout ftl;
            lock (ModifyRenderLockObject) {
                // The managed conversion stays inside the lock, together with the native layout
                // call.
                clrFreeTextLayout = ClrAnnotations.GetFreeTextLayout(freeTextAnnot.ClrFreeTextAnnot, (uint)pageNum);
                ftl = freeTextAnnot.ClrConvertTools.ClrFreeTextLayout2FreeTextLayout(clrFreeTextLayout);
            }
            return ftl;
        }

        /// <summary>
        /// 所含注解数目
        /// </summary>
        public int Count {
            get {
                return (int)ClrAnnotations.Size();
            }
        }

        /// <summary>
        /// 某一页的注解数目
        /// </summary>
        /// <param name="numPage"></param>
        /// <returns></returns>
        public int GetCountOfPage(int numPage) {
            return (int)ClrAnnotations.SizeOfPage((UInt32)numPage);
        }

        public ClrAnnotations ClrAnnotations {
            get {
                // Fetched on first use and reused afterwards; later calls never query the document
                // again.
                if (null == this.libObj)
                    this.libObj = document.GetAnnotations();
                return this.libObj;
            }
        }

        #region private fields

        private PdfDocument doc;

        private ClrAnnotations libObj;
        private ClrDocument document;

        #endregion
    }
}
