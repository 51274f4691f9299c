/*
 * Handles the editor window's ribbon, status-bar and menu events for zoom, page navigation, quick
 * search, undo and redo, picture insertion, window switching and text formatting. Zoom is kept on
 * the tbZoom slider scale and converted to a percentage by TabValueToZoom and ZoomToTabValue, then
 * pushed to pdfListView and the preset menus. Page moves go through SetNewCurrentPageIndex, which
 * writes EditorProj.CurPageIndex and refreshes the navigation buttons. Font-size handlers share
 * oldFontSize as the fallback for unparseable size text. WndProc adjusts hit testing so the top
 * padding strip drags the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfEditor.BLL;
using PdfEditor.BLL.Configs;
using PdfEditor.Controls;
using PdfEditor.Forms;
using PdfEditor.Utils;
using WUL.Ctrls;
using WUL.Forms;
using WUL.Localization;
using WUL.RibbonCtrls;

namespace PdfEditor.Forms
{
	/// <summary>
	/// Summary description for EditorForm.
	/// </summary>
	public partial class EditorForm : BaseForm
	{
		#region Home

		private void btnHomeRect_Click(object sender, EventArgs e)
		{
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Rect");
			// Each shape handler records usage first, whether or not the user may comment. Only
			// with commenting permission does it switch the view to annotation editing and set the
			// starting state for that shape.
			if (EditorProj.PermissionInstance.IsCommenting)
			{
				PageStatus.ToolType = BLL.ToolType.AnnotationEdit;
				PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectRectPoint;
				UpdateAnnotState(false, true, false);
			}
		}

		private void rbHomePolygon_Click(object sender, EventArgs e)
		{
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Polygon");
			if (EditorProj.PermissionInstance.IsCommenting)
			{
				PageStatus.ToolType = BLL.ToolType.AnnotationEdit;
				PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectPolygonPoint;
				UpdateAnnotState(false, true, false);
			}
		}

		private void rbHomeArrow_Click(object sender, EventArgs e)
		{
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Arrow");
			if (EditorProj.PermissionInstance.IsCommenting)
			{
				PageStatus.ToolType = BLL.ToolType.AnnotationEdit;
				PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectArrowPoint;
				UpdateAnnotState(false, true, false);
			}
		}

		private void rbHomeEllipse_Click(object sender, EventArgs e)
		{
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Ellipse");
			if (EditorProj.PermissionInstance.IsCommenting)
			{
				PageStatus.ToolType = BLL.ToolType.AnnotationEdit;
				PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectEllipesPoint;
				UpdateAnnotState(false, true, false);
			}
		}

		private void rbHomeCloud_Click(object sender, EventArgs e)
		{
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Cloud");
			if (EditorProj.PermissionInstance.IsCommenting)
			{
				PageStatus.ToolType = BLL.ToolType.AnnotationEdit;
				PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectCloudPoint;
				UpdateAnnotState(false, true, false);
			}
		}

		private void rbHomePolygonLine_Click(object sender, EventArgs e)
		{
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "PolygonLine");
			if (EditorProj.PermissionInstance.IsCommenting)
			{
				PageStatus.ToolType = BLL.ToolType.AnnotationEdit;
				PageStatus.AnnotationStatus = AnnotationEditStatus.BeginSelectPolygonLinePoint;
				UpdateAnnotState(false, true, false);
			}
		}		
		#endregion		

		#region Bottom Bar Status		
		private void tbZoom_ValueChanged(object sender, EventArgs e)
		{
			// isTrackBarTrigger is true only while this handler's SetNewPageZoom call runs, so
			// code reached from it can tell a slider-driven change apart from other zoom changes.
			isTrackBarTrigger = true;
			SetNewPageZoom(tbZoom.Value, true, true);
			isTrackBarTrigger = false;
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "ZoomBar");
		}

		private void SetNewPageZoom(int tabValue, bool updatePdfListView, bool isTarckBarChange)
		{
			// tabValue is on the slider scale, not a percentage. Passing isTarckBarChange as true
			// skips writing it back to tbZoom.Value, because the slider already holds it.
			int zoom = this.TabValueToZoom(tabValue);
			if (!isTarckBarChange)
				tbZoom.Value = tabValue;
			btnZoom.Text = string.Format("{0}%", zoom);
			rbViewPercent.Text = btnZoom.Text;

			// btnZoomIn lowers the zoom and btnZoomOut raises it (see their handlers), so each is
			// disabled at the slider end it would move toward.
			btnZoomIn.Enabled = (tbZoom.Value > tbZoom.Minimum);
			btnZoomOut.Enabled = (tbZoom.Value < tbZoom.Maximum);

			UpdateZoomMenuState(tbZoom.Value);

			// Fit-page and fit-width pass false here, so only the slider, labels and menus follow
			// the list view's zoom, and no rounded percentage is pushed back into it.
			if (updatePdfListView)
			{
				pdfListView.Zoom = zoom / 100.0;
				pdfListView.FreshAllPageImage();
			}
		}

		private void UpdateZoomMenuState(int tabValue)
		{
			// Each preset is checked in both menu copies only when the slider sits exactly on that
			// preset's slider value. For example, 10% maps to 50, so only slider value 50 checks
			// it. An in-between value such as 253 leaves every preset unchecked.
			MenuItemZoom10.Checked = 
				MenuItemZoom10s.Checked = (tabValue == ZoomToTabValue(10));
			MenuItemZoom25.Checked =
				MenuItemZoom25s.Checked = (tabValue == ZoomToTabValue(25));
			MenuItemZoom50.Checked =
				MenuItemZoom50s.Checked = (tabValue == ZoomToTabValue(50));
			MenuItemZoom75.Checked =
				MenuItemZoom75s.Checked = (tabValue == ZoomToTabValue(75));
			MenuItemZoom100.Checked =
				MenuItemZoom100s.Checked = (tabValue == ZoomToTabValue(100));
			MenuItemZoom125.Checked =
				MenuItemZoom125s.Checked = (tabValue == ZoomToTabValue(125));
			MenuItemZoom150.Checked =
				MenuItemZoom150s.Checked = (tabValue == ZoomToTabValue(150));
			MenuItemZoom200.Checked =
				MenuItemZoom200s.Checked = (tabValue == ZoomToTabValue(200));
			MenuItemZoom300.Checked =
				MenuItemZoom300s.Checked = (tabValue == ZoomToTabValue(300));
			MenuItemZoom400.Checked =
				MenuItemZoom400s.Checked = (tabValue == ZoomToTabValue(400));
			MenuItemZoom600.Checked =
				MenuItemZoom600s.Checked = (tabValue == ZoomToTabValue(600));
		}

		/// <summary>
		/// The slider has two linear segments. From 10% to 100% each percent spans five slider
		/// steps, e.g. 50% gives 250 and 100% gives 500. Above 100% each percent is one step, e.g.
		/// 200% gives 600 and 600% gives 1000. Anything at or below 10% maps to 50.
		/// </summary>
		private int ZoomToTabValue(int zoom)
		{
			int tabValue = tbZoom.Value;
			if ((zoom > 10) && (zoom <= 100))
				tabValue = zoom * 5;
			else if (zoom <= 10)
				tabValue = 50;
			else
				tabValue = zoom + 400;
			return tabValue;			
		}

		/// <summary>
		/// This is the inverse of ZoomToTabValue, using integer division in the lower segment. For
		/// example, 253 gives 50% and 600 gives 200%. Values 0 to 50 all read as 10%, and the
		/// boundary round-trips: 500 gives 100 and 501 gives 101.
		/// </summary>
		private int TabValueToZoom(int tabValue)
		{
			int zoom = 100;
			if ((tabValue > 50) && (tabValue <= 500))
				zoom = tabValue / 5;
			else if ((tabValue >= 0) && (tabValue <= 50))
				zoom = 10;
			else
				zoom = tabValue - 400;
			return zoom;
		}

		private void btnZoom_Click(object sender, EventArgs e)
		{
			// The menu opens upward from a point 10 pixels above the button. The button's location
			// is converted to screen coordinates through pnlDisplay.
			menuZoomStatus.Show(pnlDisplay.PointToScreen(new Point(btnZoom.Location.X, btnZoom.Location.Y - 10)),
				ToolStripDropDownDirection.AboveRight);
		}

		private void btnFitPage_Click(object sender, EventArgs e)		
		{
			// Setting the size mode comes first, so the Zoom read on the next line is the one the
			// list view reports after fitting. That value is converted to slider units to sync the
			// controls.
			pdfListView.PageSizeMode = PageSizeMode.FitPage;
			SetNewPageZoom(ZoomToTabValue(Convert.ToInt32(pdfListView.Zoom * 100)), false, false);
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "StatusFitPage");
		}

		private void btnFitWidth_Click(object sender, EventArgs e)
		{
			pdfListView.PageSizeMode = PageSizeMode.FitWidth;
			SetNewPageZoom(ZoomToTabValue(Convert.ToInt32(pdfListView.Zoom * 100)), false, false);
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "StatusFitWidth");
		}
		
		private void btnPageaDisPlayMode_Click(object sender, EventArgs e)
		{
			MenuBmPageMode.Show(pnlDisplay.PointToScreen(new Point(btnPageaDisPlayMode.Location.X, btnPageaDisPlayMode.Location.Y - 10)),
				ToolStripDropDownDirection.AboveRight);
		}
		#endregion

		#region Zoom

		private void btnZoomIn_Click(object sender, EventArgs e)
		{
			// This lowers the zoom by 10 percentage points. For example, a Zoom of 1.25 gives 115,
			// which maps to slider value 515. Only the slider value is set here; nothing in this
			// method changes pdfListView.Zoom directly.
			int curZoom = Convert.ToInt32(pdfListView.Zoom * 100 - 10);
			int newTabValue = ZoomToTabValue(curZoom);
			// 50 is the slider value for 10%, the smallest zoom the mapping produces.
			if (newTabValue < 50)
				newTabValue = 50;
			tbZoom.Value = newTabValue;
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "ZoomIn");
		}

		private void btnZoomOut_Click(object sender, EventArgs e)
		{
			// This raises the zoom by 10 percentage points, e.g. 100 gives 110, which maps to 510.
			// The result is capped at 1000, which maps to 600%.
			int curZoom = Convert.ToInt32(pdfListView.Zoom * 100 + 10);
			int newTabValue = ZoomToTabValue(curZoom);
			if (newTabValue > 1000)
				newTabValue = 1000;
			tbZoom.Value = newTabValue;
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "ZoomOut");
		}

		private void menuZoom_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
		}

		private void MenuBmPageMode_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Clicks on items that are not menu items are ignored. For a menu item, every checked
			// entry is cleared first, so the clicked one ends up the only checked mode, like a
			// radio group.
			ToolStripMenuItem item = e.ClickedItem as ToolStripMenuItem;
			if(item != null)
			{
				foreach(ToolStripItem subitem in MenuBmPageMode.Items)
				{
					ToolStripMenuItem mi = subitem as ToolStripMenuItem;
					if(mi.Checked )
					{
						mi.Checked = false; 
					}
				}
				item.Checked = true;
			}
		}

		private void SetPageViewModeState(PageViewMode viewMode)
		{
			// Each case switches the layout, then syncs the ribbon radio button, the status-bar
			// glyph and both menus. The menus are synced by replaying their click handlers.
			// MenuBmPageMode items are picked by position 0 to 3, so that menu's order must match
			// the four modes. Any other mode value changes nothing.
			switch(viewMode)
			{
				case PageViewMode.SinglePage:
					this.SinglePage();
					rbViewSingle.Checked = true;
					btnPageaDisPlayMode.GlyphSkin = "SingleGlyph";
					MenuBmPageMode_ItemClicked(MenuBmPageMode, new ToolStripItemClickedEventArgs(MenuBmPageMode.Items[0]));
					MenuBottomTS_ItemClicked(MenuBottomTS, new ToolStripItemClickedEventArgs(MenuItemSingle));
					break;
				case PageViewMode.SinglePageContinue:
					this.SingleContinuousPage();
					rbViewContinuous.Checked = true;
					btnPageaDisPlayMode.GlyphSkin = "ContinuousGlyph";
					MenuBmPageMode_ItemClicked(MenuBmPageMode, new ToolStripItemClickedEventArgs(MenuBmPageMode.Items[1]));
					MenuBottomTS_ItemClicked(MenuBottomTS, new ToolStripItemClickedEventArgs(MenuItemContinuous));
					break;
				case PageViewMode.DoublePage:
					this.FacingPage();
					rbViewFacing.Checked = true;
					btnPageaDisPlayMode.GlyphSkin = "FacingGlyph";
					MenuBmPageMode_ItemClicked(MenuBmPageMode, new ToolStripItemClickedEventArgs(MenuBmPageMode.Items[2]));
					MenuBottomTS_ItemClicked(MenuBottomTS, new ToolStripItemClickedEventArgs(MenuItemFacing));
					break;
				case PageViewMode.DoublePageContinue:
					this.FacingContinuousPage();
					rbViewFaContiuous.Checked = true;
					btnPageaDisPlayMode.GlyphSkin = "FacingContinuous";
					MenuBmPageMode_ItemClicked(MenuBmPageMode, new ToolStripItemClickedEventArgs(MenuBmPageMode.Items[3]));
					MenuBottomTS_ItemClicked(MenuBottomTS, new ToolStripItemClickedEventArgs(MenuItemFacingContinuous));
					break;
			}
		}

		#endregion

		#region Page

		private void txtCurrPage_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				bool isSetSuccess = false;
				string val = txtCurrPage.Text.Trim();
				int pageNumber;
				// The box takes a one-based page number, e.g. "5" selects index 4. Empty text,
				// non-numeric text or an out-of-range page makes the box revert to the current
				// page. Usage is recorded in every case.
				if (!string.IsNullOrEmpty(val) && int.TryParse(val, out pageNumber))
				{
					int newPageIndex = pageNumber - 1;
					if (this.SetNewCurrentPageIndex(newPageIndex))
						isSetSuccess = true;
				}
				if (!isSetSuccess)
					txtCurrPage.Text = (EditorProj.CurPageIndex + 1).ToString();
				CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "SpecifiedPage");
			}
		}

		private void CurrPageChange()
		{
			// Nothing is updated until a page is shown and the project has loaded, since both the
			// labels and the button states read them.
			if (pdfListView == null || pdfListView.CurrentPage == null) return;
			if (!EditorProj.Loaded)
				return;

			txtCurrPage.Text = (EditorProj.CurPageIndex + 1).ToString();
			lblTotalPages.Text = pdfListView.Items.Count.ToString();

			btnFirstPage.Enabled = (EditorProj.CurPageIndex == 0) ? false : true;
			btnPrevPage.Enabled = btnFirstPage.Enabled;

			// The Last and Next buttons are judged against the document's page count, while the
			// total label shows the list view's item count.
			btnLastPage.Enabled = (EditorProj.CurPageIndex < EditorProj.Document.PageCount - 1) ? true : false;
			btnNextPage.Enabled = btnLastPage.Enabled;
		}

		private bool SetNewCurrentPageIndex(int newPageIndex)
		{
			bool IsSetSuccess = false;
			// Valid indexes run from 0 to Items.Count - 1. With an empty list the upper bound is
			// -1, so every request fails and returns false.
			if ((newPageIndex >= 0) && (newPageIndex <= pdfListView.Items.Count - 1))
			{
				EditorProj.CurPageIndex = newPageIndex;
				UpdatepnlSwitchPageState();
				IsSetSuccess = true;
			}
			return IsSetSuccess;
		}

		/// <summary>
		/// Get new page index from orientation Type
		/// </summary>
		/// <param name="orientation"></param>
		/// <returns></returns>
		private int GetPageIndexFromOrientation(OrientationType orientation)
		{
			int pageIndex = EditorProj.CurPageIndex;
			// In the two facing modes, Previous and Next step by pairs, using the parity of the
			// page total and of the current index. For example, with 10 pages, Next from index 3
			// goes to 4 and from 4 to 6. With 9 pages, Next from 4 goes to 5 and from 5 to 7.
			bool IsEvenTotalPages = ((pdfListView.Items.Count % 2) == 0);
			bool IsEvenCurrPageIndex = ((EditorProj.CurPageIndex % 2) == 0);
			switch (orientation)
			{
				case OrientationType.First: //First Page index
					{
						pageIndex = 0;
					}
					break;
				case OrientationType.Previous: //Previous Page index
					{
						if ((pdfListView.PageViewMode == PageViewMode.DoublePage) || (pdfListView.PageViewMode == PageViewMode.DoublePageContinue))
						{
							if (IsEvenTotalPages == false)
							{
								if (IsEvenCurrPageIndex)
									pageIndex = pageIndex - 1;
								else
									pageIndex = pageIndex - 2;
							}
							else
							{
								if (!IsEvenCurrPageIndex)
									pageIndex = pageIndex - 1;
								else
									pageIndex = pageIndex - 2;
							}
						}
						else
							pageIndex = pageIndex - 1;
					}
					break;
				case OrientationType.Next: //Next Page index
					{
						if ((pdfListView.PageViewMode == PageViewMode.DoublePage) || (pdfListView.PageViewMode == PageViewMode.DoublePageContinue))
						{
							if (IsEvenTotalPages == false)
							{
								if (IsEvenCurrPageIndex)
									pageIndex = pageIndex + 1;
								else
									pageIndex = pageIndex + 2;
							}
							else
							{
								if (!IsEvenCurrPageIndex)
									pageIndex = pageIndex + 1;
								else
									pageIndex = pageIndex + 2;
							}
						}
						else
							pageIndex = pageIndex + 1;
					}
					break;
				case OrientationType.Last: //Last Page index
					{
						pageIndex = pdfListView.Items.Count - 1;
					}
					break;
			}
			// The result is clamped into the page range, so First, Last and over-stepping all land
			// on a real page. With an empty list the lower clamp runs first and the result is 0.
			if (pageIndex < 0)
				pageIndex = 0;
			else if (pageIndex > pdfListView.Items.Count - 1)
				pageIndex = pdfListView.Items.Count - 1;
			return pageIndex;
		}

		private void UpdatepnlSwitchPageState()
		{
			// Unlike CurrPageChange, this uses the list view's item count for the Last and Next
			// limits, and it skips the loaded check.
			btnFirstPage.Enabled = EditorProj.CurPageIndex > 0;
			btnPrevPage.Enabled = btnFirstPage.Enabled;
			btnLastPage.Enabled = EditorProj.CurPageIndex < pdfListView.Items.Count - 1;
			btnNextPage.Enabled = btnLastPage.Enabled;

			lblTotalPages.Text = pdfListView.Items.Count.ToString();
		}

		#endregion

		#region Search

		private void btnSearchNext_Click(object sender, EventArgs e)
		{
			this.Find(PdfEditor.Controls.Search.SearchDirection.Down, this.txtFlashSearch);
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Search");
		}

		private void btnSearchPrev_Click(object sender, EventArgs e)
		{
			this.Find(PdfEditor.Controls.Search.SearchDirection.Up, this.txtFlashSearch);
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Search");
		}

		private void txtFlashSearch_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.Find(PdfEditor.Controls.Search.SearchDirection.Down, this.txtFlashSearch);
				CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Find");
			}
		}

		/// <summary>
		/// Find.
		/// </summary>
		/// <param name="direction"></param>
		/// <param name="txtControl"></param>
		private void Find(PdfEditor.Controls.Search.SearchDirection direction, GEdit txtControl)
		{
			//Befor Search, Check search key word
			if (!this.CheckSearchKeyWordValid(txtControl))
			{
				return;
			}

			//Clear previous selections
			if (this.pdfListView != null)
			{
				// Old selections are cleared before searching, so the list view shows only the new
				// match.
				this.pdfListView.ClearSelection();
			}

			//Synchronous fast search state
			this.SynFastSearchState(true);								

			//Search
			this.searchCache.globleSearchDirn = direction;
			// The query is always read from txtFlashSearch, whatever control was passed. The
			// search starts from the current page's number in the direction just stored on
			// searchCache.
			this.searchCache.ToSearch(this.txtFlashSearch.Text.Trim(), this.searchCache.globleSearchDirn, this.pdfListView.CurrentPage.PageNum);			
		}

		/// <summary>
		/// Synchronous fast search state
		/// </summary>
		/// <param name="isSearching"></param>
		private void SynFastSearchState(bool isSearching)
		{
			this.txtFlashSearch.Enabled = !isSearching;
			this.btnClear.Enabled = !isSearching;
			this.btnSearchPrev.Enabled = !isSearching;
			this.btnSearchNext.Enabled = !isSearching;

			// When the controls are re-enabled, the box takes focus and selects all its text, so
			// the next typed query replaces the old one.
			if (this.txtFlashSearch.Enabled)
			{
				this.txtFlashSearch.Focus();
				this.txtFlashSearch.SelectAll();
			}
		}

		private void txtFlashSearch_TextChanged(object sender, EventArgs e)
		{
			// The buttons follow only whether the text is empty. Whitespace-only text still
			// enables them, and CheckSearchKeyWordValid in Find decides whether such text is
			// searched.
			bool isEnabledSearch = (!string.IsNullOrEmpty(this.txtFlashSearch.Text));
			this.btnSearchNext.Enabled = isEnabledSearch;
			this.btnSearchPrev.Enabled = isEnabledSearch;
			this.btnClear.Enabled = isEnabledSearch;
			this.btnClear.GlyphSkin = this.btnClear.Enabled ? "IconBtnClear" : "IconBtnClearSearch";

			// Emptying the box, by typing or through btnClear, closes the document search held by
			// searchCache.
			if (string.IsNullOrEmpty(this.txtFlashSearch.Text))
			{
				this.searchCache.CloseDocSearch();				
			}
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			this.txtFlashSearch.Text = string.Empty;
			this.txtFlashSearch.Focus();
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Search");
		}
		#endregion

		#region Change
		private bool Undo()
		{
			bool IsUndoSuccess = false;
			// Selection is cleared only when an undo is available, and before the document
			// changes. The result is false both when nothing can be undone and when the document's
			// Undo reports failure.
			if (this.EditorProj.Document.CanUndo)
			{
				pdfListView.ClearSelection();
				IsUndoSuccess = this.EditorProj.Document.Undo();
			}
			return IsUndoSuccess;
		}

		private bool Redo()
		{
			bool IsRedoSuccess = false;
			// Same pattern as Undo: the selection is cleared only when a redo is available, and
			// false means either nothing to redo or a failed redo.
			if (this.EditorProj.Document.CanRedo)
			{
				pdfListView.ClearSelection();
				IsRedoSuccess = this.EditorProj.Document.Redo();
			}
			return IsRedoSuccess;
		}
		#endregion

		#region Menu help
		
		private void Menuhelp_Opening(object sender, CancelEventArgs e)
		{
		}

		#endregion

		#region Ribbon

		private void RibbonTopMenu_SizeChanged(object sender, EventArgs e)
		{
		}

		private void EditorForm_Resize(object sender, EventArgs e)
		{
		}
		#endregion

		#region Form Event

		private void pnlDisplay_LocationChanged(object sender, EventArgs e)
		{
			UpdateStatuBarItemVisible();
		}

		private void EditorForm_SizeChanged(object sender, EventArgs e)
		{
			UpdateStatuBarItemVisible();
			// Size is stored only when not minimized, so the minimized size never becomes the
			// remembered window size. A maximized size is still stored.
			if (this.WindowState != FormWindowState.Minimized)
			{
				AppSetting.Insance.LastWindowWidth = this.Width;
				AppSetting.Insance.LastWindowHeight = this.Height;
			}
		}

		private void EditorForm_WindowStateChanged(object sender, WindowStateChangedEventArgs e)
		{
			UpdateStatuBarItemVisible();
			if (this.WindowState != FormWindowState.Minimized)
			{
				// Only Normal or Maximized is remembered, so a minimized state is never restored.
				AppSetting.Insance.LastWindowState = this.WindowState;
			}
		}
		#endregion

		#region Misc
		/// <summary>
		/// These match the Win32 HTCLIENT and HTCAPTION hit-test results.
		/// </summary>
		private const int HitTestClient = 1;
		private const int HitTestCaption = 2;

		private void RibbonTopMenu_HeaderButtonMouseDown(object sender, MouseEventArgs e)
		{
			this.HideFilePanel();
		}

		private void FeedBack_Click(object sender, EventArgs e)
		{
			CommonTools.OpenUrl(AgentMgr.FeedbackPage, false);
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Feedback");
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.pnlProtectedView.Visible = false;
		}

		//Tool-Picture
		private void rbInsPicture_Click(object sender, EventArgs e)
		{
			using (var dlg = new OpenFileDialog())
			{
				Image img = null;
				dlg.Title = ML.GetText("Info_SelectPicture", "Select Picture");
				dlg.Filter = "All supported Images (*.bmp;*.jpg;*.jpeg;*.png)|*.bmp;*.jpg;*.jpeg;*.png";
				dlg.InitialDirectory = AppSetting.Insance.DefaultImageFolder;
				// The image loads inside FileOk, before the dialog closes. If loading fails, a
				// warning appears and e2.Cancel keeps the dialog open for another choice, so img
				// is set whenever the dialog returns OK.
				dlg.FileOk += (sender2, e2) =>
				{
					var fileName = dlg.FileName;
					try
					{
						img = Image.FromFile(fileName);
					}
					catch
					{
						MsgForm.ShowWarning(ML.GetText("Info_ImageFileError", "The picture is damaged! Please check the picture path or try another one."));
						e2.Cancel = true;
					}
				};

				if (DialogResult.OK == dlg.ShowDialog(this))
				{
					// The view switches to object editing before the picture is inserted at its
					// own pixel size on the current page. The chosen folder is remembered for the
					// next dialog.
					ToObjEditMode();
					AppSetting.Insance.DefaultImageFolder = Path.GetDirectoryName(dlg.FileName);
					this.PdfListView.CurrentPage.InsertImage(img, img.Size);
				}
			}
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "InsPicture");
		}

		private void menuSwitchWnd_Opening(object sender, CancelEventArgs e)
		{
			// The list is rebuilt on every opening from the current set of editor forms. Forms
			// without a file name are skipped, and this form's entry is checked. Each item's Tag
			// holds its form for SwitchWndMenu_Click.
			this.menuSwitchWnd.Items.Clear();
			for (int index = 0; index < editorFormMgr.FormsCount; index++)
			{
				EditorForm ef = editorFormMgr.GetEditorForm(index);
				string caption = ef.EditorProj.FileName;
				if (string.IsNullOrEmpty(caption))
					continue;

				var menuItem = new ToolStripMenuItem();
				menuItem.Text = caption;
				menuItem.Tag = ef;
				menuItem.Click += new EventHandler(SwitchWndMenu_Click);
				menuItem.Checked = (ef == this);
				this.menuSwitchWnd.Items.Add(menuItem);
			}
		}

		private void SwitchWndMenu_Click(object sender, EventArgs e)
		{
			EditorFormMgr.BringFormToFront(((sender as ToolStripMenuItem).Tag as EditorForm).Handle);			
		}

		//Standard expand
		private void RibbonTopMenu_ExpandChanged(object sender, EventArgs e)
		{
			this.SetRibbonExpand(this.RibbonTopMenu.Expand);
		}

		private void WmNCHitTest(ref Message m)
		{
			// Only default results of client or caption are reconsidered; border and other results
			// pass through unchanged.
			if ((int)m.Result == HitTestClient || (int)m.Result == HitTestCaption)
			{
				// LParam holds the cursor's screen position. The Point(int) constructor splits it
				// into x and y as signed 16-bit halves, which keeps negative coordinates on
				// monitors left of or above the primary one.
				Point lnPt = new Point(unchecked((int)m.LParam.ToInt64()));
				lnPt = PointToClient(lnPt);
				var ctrl = GetControlAtPoint(lnPt);
				// A point with no child control under it, inside the client width and above
				// Padding.Top, is reported as caption, so the top padding strip can drag the
				// window. Every other point in the client or caption area becomes client.
				if ((ctrl == null) && lnPt.X > 0)
				{
					if (lnPt.X < this.ClientSize.Width)
					{
						if (lnPt.Y < this.Padding.Top)
						{
							m.Result = (IntPtr)HitTestCaption;
							return;
						}
					}
				}
				m.Result = (IntPtr)HitTestClient;
			}
		}

		protected override void WndProc(ref Message m)
		{
			// The base call runs first, so m.Result already holds the default hit-test result that
			// WmNCHitTest adjusts.
			base.WndProc(ref m);

			switch (m.Msg)
			{
				case (int)WGM.NCHitTest:
					WmNCHitTest(ref m);
					break;
			}
		}
		#endregion

		#region Review - Protect

		private void btnEnableEdit_Click(object sender, EventArgs e)
		{
			if (EditorProj.Loaded)
				PasswordForm.CheckOwnerPassword(EditorProj);
		}
		#endregion

		#region Format
		private FontStyle GetFormatFontStyle()
		{
			// The style is rebuilt from both ribbon buttons each time, e.g. both checked gives
			// Bold | Italic, so a toggle never loses the other flag.
			FontStyle fontStyle = FontStyle.Regular;
			if (rbForBold.Checked)
				fontStyle |= FontStyle.Bold;
			if (rbForItalic.Checked)
				fontStyle |= FontStyle.Italic;
			return fontStyle;
		}

		//Format custom font selection change
		private void cbForFont_SelectedIndexChanged(object sender, EventArgs e)
		{
			// isFontSetting gates list selections, so changes made while it is false do not reach
			// the selected text.
			if (this.isFontSetting && EditorProj.Loaded)
			{
				this.SetNewFont(cbForFont.SelectedFont);
			}
		}
		private void cbForFont_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				// isEnterEditing stays true while the Enter-triggered apply runs. If GetFocus
				// moves focus to the page during that apply, cbForFont_LostFocus sees the flag and
				// does not apply the font a second time.
				isEnterEditing = true;
				this.SetNewFont(cbForFont.Text.Trim());
				isEnterEditing = false;
			}
		}

		private void cbForFont_LostFocus(object sender, EventArgs e)
		{
			if (!isEnterEditing)
			{
				// Leaving the box applies typed text only when it differs from oldFontName.
				if (cbForFont.Text.Trim() != oldFontName)
				{
					this.SetNewFont(cbForFont.Text.Trim());
				}
			}
		}

		private void SetNewFont(string newFontName)
		{
			// Focus returns to the page and usage is recorded only when UpdateSelTxtNewFontName
			// reports success.
			if (this.UpdateSelTxtNewFontName(newFontName))
			{
				GetFocus();
				CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Font");
			}
		}

		private void GetFocus()
		{
			// This focuses the list item at the current page index, moving keyboard focus off the
			// ribbon controls.
			this.PdfListView.Items[this.EditorProj.CurPageIndex].Focus();
		}

		//Format-Bold
		private void rbForBold_Click(object sender, EventArgs e)
		{
			this.Bold();
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Bold");
		}

		//Format-Italic
		private void rbForItalic_Click(object sender, EventArgs e)
		{
			this.Italic();
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Italic");
		}

		private void Bold()
		{
			// The toggle acts only while the Format ribbon tab is selected and the button is
			// enabled. Otherwise the button state and the text style stay unchanged.
			if (this.RibbonTopMenu.SelectedIndex != this.formatIndex || this.rbForBold.Enabled == false)
				return;
			this.rbForBold.Checked = !this.rbForBold.Checked;
			SetSelTxtNewFontStyle(GetFormatFontStyle());
			GetFocus();
		}

		private void Italic()
		{
			if (this.RibbonTopMenu.SelectedIndex != this.formatIndex || this.rbForItalic.Enabled == false)
				return;
			// Same guard as Bold. The button is toggled first, so GetFormatFontStyle reads the new
			// state.
			this.rbForItalic.Checked = !this.rbForItalic.Checked;
			SetSelTxtNewFontStyle(GetFormatFontStyle());
			GetFocus();
		}

		//Format-Font-Larger.//Format Edit, ZoomIn、ZoomOut FontSize
		private void rbForFontZoomOut_Click(object sender, EventArgs e)
		{
			this.FontZoomOut();
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "LargerSize");
		}

		//Format-Font-Smaller 
		private void rbForFontZoomIn_Click(object sender, EventArgs e)
		{
			this.FontZoomIn();
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "SmallerSize");
		}

		private void FontZoomIn()
		{
			// Reduce shrinks the size by one step. The result becomes oldFontSize, the combo text
			// and the selected text's size.
			this.oldFontSize = this.CalFontSizeByZoom(EnlargeReduceType.Reduce);
			cbFontSize.Text = this.oldFontSize.ToString();
			SetSelTxtNewFontSize(oldFontSize);
			GetFocus();
		}

		private void FontZoomOut()
		{
			// Enlarge grows the size by one step and is stored and applied the same way as in
			// FontZoomIn.
			this.oldFontSize = this.CalFontSizeByZoom(EnlargeReduceType.Enlarge);
			cbFontSize.Text = this.oldFontSize.ToString();
			SetSelTxtNewFontSize(oldFontSize);
			GetFocus();
		}

		/// <summary>
		///  Computole Font Size by Zoom-in or Zoom-out.
		/// </summary>
		/// <param name="zoomFontType"></param>
		/// <returns></returns>
		private float CalFontSizeByZoom(EnlargeReduceType zoomFontType)
		{
			// Unparseable combo text falls back to oldFontSize. For example, "abc" with
			// oldFontSize 12 steps from 12. The step buttons' enabled state is then refreshed for
			// the new size.
			float currentFontsize = this.GetNewFontSize(this.cbFontSize.Text.Trim(), this.oldFontSize);
			if (zoomFontType == EnlargeReduceType.Reduce)
				currentFontsize = GetOneZoominFontSize(currentFontsize);
			else if (zoomFontType == EnlargeReduceType.Enlarge)
				currentFontsize = GetOneZoomOutFontSize(currentFontsize);
			this.UpdateZoomInOutState(currentFontsize);
			return currentFontsize;
		}

		//Format-Edit-Font Size Adjustment
		private void cbFontSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			// oldFontSize is updated last, so the next unparseable entry falls back to this
			// applied size.
			float newFontSize = this.GetNewFontSize(this.cbFontSize.Text, this.oldFontSize);
			SetSelTxtNewFontSize(newFontSize);
			this.UpdateZoomInOutState(newFontSize);
			this.oldFontSize = newFontSize;
			CBS.UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "FontSize");
			GetFocus();
		}

		private float GetNewFontSize(string newFontSize, float defaultFontSize)
		{
			float currentFontsize;
			// Parsing uses the current culture's number format. Text that fails to parse returns
			// defaultFontSize unchanged.
			if (!float.TryParse(newFontSize.Trim(), out currentFontsize))
				currentFontsize = defaultFontSize;
			return currentFontsize;
		}
		#endregion
	}
}
