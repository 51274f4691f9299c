/*
 * Keeps a back/forward history of visited pages for one project. Page changes raised by the
 * project are recorded through AddNewView, except changes caused by GotoPrevView or GotoNextView.
 * Those methods set isViewJumping so the page-change event they trigger is not recorded again.
 * currIndex marks the current entry in viewList, entries after it form the forward history, and
 * the list is capped at MaxCapacity by dropping the oldest entry. Navigation removes entries that
 * are null or have no positive page number as it passes them.
 */
using System;
using System.Collections.Generic;
namespace PdfEditor.Base
{
    /// <summary>
    /// 视图跳转管理
    /// </summary>
    public class ViewJumpMgr
    {
        /// <summary>
        /// 当前的视图被改变
        /// </summary>
        /// <param name="isAddNewView"></param>
        public delegate void CurrentViewChangedEventHandler(bool isAddNewView);
        /// <summary>
        /// The argument is true when a new view was recorded and false when the user moved through
        /// existing history.
        /// </summary>
        public event CurrentViewChangedEventHandler CurrentViewChangedEvent;

        protected virtual void OnCurrentViewChanged(bool isAddNewView)
        {
            if (CurrentViewChangedEvent != null)
                CurrentViewChangedEvent(isAddNewView);
        }

        bool isViewJumping = false;         // 标记视图是否正在跳转
        int currIndex = -1;                 // 当前视图索引
        int maxCapacity = 30;               // 历史记录最大数量
        PdfEditor.BLL.EditorProj editorProj;  // 工程

        /// <summary>
        /// Scratch field shared by both Goto methods to hold the candidate page while they search.
        /// </summary>
        LibPdfPage toPage;
        List<LibPdfPage> viewList;    // 历史记录表

        public ViewJumpMgr(PdfEditor.BLL.EditorProj editorProj)
        {
            this.editorProj = editorProj;
            editorProj.CurrentPageIndexChanged += new EventHandler(editorProj_CurrentPageIndexChanged);
            viewList = new List<LibPdfPage>();
        }

       private void editorProj_CurrentPageIndexChanged(object sender, EventArgs e)
        {
            // The flag is consumed here: it is cleared after every page-change event, whether or
            // not a view was recorded.
            if (!isViewJumping)
            {                
                // A negative index means there is no current page, so nothing is recorded.
                if (editorProj.CurPageIndex >= 0)
                    AddNewView(editorProj.CurPage);
            }
            isViewJumping = false;
        }

        /// <summary>
        ///  获取或设置历史记录最大容量
        /// </summary>
        public int MaxCapacity
        {
            get { return maxCapacity; }

            // Lowering the value does not trim existing entries. AddNewView then removes one entry
            // and adds one, so the list keeps its current length.
            set
            {
                if (value != maxCapacity)
                {
                    maxCapacity = value;
                }
            }
        }

        /// <summary>
        /// 是否存在后退历史视图
        /// </summary>
        public bool CanPrevView
        {
            // With 3 entries and currIndex 2, CanPrevView is true and CanNextView is false; with
            // currIndex -1, both are false.
            get { return currIndex > 0 && currIndex <= viewList.Count - 1; }
        }

        /// <summary>
        /// 是否存在前进历史视图
        /// </summary>
        public bool CanNextView
        {
            get { return currIndex >= 0 && currIndex < viewList.Count - 1; }
        }


        /// <summary>
        /// 跳转到下一个视图
        /// </summary>
        /// <returns></returns>
        public bool GotoNextView()
        {
            // Reports "at end" without moving when there is no forward entry. This includes an
            // empty list, where -1 >= -1.
            if (currIndex >= viewList.Count - 1)
                return true;
            bool isEnd = false;
            int destPageIndex = 0;

            // 取得下一个页码
            toPage = null;
            for (int i = currIndex + 1; i < viewList.Count; ++i)
            {
                toPage = viewList[i];
                if (toPage != null && toPage.PageNumber > 0)
                {
                    // PageNumber counts from 1 and CurPageIndex from 0, so page 3 maps to index 2.
                    destPageIndex = toPage.PageNumber - 1;
                    currIndex = i;
                    break;
                }
                else
                {
                    // Removing shifts the next entry into slot i, so i is stepped back to examine
                    // that slot again.
                    viewList.RemoveAt(i);
                    i--;
                }
            }

            // Set before CurPageIndex changes so the resulting page-change event is not recorded
            // as a new view.
            isViewJumping = true;
            if (toPage != null && toPage.PageNumber > 0)
            {
                editorProj.CurPageIndex = destPageIndex;
                OnCurrentViewChanged(false);
                // isEnd tells the caller it landed on the last entry and no forward history
                // remains.
                if (currIndex == viewList.Count - 1)
                {
                    isEnd = true;
                }
            }
            else
            {
                // Every forward entry was invalid and has been removed, so the current position
                // moves to the last remaining entry, or to -1 if none remain.
                isEnd = true;
                if (viewList.Count > 0)
                {
                    currIndex = viewList.Count - 1;
                }
                else
                {
                    currIndex = -1;
                }
            }
            return isEnd;
        }

        /// <summary>
        /// 跳转到前一个视图
        /// </summary>
        /// <returns></returns>
        public bool GotoPrevView()
        {
            if (currIndex <= 0)
                return true;
            bool isEnd = false;
            int destPageIndex = 0;

            // 取得上一个页码
            toPage = null;
            for (int i = currIndex - 1; i >= 0; --i)
            {
                toPage = viewList[i];
                if (toPage != null && toPage.PageNumber > 0)
                {
                    destPageIndex = toPage.PageNumber - 1;
                    currIndex = i;
                    break;
                }
                else
                {
                    // Walking downward, a removal does not shift any lower index, so i needs no
                    // adjustment.
                    viewList.RemoveAt(i);
                }
            }

            isViewJumping = true;
            if (toPage != null && toPage.PageNumber > 0)
            {
                editorProj.CurPageIndex = destPageIndex;
                OnCurrentViewChanged(false);

                // Landing on entry 0 means no backward history remains.
                if (currIndex == 0)
                {
                    isEnd = true;
                }
            }
            else
            {
                isEnd = true;
                if (viewList.Count > 0)
                {
                    // Every earlier entry was removed, so the surviving current entry is now at
                    // index 0.
                    currIndex = 0;
                }
                else
                {
                    currIndex = -1;
                }
            }
            return isEnd;
        }

        /// <summary>
        /// 新视图加入视图历史列表
        /// </summary>
        /// <param name="newPdfPage"></param>
        public void AddNewView(LibPdfPage newPdfPage)
        {
            // During a jump nothing is recorded, and the flag is cleared at the end.
            if (!isViewJumping)
            {
                // Recording after going back drops the forward history. With 5 entries and
                // currIndex 2, indices 3 and 4 are removed, the new page is added at index 3 and
                // becomes current.
                if (currIndex >= 0 && currIndex < viewList.Count - 1)
                {
                    viewList.RemoveRange(currIndex + 1, viewList.Count - currIndex - 1);
                }
                // With maxCapacity 30 and 30 entries, the oldest entry is removed before the new
                // one is added.
                if (viewList.Count >= maxCapacity)
                {
                    viewList.RemoveAt(0);
                }
                viewList.Add(newPdfPage);
                // Adding a view makes it current; earlier forward entries were discarded above.
                currIndex = viewList.Count - 1;
                OnCurrentViewChanged(true);
            }
            isViewJumping = false;
        }

        /// <summary>
        /// 清除访问历史
        /// </summary>
        public void ClearView()
        {
            // currIndex is reset to -1 so the empty history is reported consistently.
            if (viewList != null)
            {
                viewList.Clear();
            }
            // ClearView raises no CurrentViewChangedEvent, so listeners are not told the history
            // was emptied.
            currIndex = -1;
        }

        public void InitViewJump()
        {
            // Seeds the history with the first page; a document with no pages leaves it empty.
            if (editorProj.Document.PageCount > 0)
            {
                AddNewView(editorProj.Document.Pages[0]);
            }
        }
    }
}
