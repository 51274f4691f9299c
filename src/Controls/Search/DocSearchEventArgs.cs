using System;
using System.Collections.Generic;
using PdfEditor.Base;

namespace PdfEditor.Controls.Search
{
    /// <summary>
    /// Kind of search: the quick search box steps through single hits.
    /// </summary>
    public enum SearchType
    {
        FastSearch
    }

    public enum SearchDirection
    {
        Up,
        Down
    }

    /// <summary>
    /// One search result: the page of the hit and its regions, or no result in the whole document.
    /// </summary>
    public class DocSearchEventArgs : EventArgs
    {
        public DocSearchEventArgs(bool isNoResultInDoc, SearchType type, LibPdfPage highLightPage, Dictionary<LibPdfPage, SearchPointF[]> highLightObj)
        {
            this.IsNoResultInDoc = isNoResultInDoc;
            this.SearchTypeOjb = type;
            this.HighLightPage = highLightPage;
            this.HighLightObj = highLightObj;
        }

        public bool IsNoResultInDoc { get; private set; }

        public SearchType SearchTypeOjb { get; private set; }

        public LibPdfPage HighLightPage { get; private set; }

        public Dictionary<LibPdfPage, SearchPointF[]> HighLightObj { get; private set; }
    }
}
