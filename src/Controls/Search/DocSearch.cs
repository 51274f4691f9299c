/*
 * Finds a keyword across the pages of the editor's document and hands hits to listeners one at a
 * time, moving forward or backward and wrapping around the page range. ToSearch either starts a
 * page search through ExcuteFlashSearch or steps through hits already cached for the shown page
 * with DisplaySearchResult. A page search obtains a native search result and signals a background
 * worker (DoSearch), which asks that result for the next or previous page. The native side reports
 * back through the notify object, and GetSearchResultFromDoc caches that page's hit rectangles,
 * then shows a hit, wakes the worker to move to another page, or ends the search. CurrShowingPage,
 * showingPos, displayResultList and the per-page cache are shared by the caller, the worker and
 * the notify path.
 */
namespace PdfEditor.Controls.Search
{
    using nsPDFEditor_CLR;
    using PdfEditor.BLL;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;

    public class DocSearch
    {
        private EditorProj editorProj;
        /// <summary>
        /// Native search handle for the current keyword and start page; created in
        /// ExcuteFlashSearch, cleared by ResetSearch, and read by the worker and by
        /// GetSearchResultFromDoc.
        /// </summary>
        private ClrSearchResult searchResult;
        /// <summary>
        /// Receives native search notifications; its SearchEvent is routed to
        /// GetSearchResultFromDoc, and it is passed to PrevPage/NextPage so their outcome arrives
        /// there.
        /// </summary>
        private PdfEditor.Base.LibPDFNotify notify;
        /// <summary>
        /// Direction used by the worker and by ExcuteFlashSearch; ToSearch does not set it, and its
        /// own direction argument goes only to DisplaySearchResult.
        /// </summary>
        public SearchDirection globleSearchDirn = SearchDirection.Down;
        private List<ClrSearchData> searchDataList;
        /// <summary>
        /// Hit list of the page being stepped through; showingPos indexes into it.
        /// </summary>
        private List<SearchPointF[]> displayResultList;
        private Thread searchWorkThread;
        /// <summary>
        /// Auto-reset, so each wake-up consumes the signal; several Sets before the worker waits
        /// count as one.
        /// </summary>
        private AutoResetEvent searchResetEvent;
        /// <summary>
        /// Set when a page produced no hits and is not the stop page; tells the worker to advance
        /// one page before asking for more, and cleared when a page is displayed or reported.
        /// </summary>
        private bool isCycleSearch;
        private SearchType searchType;
        /// <summary>
        /// Index of the hit last shown in displayResultList; -1 before the first, so a Down step
        /// lands on 0 and an Up step is first moved to Count.
        /// </summary>
        private int showingPos = -1;
        private string searchKeyWord = string.Empty;
        private EventHandler searchOver;
        private DocSearchEventHandler getSearchResult;
        /// <summary>
        /// Stop page: the page one step behind the start page in the search direction, i.e. the
        /// last one the wrap-around visits. Example: 5 pages, Down from index 2 gives index 1, so
        /// pages 3, 4, 5, 1, 2 are searched and an empty page 2 ends the search.
        /// </summary>
        private PdfEditor.Base.LibPdfPage prevStartShowingPage;
        /// <summary>
        /// Hit rectangles per page, each list sorted with SearchPointCompare; a page searched with
        /// no hits is stored with an empty list.
        /// </summary>
        private Dictionary<PdfEditor.Base.LibPdfPage, List<SearchPointF[]>> searchResultList;

        /// <summary>
        /// Subscription uses a compare-exchange loop: if another thread changed the delegate
        /// between the read and the swap, the read is retried, so no handler is lost;
        /// GetSearchResult below uses the same pattern.
        /// </summary>
        public event EventHandler SearchOver
        {
            add
            {
                EventHandler handler2;
                EventHandler searchOver = this.searchOver;
                do
                {
                    handler2 = searchOver;
                    EventHandler handler3 = (EventHandler) Delegate.Combine(handler2, value);
                    searchOver = Interlocked.CompareExchange<EventHandler>(ref this.searchOver, handler3, handler2);
                }
                while (searchOver != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler searchOver = this.searchOver;
                do
                {
                    handler2 = searchOver;
                    EventHandler handler3 = (EventHandler) Delegate.Remove(handler2, value);
                    searchOver = Interlocked.CompareExchange<EventHandler>(ref this.searchOver, handler3, handler2);
                }
                while (searchOver != handler2);
            }
        }

        public event DocSearchEventHandler GetSearchResult
        {
            add
            {
                DocSearchEventHandler handler2;
                DocSearchEventHandler getSearchResult = this.getSearchResult;
                do
                {
                    handler2 = getSearchResult;
                    DocSearchEventHandler handler3 = (DocSearchEventHandler) Delegate.Combine(handler2, value);
                    getSearchResult = Interlocked.CompareExchange<DocSearchEventHandler>(ref this.getSearchResult, handler3, handler2);
                }
                while (getSearchResult != handler2);
            }
            remove
            {
                DocSearchEventHandler handler2;
                DocSearchEventHandler getSearchResult = this.getSearchResult;
                do
                {
                    handler2 = getSearchResult;
                    DocSearchEventHandler handler3 = (DocSearchEventHandler) Delegate.Remove(handler2, value);
                    getSearchResult = Interlocked.CompareExchange<DocSearchEventHandler>(ref this.getSearchResult, handler3, handler2);
                }
                while (getSearchResult != handler2);
            }
        }

        /// <summary>
        /// Subscribes to the notify object at construction; the worker thread is created only on
        /// the first page search.
        /// </summary>
        public DocSearch(EditorProj editorProj, SearchType searchType)
        {
            this.searchType = searchType;
            this.editorProj = editorProj;
            this.searchResultList = new Dictionary<PdfEditor.Base.LibPdfPage, List<SearchPointF[]>>();
            this.searchResetEvent = new AutoResetEvent(false);
            this.notify = new PdfEditor.Base.LibPDFNotify();
            this.notify.SearchEvent += new PdfEditor.Base.SearchEventHandler(this.notify_SearchEvent);
        }

        /// <summary>
        /// Copies the delegate to a local first so a concurrent unsubscribe between the null check
        /// and the call cannot make it null.
        /// </summary>
        protected virtual void OnGetSearchResult(DocSearchEventArgs args)
        {
            DocSearchEventHandler getSearchResult = this.getSearchResult;
            if (getSearchResult != null)
            {
                getSearchResult(args);
            }
        }

        protected virtual void OnSearchOver(object sender, EventArgs e)
        {
            EventHandler searchOver = this.searchOver;
            if (searchOver != null)
            {
                searchOver(sender, e);
            }
        }

        /// <summary>
        /// Linear scan of the cache keys using ==; true when the page has been searched, even if it
        /// had no hits.
        /// </summary>
        public bool CheckPageObjExist(PdfEditor.Base.LibPdfPage pageObj)
        {
            bool flag = false;
            foreach (PdfEditor.Base.LibPdfPage page in this.searchResultList.Keys)
            {
                if (page == pageObj)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        private void ClearSearchResult()
        {
            if (this.searchResultList != null)
            {
                this.searchResultList.Clear();
            }
        }

        /// <summary>
        /// Clears cache and keyword, so the next ToSearch sees any non-empty keyword as new and
        /// resets its position; CurrShowingPage is left as is.
        /// </summary>
        public void CloseDocSearch()
        {
            this.ClearSearchResult();
            this.searchKeyWord = string.Empty;
        }

        /// <summary>
        /// Moves one hit in searchDirection on showingPageObj and announces it, or, when the page
        /// has no cached list or the step runs past either end, drops the cache and state and
        /// starts a page search on the neighbouring page. Every caller passes ref this.showingPos,
        /// so ResetShowingData inside also resets the parameter.
        /// </summary>
        private void DisplaySearchResult(PdfEditor.Base.LibPdfPage showingPageObj, ref int showingPos, SearchDirection searchDirection)
        {
            bool flag = false;
            int showingPageNum = 0;
            // Up from a fresh position starts one past the end so the decrement below selects the
            // last hit; e.g. 3 hits give 3, then 2.
            if ((searchDirection == SearchDirection.Up) && (showingPos == -1) && this.searchResultList.ContainsKey(showingPageObj))
            {
                showingPos = this.searchResultList[showingPageObj].Count;
            }
            // An existing list is kept; otherwise TryGetValue loads this page's list, and a miss
            // (which leaves displayResultList null) forces a page search.
            if ((this.displayResultList == null) && !this.searchResultList.TryGetValue(showingPageObj, out this.displayResultList))
            {
                showingPageNum = showingPageObj.PageNumber - 1;
                flag = true;
            }
            if (!flag)
            {
                switch (searchDirection)
                {
                    case SearchDirection.Up:
                        showingPos--;
                        if (showingPos < 0)
                        {
                            flag = true;
                        }
                        break;

                    case SearchDirection.Down:
                        showingPos++;
                        // Example: with 3 hits Down shows 0, 1, 2; the fourth step reaches 3 and
                        // moves to the next page.
                        if (showingPos >= this.displayResultList.Count)
                        {
                            flag = true;
                        }
                        break;
                }
            }
            if (flag)
            {
                // Cache cleared so the neighbouring page is searched afresh; ResetShowingData also
                // nulls CurrShowingPage and sets the position back to -1.
                this.ClearSearchResult();
                this.ResetShowingData();
                if (searchDirection == SearchDirection.Up)
                {
                    // PageNumber is 1-based, so minus 2 is the 0-based index of the previous page;
                    // from page 1 it wraps to the last index.
                    int prevPageNum = showingPageObj.PageNumber - 2;
                    if (prevPageNum < 0)
                    {
                        showingPageNum = this.editorProj.Document.PageCount - 1;
                    }
                    else
                    {
                        showingPageNum = prevPageNum;
                    }
                    this.ExcuteFlashSearch(showingPageNum);
                }
                else
                {
                    // For Down, the 1-based PageNumber is itself the 0-based index of the next
                    // page; e.g. page 3 of 5 gives index 3 (page 4), and page 5 wraps to index 0.
                    // A PageNumber of 0 is used unchanged.
                    switch (showingPageObj.PageNumber)
                    {
                        case 0:
                            showingPageNum = showingPageObj.PageNumber;
                            break;

                        default:
                            if (showingPageObj.PageNumber >= this.editorProj.Document.PageCount)
                            {
                                showingPageNum = 0;
                            }
                            else
                            {
                                showingPageNum = showingPageObj.PageNumber;
                            }
                            break;
                    }
                    this.ExcuteFlashSearch(showingPageNum);
                }
            }
            else
            {
                // Listeners receive only the current hit, wrapped as a one-entry page map,
                // followed by SearchOver with this as sender.
                SearchPointF[] searchArr = this.displayResultList[showingPos];
                Dictionary<PdfEditor.Base.LibPdfPage, SearchPointF[]> pageSearchList = new Dictionary<PdfEditor.Base.LibPdfPage, SearchPointF[]> {
                    { 
                        showingPageObj,
                        searchArr
                    }
                };
                this.OnGetSearchResult(new DocSearchEventArgs(false, this.searchType, showingPageObj, pageSearchList));
                this.OnSearchOver(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Worker loop on the background thread: each signal handles one step, and the signal is
        /// ignored if the shared page or search result is null.
        /// </summary>
        private void DoSearch()
        {
            while (true)
            {
                this.searchResetEvent.WaitOne();
                PdfEditor.Base.LibPdfPage showingPage = this.CurrShowingPage;
                ClrSearchResult result = this.searchResult;
                if ((showingPage == null) || (result == null))
                {
                    continue;
                }
                switch (this.globleSearchDirn)
                {
                    case SearchDirection.Up:
                        // After an empty page, step to the previous page first (page 1 wraps to
                        // the last) and publish it, so the notify handler caches results under it.
                        if (this.isCycleSearch)
                        {
                            if (showingPage.PageNumber == 1)
                            {
                                showingPage = this.editorProj.Document.Pages[this.editorProj.Document.PageCount - 1];
                            }
                            else
                            {
                                showingPage = this.editorProj.Document.Pages[showingPage.PageNumber - 2];
                            }
                            this.CurrShowingPage = showingPage;
                        }
                        // An unsearched page is handed to the native result; its outcome comes
                        // back through notify to GetSearchResultFromDoc, not here.
                        if (!this.CheckPageObjExist(showingPage))
                        {
                            result.PrevPage(this.notify);
                            break;
                        }
                        this.DisplaySearchResult(showingPage, ref this.showingPos, SearchDirection.Up);
                        this.isCycleSearch = false;
                        break;

                    case SearchDirection.Down:
                        if (this.isCycleSearch)
                        {
                            // Pages is 0-based, so Pages[PageNumber] is the page after this
                            // 1-based one; the last page wraps to the first.
                            if (showingPage.PageNumber == this.editorProj.Document.PageCount)
                            {
                                showingPage = this.editorProj.Document.Pages[0];
                            }
                            else
                            {
                                showingPage = this.editorProj.Document.Pages[showingPage.PageNumber];
                            }
                            this.CurrShowingPage = showingPage;
                        }
                        if (!this.CheckPageObjExist(showingPage))
                        {
                            result.NextPage(this.notify);
                        }
                        else
                        {
                            this.DisplaySearchResult(showingPage, ref this.showingPos, SearchDirection.Down);
                            this.isCycleSearch = false;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Starts from a 0-based page index: a cached page is shown at once; otherwise it sets the
        /// stop page, creates a case-sensitive native search from the 1-based start page and wakes
        /// the worker, starting it on first use.
        /// </summary>
        private void ExcuteFlashSearch(int startPageIndex)
        {
            this.CurrShowingPage = this.editorProj.Document.Pages[startPageIndex];
            if (this.CheckPageObjExist(this.CurrShowingPage))
            {
                this.DisplaySearchResult(this.CurrShowingPage, ref this.showingPos, this.globleSearchDirn);
            }
            else
            {
                int currentPageCounter = startPageIndex;
                // The stop page lies opposite to the search direction: Up takes the following
                // index, Down the preceding one, each wrapping at the ends.
                switch (this.globleSearchDirn)
                {
                    case SearchDirection.Up:
                        if ((currentPageCounter + 1) >= this.editorProj.Document.PageCount)
                        {
                            currentPageCounter = 0;
                        }
                        else
                        {
                            currentPageCounter++;
                        }
                        break;

                    case SearchDirection.Down:
                        if ((currentPageCounter - 1) < 0)
                        {
                            currentPageCounter = this.editorProj.Document.PageCount - 1;
                        }
                        else
                        {
                            currentPageCounter--;
                        }
                        break;
                }
                this.prevStartShowingPage = this.editorProj.Document.Pages[currentPageCounter];
                this.searchResult = this.editorProj.Document.GetSearchList(this.searchKeyWord, ClrSearchCharType.ClrSchCharSensitive, startPageIndex + 1);
                // When GetSearchList returns null nothing is signalled, so no result or SearchOver
                // event follows.
                if (this.searchResult != null)
                {
                    if (this.searchWorkThread == null)
                    {
                        this.searchWorkThread = new Thread(new ThreadStart(this.DoSearch));
                        this.searchWorkThread.IsBackground = true;
                        this.searchWorkThread.Start();
                    }
                    this.searchResetEvent.Set();
                }
            }
        }

        /// <summary>
        /// Handles a finished and an aborted page search alike: caches the data for CurrShowingPage
        /// the first time, then shows a hit, moves on, or ends the search.
        /// </summary>
        private void GetSearchResultFromDoc(object sender, PdfEditor.Base.PdfEventArgs e)
        {
            if ((e.NotifyId == ClrNotification.ClrTNotifyID.ePgSearchResult) || (e.NotifyId == ClrNotification.ClrTNotifyID.ePgSearchAbort))
            {
                this.isCycleSearch = false;
                // Each entry's Rect regions become one SearchPointF array in the page's list.
                this.searchDataList = this.searchResult.GetData();
                try
                {
                    if (!this.searchResultList.ContainsKey(this.CurrShowingPage))
                    {
                        this.searchResultList.Add(this.CurrShowingPage, new List<SearchPointF[]>());
                        foreach (ClrSearchData searchData in this.searchDataList)
                        {
                            this.searchResultList[this.CurrShowingPage].Add(ClrRegListToSearchPoint(searchData.Rect));
                        }
                        this.searchResultList[this.CurrShowingPage].Sort(new SearchPointCompare());
                    }
                    // Three outcomes: hits are shown; an empty page other than the stop page sets
                    // isCycleSearch and wakes the worker to move on; an empty stop page means the
                    // whole cycle found nothing, so state is reset and listeners get args with the
                    // first flag true and no page or hits.
                    if (this.searchDataList.Count > 0)
                    {
                        this.DisplaySearchResult(this.CurrShowingPage, ref this.showingPos, this.globleSearchDirn);
                    }
                    else if (this.CurrShowingPage != this.prevStartShowingPage)
                    {
                        this.isCycleSearch = true;
                        this.searchResetEvent.Set();
                    }
                    else
                    {
                        this.SearchEnd();
                        this.OnGetSearchResult(new DocSearchEventArgs(true, this.searchType, null, null));
                    }
                }
                catch (Exception ex)
                {
                    this.SearchEnd();
                    System.Diagnostics.Trace.WriteLine("Finding Interrupted: " + ex.Message);
                }
            }
        }

        private void notify_SearchEvent(object sender, PdfEditor.Base.PdfEventArgs e)
        {
            this.GetSearchResultFromDoc(sender, e);
        }

        /// <summary>
        /// Clears the stepping state; ResetSearch clears the search state, and ToSearch calls both
        /// on a keyword change.
        /// </summary>
        private void ResetShowingData()
        {
            this.CurrShowingPage = null;
            if (this.displayResultList != null)
            {
                this.displayResultList = null;
            }
            this.showingPos = -1;
        }

        /// <summary>
        /// Leaves showingPos and displayResultList untouched; callers needing a fresh position also
        /// call ResetShowingData.
        /// </summary>
        public void ResetSearch(string newKeyWord)
        {
            this.searchKeyWord = newKeyWord;
            this.CurrShowingPage = null;
            this.prevStartShowingPage = null;
            this.searchResult = null;
            this.searchResultList.Clear();
        }

        /// <summary>
        /// Full stop: SearchOver is raised with a null sender here, while a shown hit raises it
        /// with this.
        /// </summary>
        private void SearchEnd()
        {
            this.ResetShowingData();
            this.ResetSearch(string.Empty);
            this.OnSearchOver(null, EventArgs.Empty);
        }

        private void SelectPageChange()
        {
            this.ResetSearch(string.Empty);
        }

        /// <summary>
        /// A new keyword resets everything; with no page shown yet a page search starts at
        /// CurrentPageNum (1-based, converted to an index), otherwise it steps from the current hit
        /// in searchDirn.
        /// </summary>
        public void ToSearch(string newKeyWord, SearchDirection searchDirn, int CurrentPageNum)
        {
            if (this.searchKeyWord != newKeyWord)
            {
                this.ResetShowingData();
                this.ResetSearch(newKeyWord);
            }
            if (this.CurrShowingPage == null)
            {
                this.ExcuteFlashSearch(CurrentPageNum - 1);
            }
            else
            {
                this.DisplaySearchResult(this.CurrShowingPage, ref this.showingPos, searchDirn);
            }
        }

        /// <summary>
        /// Each region's four points are read in the order left top, left down, right top, right
        /// down; one SearchPointF per region, so one hit can yield several.
        /// </summary>
        internal static SearchPointF[] ClrRegListToSearchPoint(List<ClrRegn> regn)
        {
            SearchPointF[] pointArr = new SearchPointF[regn.Count];
            for (int idx = 0; idx < regn.Count; idx++)
            {
                PointF left_top = ClrPointToPointF(regn[idx].RegnPoints[0]);
                PointF left_down = ClrPointToPointF(regn[idx].RegnPoints[1]);
                PointF right_top = ClrPointToPointF(regn[idx].RegnPoints[2]);
                PointF right_down = ClrPointToPointF(regn[idx].RegnPoints[3]);
                pointArr[idx] = new SearchPointF(left_top, left_down, right_top, right_down);
            }
            return pointArr;
        }

        private static PointF ClrPointToPointF(ClrPoint clrpoint)
        {
            // A null point becomes PointF.Empty, i.e. (0, 0).
            return ((clrpoint == null) ? PointF.Empty : new PointF((float) clrpoint.X, (float) clrpoint.Y));
        }

        /// <summary>
        /// Page being searched or shown; written by the caller, the worker and the notify handler,
        /// and used as the cache key.
        /// </summary>
        public PdfEditor.Base.LibPdfPage CurrShowingPage { get; set; }

        /// <summary>
        /// Receives DocSearchEventArgs for each shown hit and for the final not-found report.
        /// </summary>
        public delegate void DocSearchEventHandler(DocSearchEventArgs args);

        public delegate void FastSearchEndEventHandler(bool isSearching);
    }
}
