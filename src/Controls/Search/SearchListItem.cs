/*
 * Shows one search hit as a list row. The text around the match is split across three link labels:
 * the text before the match, the match itself (bold in the designer layout), and the text after
 * it. Each label carries a tooltip naming the hit page. Hovering the row underlines all three
 * labels, and leaving it removes the underline. The row also keeps the hit page, the match's
 * outline points in TxtRects, and a helper that picks the highest of those points.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;
using WUL.Localization;
using PdfEditor.Base;

namespace PdfEditor.Controls.Search
{
    /// <summary>
    /// 搜索结果选项子项
    /// </summary>
    [ToolboxItem(true)]
    public partial class SearchListItem : GCustomListItem
    {
        /// <summary>
        /// 命中页
        /// </summary>
        private LibPdfPage libPdfPage;

        /// <summary>
        /// 匹配到文本中搜索内容
        /// </summary>
        private String searchResult;
        /// <summary>
        /// 匹配到文本中搜索内容的起始点
        /// </summary>
        private int startIndex;
        /// <summary>
        /// 匹配到文本中搜索内容的终止点
        /// </summary>
        private int endIndex;
        /// <summary>
        /// 搜索结果坐标点（物理坐标）
        /// </summary>
        public List<SearchPointF> TxtRects = new List<SearchPointF>();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageObj">页对象</param>
        /// <param name="searchResultString">匹配到文本中搜索内容</param>
        /// <param name="startIndex">匹配到文本中搜索内容的起始点</param>
        /// <param name="endIndex">匹配到文本中搜索内容的终止点</param>
        public SearchListItem(LibPdfPage pageObj,String searchResultString, int startIndex, int endIndex)
        {
            // The designer labels must exist before UpdateLinkTxt writes their text.
            InitializeComponent();
            this.libPdfPage = pageObj;
            this.searchResult = searchResultString;
            this.startIndex = startIndex;
            this.endIndex = endIndex;
            UpdateLinkTxt();
        }

        /// <summary>
        /// 命中页
        /// </summary>
        public LibPdfPage PageObj
        {
            get
            {
                return libPdfPage;
            }
            set
            {
                libPdfPage = value;
            }
        }

        /// <summary>
        /// 获取一组坐标点中，最高位置的点
        /// </summary>
        public PointF GetHighestPointF(List<SearchPointF> list)
        {
            // The start value is PointF.Empty, so an empty list, or one whose points all have a Y
            // of 0 or less, returns (0,0).
            PointF highest = PointF.Empty;
            if (list.Count > 0)
            {
                // Checks all four corner points of each entry, where highest means the largest Y;
                // on ties the first point found is kept, because the comparisons are strict.
                for (int i = 0; i < list.Count; i++)
                {
                    PointF f1 = list[i].p1;
                    if (f1.Y > highest.Y)
                    {
                        highest = list[i].p1;
                    }
                    PointF f2 = list[i].p2;
                    if (f2.Y > highest.Y)
                    {
                        highest = list[i].p2;
                    }
                    PointF f3 = list[i].p3;
                    if (f3.Y > highest.Y)
                    {
                        highest = list[i].p3;
                    }
                    PointF f4 = list[i].p4;
                    if (f4.Y > highest.Y)
                    {
                        highest = list[i].p4;
                    }
                }
            }
            return highest;
        }

        /// <summary>
        /// 更新链接文本
        /// </summary>
        private void UpdateLinkTxt()
        {
            String strFront = String.Empty;
            String strMiddle = String.Empty;
            String strLast = String.Empty;
            // Indices are inclusive at both ends. For "hello world" with startIndex 6 and endIndex
            // 10, front is "hello ", middle is "world", and last stays empty because endIndex is
            // the final character.
            if (startIndex != 0)
            {
                strFront = searchResult.Substring(0, startIndex);
            }
            // Substring throws if the indices fall outside searchResult, so callers must pass 0 <=
            // startIndex <= endIndex < length.
            strMiddle = searchResult.Substring(startIndex, endIndex - startIndex + 1);
            if (endIndex != searchResult.Length - 1)
            {
                strLast = searchResult.Substring(endIndex + 1);
            }
            //链接文本            
            this.lblLinkFront.Text = strFront;
            // Each link area is reset to its label's new text length, replacing the designer's
            // fixed length of 30, so the whole text is a link however long it is.
            this.lblLinkFront.LinkArea = new LinkArea(0, this.lblLinkFront.Text.Length);
            
            this.lblLinkMiddle.Text = strMiddle;
            this.lblLinkMiddle.LinkArea = new LinkArea(0, this.lblLinkMiddle.Text.Length);
            
            this.lblLinkLast.Text = strLast;
            this.lblLinkLast.LinkArea = new LinkArea(0, this.lblLinkLast.Text.Length);

            // The same page tooltip goes on all three labels, so hovering any part of the row
            // shows it.
            string pageInfo = string.Format(ML.GetText("SearchToolTip_Page", "Page") + " {0}", libPdfPage.PageNumber);
            this.lblLinkFront.ToolTip = pageInfo;
            this.lblLinkMiddle.ToolTip = pageInfo;
            this.lblLinkLast.ToolTip = pageInfo;
        }

        #region Event --------------------------------------------------

        private void SearchListItem_MouseEnter(object sender, EventArgs e)
        {
            StartLink();
        }

        private void SearchListItem_MouseLeave(object sender, EventArgs e)
        {
            EndLink();
        }

        private void StartLink()
        {
            // Replaces the designer's HoverUnderline so all three parts underline together while
            // the pointer is over the row.
            this.lblLinkFront.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.lblLinkMiddle.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.lblLinkLast.LinkBehavior = LinkBehavior.AlwaysUnderline; 
        }

        private void EndLink()
        {
            // Leaving the row removes the underline from all three labels at once.
            this.lblLinkFront.LinkBehavior = LinkBehavior.NeverUnderline;
            this.lblLinkMiddle.LinkBehavior = LinkBehavior.NeverUnderline;
            this.lblLinkLast.LinkBehavior = LinkBehavior.NeverUnderline;
        }
        #endregion

        private void SearchListItem_MouseClick(object sender, MouseEventArgs e)
        {
            
        }
    }
}
