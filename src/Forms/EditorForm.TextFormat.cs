/*
 * Keeps the ribbon's text-format controls (font name, size, bold, italic, color, size step
 * buttons) in step with the selected text and forwards user changes to the page view. Selection
 * changes come in through SetSelTxtFontInfo, which caches the shared oldFontName, oldFontSize,
 * oldBold and oldItalic fields; the edit handlers check input against those cached values and the
 * system font list, then pass the result on through the SetSelTxtNew* wrappers. The same partial
 * class also draws the caption between the quick access toolbar and the minimize button, steps the
 * view zoom through a fixed list, and enables or disables ribbon and toolbar controls from the
 * document state, tool and permissions in ModifyMenuState.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using nsPDFEditor_CLR;
using PdfEditor.BLL;
using PdfEditor.BLL.Configs;
using PdfEditor.Base;
using PdfEditor.Controls;
using PdfEditor.Forms.CBS;
using PdfEditor.Utils;
using WUL.Ctrls;
using WUL.RibbonCtrls;
using WUL.Localization;

namespace PdfEditor.Forms
{
    public partial class EditorForm : BaseForm
    {
        /// <summary>
        /// Enter applies the typed size at once, reports the action to usage collection, and moves
        /// focus back with GetFocus.
        /// </summary>
        private void cbFontSize_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // While this flag is set, cbFontSize_LostFocus does nothing. If focus leaves the
                // box during the apply, for example when the range error dialog opens, the size is
                // not applied and counted a second time.
                isEnterEditing = true;
                SetUserDefineFontSize();
                isEnterEditing = false;
                UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "FontSize");
                GetFocus();
            }
        }

        /// <summary>
        /// Leaving the box also commits the typed size, unless the Enter path is applying it at
        /// that moment.
        /// </summary>
        private void cbFontSize_LostFocus(object sender, EventArgs e)
        {
            if (!isEnterEditing)
            {   
                SetUserDefineFontSize();
                UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "FontSize");
                GetFocus();
            }
        }

        /// <summary>
        /// set selected text to a new font Size
        /// </summary>
        private void SetUserDefineFontSize()
        {
            // TryParse writes its out value even when it fails, so this starting value is only a
            // default; every branch below falls back to oldFontSize.
            float fSize = oldFontSize;
            if (float.TryParse(cbFontSize.Text.Trim(), out fSize))
            {
                // The bounds are inclusive. A value at exactly MinFontSize or MaxFontSize is
                // accepted and becomes the new cached size.
                if (fSize >= ShareDefine.MinFontSize && fSize <= ShareDefine.MaxFontSize)
                {
                    cbFontSize.Text = fSize.ToString();
                    oldFontSize = fSize;
                }
                else
                {
                    // The message shows the allowed range after the localized text, and the box
                    // then goes back to the last accepted size.
                    MsgForm.ShowError(ML.GetText("Error_FontSizeArea", "字体大小应在范围") +
                                     "  \" " + ShareDefine.MinFontSize.ToString() + " - "
                                     + ShareDefine.MaxFontSize.ToString() + " \"");
                    cbFontSize.Text = oldFontSize.ToString();
                }
            }
            else
               cbFontSize.Text = oldFontSize.ToString().Contains(".") ? oldFontSize.ToString("F1") : oldFontSize.ToString();
            // The cached size is sent to the selection in every case, so rejected input sends the
            // previous size again rather than changing it.
            SetSelTxtNewFontSize(oldFontSize);
            UpdateZoomInOutState(oldFontSize);
        }

        /// <summary>
        /// Clicking the color split button and changing its color both send the currently selected
        /// color to the selection and count it in usage data.
        /// </summary>
        private void rsForColor_Click(object sender, EventArgs e)
        {
            SetSelTxtNewFontColor(rsForColor.SelectedColor);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Color");
        }

        private void rsForColor_ColorChanged(object sender, EventArgs e)
        {
            SetSelTxtNewFontColor(rsForColor.SelectedColor);
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Color");
        }

        /// <summary>
        /// Scans the size list from the start and returns the first entry larger than curFontSize,
        /// or curFontSize itself when none is larger. With an ascending list this is the next size
        /// up; for example, with 10, 11, 12 and a current 10.5 it returns 11.
        /// </summary>
        private float GetOneZoomOutFontSize(float curFontSize)
        {
            float fontSize = curFontSize;
            float[] newKeyValues = ShareDefine.GetFontSizeList();
            for (int i = 0; i < newKeyValues.Length; i++)
            {
                if (newKeyValues[i] > curFontSize)
                {
                    fontSize = newKeyValues[i];
                    break;
                }
            }
            return fontSize;
        }
        /// <summary>
        /// Scans the size list from the end and returns the first entry smaller than curFontSize,
        /// or 0 when none is smaller. Callers must handle that 0 result.
        /// </summary>
        private float GetOneZoominFontSize(float curFontSize)
        {
            float fontSize = 0;
            float[] newFontSize = ShareDefine.GetFontSizeList();
            for (int i = newFontSize.Length - 1; i >= 0; i--)
            {
                if (newFontSize[i] < curFontSize)
                {
                    fontSize = newFontSize[i];
                    break;
                }
            }
            return fontSize;
        }
        /// <summary>
        /// Loads the format controls from the fonts in the current selection and caches the values
        /// that later edits compare against. An empty or null list leaves the controls and cache as
        /// they are.
        /// </summary>
        private void SetSelTxtFontInfo(List<FontInfo> selectedFonts) 
        {
            if (selectedFonts == null || selectedFonts.Count < 1)
            {
                return;
            }
            #region set font
            // The cache is reset before each load, so values from an earlier selection cannot
            // carry over.
            oldBold = oldItalic = false;
            bool canBold = true;
            bool canItalic = true;
            oldFontName = string.Empty;
            bool isSame = false;
            ClrFontData fontData = null;
            // With several entries, the first entry's size and name seed the cache. canBold and
            // canItalic stay true on this path, so both style buttons remain enabled.
            if (selectedFonts.Count > 1)//when selected multi text 
            {
                oldFontSize = selectedFonts[0].FontSize;
                oldFontName = selectedFonts[0].FontName;
                foreach (FontInfo f in selectedFonts)
                {
                    // Only entries whose font is found in the system list can change the bold,
                    // italic and size values. An entry whose font is not found only takes part in
                    // the name comparison.
                    fontData = this.GetFontFromSys(f.FontName.Trim());
                    if (fontData != null)
                    {
                        // In list order, each found entry sets bold or italic when its font
                        // supports the style and clears it when the entry itself lacks the style.
                        if (fontData.CanBold)
                        {
                            oldBold = true;

                        }
                        if (fontData.CanItalic)
                        {
                            oldItalic = true;
                        }
                        if (!f.Bold)
                        {
                            oldBold = false;
                        }
                        if (!f.Italic)
                        {
                            oldItalic = false;
                        }
                        // Keeps the largest size among the found entries. For sizes 10, 12 and 9
                        // the box shows 12.
                        if (f.FontSize >= oldFontSize)
                        {
                            oldFontSize = f.FontSize;
                        }
                    }
                    // Despite its name, isSame becomes true as soon as any entry's name differs
                    // from the first. When that happens the font box is left blank instead of
                    // showing a mixed name.
                    if (f.FontName != oldFontName)
                    {
                        isSame = true;
                    }
                }
                if (isSame)
                    oldFontName = string.Empty;
            }
            else
            {
                // For one entry, the name shown is the system font's trimmed name, or blank when
                // the font is not found. The style buttons are disabled when the font does not
                // support that style or is not found.
                fontData = this.GetFontFromSys(selectedFonts[0].FontName.Trim());
                oldFontName = fontData == null ? string.Empty : fontData.FontName.Trim();
                oldFontSize = selectedFonts[0].FontSize;
                canBold = fontData == null ? false : fontData.CanBold;
                canItalic = fontData == null ? false : fontData.CanItalic;
                oldBold = selectedFonts[0].Bold;
                oldItalic = selectedFonts[0].Italic;
            }

            cbForFont.Text = oldFontName;
            // Uses the same one-decimal formatting as the size box edit path.
            cbFontSize.Text = oldFontSize.ToString().Contains(".") ? oldFontSize.ToString("F1") : oldFontSize.ToString();
            rbForBold.Enabled = canBold;
            rbForItalic.Enabled = canItalic;
            rbForBold.Checked = oldBold;
            rbForItalic.Checked = oldItalic;
            #endregion
            // Enables or disables the size step buttons so they match the size just loaded.
            UpdateZoomInOutState(oldFontSize);
        }
        /// <summary>
        /// Enables the bold and italic buttons from the new font's capabilities and restores their
        /// checked state only where enabled. It returns true when the cached bold or italic state
        /// cannot be kept by the new font, which tells the caller to send a style along with the
        /// name.
        /// </summary>
        private bool UpdateForBoldItalic(ClrFontData fontData)
        {
            bool isChanged = false;
            if ((oldBold && !fontData.CanBold) || (oldItalic && !fontData.CanItalic))
            {
                isChanged = true;

            }
            rbForBold.Enabled = fontData.CanBold;
            if (rbForBold.Enabled)
            {
                rbForBold.Checked = oldBold;
            }
            rbForItalic.Enabled = fontData.CanItalic;
            if (rbForItalic.Enabled)
            {
                rbForItalic.Checked = oldItalic;//update font style 

            }
            return isChanged;
        }

        /// <summary>
        /// The SetSelTxtNew* wrappers do nothing while pdfListView is null. Otherwise each one
        /// forwards a single attribute change for the current element to the list view.
        /// </summary>
        private void SetSelTxtNewFontNameStyle(string newFontName, System.Drawing.FontStyle newFontStyle)
        {
            if (pdfListView != null)
            {
                pdfListView.SetCurrentElementFont(newFontName, newFontStyle);
            }
        }
        private void SetSelTxtNewFontStyle(System.Drawing.FontStyle newStyle)
        {
            if (pdfListView != null)
            {
                pdfListView.SetCurrentElementFontStyle(newStyle);
            }
        }
        private void SetSelTxtNewFontSize(float fontSize)
        {
            if (pdfListView != null)
            {
                pdfListView.SetCurrentElementFontSize(fontSize);
            }
        }
        private void SetSelTxtNewFontColor(Color fontColor) 
        {
            if (pdfListView != null)
            {
                pdfListView.SetCurrentElementFontColor(fontColor);
            }
        }
        private void SetSelTxtNewFontName(string newFontName) 
        {
            if (pdfListView != null)
            {
                pdfListView.SetCurrentElementFontName(newFontName);
            }
        }
        /// <summary>
        /// Finds a font by comparing trimmed names with ordinal, case-sensitive string equality
        /// against PdfDocument.GetFontList. It returns the first match, or null when the list is
        /// empty or nothing matches. The list is fetched again on every call, including once per
        /// entry in SetSelTxtFontInfo.
        /// </summary>
        private ClrFontData GetFontFromSys(String fontName)
        {
            List<ClrFontData> fonsDataList = PdfDocument.GetFontList();
            ClrFontData retFontData = null;
            if (fonsDataList.Count > 0)
            {
                foreach (ClrFontData fonData in fonsDataList)
                {
                    if (fonData.FontName.Trim() == fontName.Trim())
                    {
                        retFontData = fonData;
                        break;
                    }
                }
            }
            return retFontData;
        }

        /// <summary>
        /// The grow button is enabled only below the last list entry and the shrink button only
        /// above the first. This matches the two step helpers when the size list is ascending.
        /// </summary>
        private void UpdateZoomInOutState(float fontSize)
        {
            float[] fonSizeList = ShareDefine.GetFontSizeList();
            rbForFontZoomOut.Enabled = fontSize < fonSizeList[fonSizeList.Length - 1];
            rbForFontZoomIn.Enabled = fontSize > fonSizeList[0];
        }
        /// <summary>
        /// update current edit elements
        /// </summary>
        /// <param name="newFontName"></param>
        /// <returns></returns>
        private bool UpdateSelTxtNewFontName(String newFontName)
        {
            // The local oldFontName holds the trimmed new name and hides the field of the same
            // name. this.oldFontName is the cached value, used for rollback and updated after
            // success.
            bool ret = true;
            string oldFontName = newFontName.Trim();
            ClrFontData fonData = GetFontFromSys(oldFontName);
            // A name that is not a system font shows an error, puts the previous cached name back
            // in the box, and returns false without changing the selection.
            if (fonData == null)
            {
                ret = false;
                MsgForm.ShowError(ML.GetText("Error_InvalidFont","该字体对系统无效"));
                cbForFont.Text = this.oldFontName;
            }
            else
            {
                cbForFont.Text = oldFontName;
                // When the new font drops a style the selection had, the name and a style from
                // GetFormatFontStyle are sent together; otherwise only the name is sent.
                if (UpdateForBoldItalic(fonData))
                {
                    SetSelTxtNewFontNameStyle(oldFontName,this.GetFormatFontStyle());
                }
                else
                {
                    SetSelTxtNewFontName(oldFontName);
                }
                this.oldFontName = oldFontName;
            }
            return ret;
        }


        /// <summary>
        /// Draws the form title with a 10 point regular font, centered in the strip from the quick
        /// access toolbar's right edge to the minimize button, 4 pixels from the top. EllipsisWord
        /// trimming shortens long titles at a word boundary.
        /// </summary>
        private void EditorForm_Paint(object sender, PaintEventArgs e)
        {
            using (Font f = new Font(this.Font.FontFamily, 10.0f, FontStyle.Regular))
            {
                SizeF drawSize = CommonTools.MeasuerText(e.Graphics, f, this.Text);
                int x = GetCaptionX();
                int width = GetCaptionWidth();
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisWord;
                using (Brush br = new SolidBrush(captionTextColor))
                {
                    e.Graphics.DrawString(this.Text, f, br, new RectangleF(x, 4, width, drawSize.Height), format);
                }
            }
        }


        /// <summary>
        /// The caption color follows activation: black when active and gray when inactive, set in
        /// Deactivate.
        /// </summary>
        private void EditorForm_Activated(object sender, EventArgs e)
        {
            captionTextColor = Color.Black;
            // Size and state are saved only when the window is not minimized, so a later restore
            // does not use the minimized size.
            if (WindowState != FormWindowState.Minimized)
            {
                AppSetting.Insance.LastWindowWidth = this.Width;
                AppSetting.Insance.LastWindowHeight = this.Height;
                AppSetting.Insance.LastWindowState = WindowState;
            }
        }

        private void EditorForm_Deactivate(object sender, EventArgs e)
        {
            captionTextColor = Color.Gray;
        }
        private int GetCaptionX()
        {
            return GetQATXWidth();
        }

        /// <summary>
        /// The width is the minimize button's X minus the toolbar's right edge. It can be zero or
        /// negative when the toolbar reaches the button.
        /// </summary>
        private int GetCaptionWidth()
        {
            return GetMiniBtnX() - GetQATXWidth();
        }

        private int GetMiniBtnX()
        {
            return this.MinButton.Bounds.X;
        }

        private int GetQATXWidth()
        {
            return qatTop.Location.X + qatTop.Width;
        }


        private void MenuItemStackH_Click(object sender, EventArgs e)
        {
            editorFormMgr.TileHorizontalWindow();
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "TileHorizontally");
        }

        private void MenuItemStackV_Click(object sender, EventArgs e)
        {
            editorFormMgr.TileVerticalWindow();
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "TileVertically");
        }

        /// <summary>
        /// 切换文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuSwitchWnd_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            UEDataCollect.AutoCreatedIncreaseDataCollect("101042020803", "Switch");
        }

        private void guidePage_VisibleChanged(object sender, EventArgs e)
        {
            if (!guidePage.Visible)
            {
                pdfNavigation.ShowDefaultNav();
            }
        }

        /// <summary>
        /// Runs the File button handler with a null sender, so the link and the button share one
        /// path.
        /// </summary>
        private void lblEnterPwd_LinkClicked(object sender, GLinkLabelLinkClickedEventArgs e)
        {
            btnFile_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// 比设置或放大显示比例
        /// </summary>
        /// <param name="erType"></param>
        private void SetViewZoom(EnlargeReduceType erType)
        {
            // The slider position and the zoom percentage use different scales, so the value is
            // converted with TabValueToZoom here and converted back with ZoomToTabValue before it
            // is assigned.
            int zoomValue = TabValueToZoom(this.tbZoom.Value);
            int[] zoomValueList = ShareDefine.GetViewZoomList();
            for (int i = 0; i < zoomValueList.Length; i++)
            {
                if (erType == EnlargeReduceType.Enlarge)//enlarge
                {
                    if(zoomValueList[i] > zoomValue)
                    {
                        zoomValue = zoomValueList[i];
                        break;
                    }
                }
                else//reduce
                {
                    if (zoomValueList[zoomValueList.Length - 1 - i] < zoomValue)
                    {
                        zoomValue = zoomValueList[zoomValueList.Length - 1 - i];
                        break;
                    }
                }
            }
            tbZoom.Value = ZoomToTabValue(zoomValue);
        }


        private void rbSupFacebook_Click(object sender, EventArgs e)
        {

            CommonTools.OpenUrl(AgentMgr.FacebookPage, false);
        }

        private void rbHomeUpgrade_Click(object sender, EventArgs e)
        {
            CommonTools.OpenUrl(AgentMgr.BetaUpdatePage, true);
        }

        private void MenuItemInsEditLink_Click(object sender, EventArgs e)
        {
            ToLinkEditMode();
        }

        private void UpdateUI()
        {
            PdfListView.UpdateControls();
            PdfNavigation.UpdateControls();
        }
        /// <summary>
        /// Runs the button, tool and menu status refreshes in that order.
        /// </summary>
        private void UpdateControls()
        {
            UpdateButtomStatus();
            UpdateToolsStatus();
            UpdateMenusStatus();
        }
        private void UpdateButtomStatus()
        {
            WSLog.LogNotImplemented();
        }

        private void UpdateMenusStatus()
        {
            WSLog.LogNotImplemented();
        }

        private void UpdateToolsStatus()
        {
            WSLog.LogNotImplemented();
        }

        /// <summary>
        /// Sets every document-dependent control from three inputs: the state type, the active tool
        /// with the current selection kind, and the document permissions. DocumentClosed disables
        /// nearly everything, and each edit feature also needs its matching permission flag.
        /// </summary>
        public void ModifyMenuState(StateType stateType)
        {
            bool isNoDocState = StateType.DocumentClosed == stateType;
            bool isDocumentLoaded = StateType.DocumentLoaded == stateType;
            ToolType curToolType = ToolType.Null;
            if (pdfListView.PageStatus.ToolType != ToolType.Null)
                curToolType = pdfListView.PageStatus.ToolType;

            SelectObjType curSelectObjType = SelectObjType.None;
            if (EditorProj.CurrentSelectObj.SelectObjType != SelectObjType.None)
                curSelectObjType = EditorProj.CurrentSelectObj.SelectObjType;
            bool isClosedDocumentOnly = false;

            // Copy is ready in read mode with non-empty selected text, and cut and paste are ready
            // in either text edit tool with non-empty selected text. Link operations need the link
            // tool with a link selected.
            bool isSecReadyForContentCopy =
                (curToolType == ToolType.Read && (curSelectObjType == SelectObjType.Text) &&
                  !string.IsNullOrEmpty(EditorProj.CurrentSelectObj.SelectString));

            bool isSecReadyForContentCutandPaste =
                (curToolType == ToolType.TextEdit || curToolType == ToolType.TemporaryTextEdit) && (curSelectObjType == SelectObjType.Text) &&
                !string.IsNullOrEmpty(EditorProj.CurrentSelectObj.SelectString);
            bool isSecReadyForContentLinkOP = ((curToolType == ToolType.LinkEdit) && ((curSelectObjType == SelectObjType.Link)));
            txtFlashSearch.Enabled = !isNoDocState;

            if (isNoDocState)
            {
                btnSearchNext.Enabled = false;
                btnSearchPrev.Enabled = false;
            }

            // The protected view panel changes only on DocumentLoaded or DocumentClosed. Any other
            // state type leaves its visibility as it is.
            if (isDocumentLoaded)
            {
                pnlProtectedView.Visible = !isNoDocState && EditorProj.PermissionInstance.IsUserPerssion;
            }
            else
            {
                if (isNoDocState)
                    pnlProtectedView.Visible = false;
            }

            // Save needs an open document and IsCanSave. Undo and redo follow only their own
            // checks, so their state does not depend on whether a document is open.
            qatTop.DicGcontrol[ctlSave].Enabled = !isNoDocState && IsCanSave();
            qatTop.DicGcontrol[ctlUndo].Enabled = IsCanUndo();
            qatTop.DicGcontrol[ctlRedo].Enabled = IsCanRedo();
            qatTop.DicGcontrol[ctlEmail].Enabled = !isNoDocState;
            qatTop.DicGcontrol[ctlQPrint].Enabled = EditorProj.PermissionInstance.IsPrinting && !isNoDocState;
            qatTop.DicGcontrol[ctlPrint].Enabled = EditorProj.PermissionInstance.IsPrinting && !isNoDocState;
            qatTop.DicGcontrol[ctlPRecent].Enabled = !isNoDocState;

            // With no document, the select text tool is checked, so the next document opens in
            // that mode.
            if (isNoDocState)
                rbHomeSelTxt.Checked = true;

            (rbHomeHand).Enabled = !isNoDocState;//hand
            (rbHomeSelTxt).Enabled = !isNoDocState;//select txt
            (rbHomeEditTxt).Enabled = EditorProj.PermissionInstance.IsChangingTheDoc && !isNoDocState;
            (rbHomeEditLink).Enabled = EditorProj.PermissionInstance.IsCommenting && !isNoDocState;
            (rbHomeEditObj).Enabled = EditorProj.PermissionInstance.IsChangingTheDoc && !isNoDocState;
            (rbHomePaste).Enabled = !isNoDocState && !isClosedDocumentOnly && pdfListView.Items.Count > 0 ? pdfListView.Items[EditorProj.CurPageIndex].CanPaste() : false;
            (rbHomeCopy).Enabled = ((EditorProj.PermissionInstance.IsContentCopying && !isNoDocState) && (isSecReadyForContentCopy || isSecReadyForContentCutandPaste || isSecReadyForContentLinkOP
                || (curToolType == ToolType.LinkEdit && curSelectObjType == SelectObjType.Link)
                || (curToolType == ToolType.Read || curToolType == ToolType.Hand) && curSelectObjType == SelectObjType.Annotation));
            (rbHomeCut).Enabled = (EditorProj.PermissionInstance.IsContentCopying) && !isNoDocState && (isSecReadyForContentCutandPaste || isSecReadyForContentLinkOP || ((curToolType == ToolType.ObjEdit) && !(curSelectObjType == SelectObjType.None)));
            // With pages present, select all also asks the current page; with none, only the
            // document state and a tool other than hand decide it.
            if (pdfListView.Items.Count > 0)
            {
                (rbHomeSelectAll).Enabled = !isNoDocState && !isClosedDocumentOnly && curToolType != ToolType.Hand && pdfListView.Items[EditorProj.CurPageIndex].CanSelectAll();
            }
            else
            {
                (rbHomeSelectAll).Enabled = !isNoDocState && !isClosedDocumentOnly && curToolType != ToolType.Hand;
            }

            (rbHomeInsNote).Enabled = EditorProj.PermissionInstance.IsCommenting && !isNoDocState && !isClosedDocumentOnly;
            (rbHomeUnderline).Enabled = EditorProj.PermissionInstance.IsCommenting && !isNoDocState && !isClosedDocumentOnly;
            (rbHomeStrike).Enabled = EditorProj.PermissionInstance.IsCommenting && !isNoDocState && !isClosedDocumentOnly;
            (rbHomeHighlight).Enabled = EditorProj.PermissionInstance.IsCommenting && !isNoDocState && !isClosedDocumentOnly;
            (rgHomeMarkups).Enabled = EditorProj.PermissionInstance.IsCommenting && !isNoDocState && !isClosedDocumentOnly;
            (rbHomePencil).Enabled = EditorProj.PermissionInstance.IsCommenting && !isNoDocState && !isClosedDocumentOnly;
            #region 篇首
            (rbInsBlankPage).Enabled = EditorProj.PermissionInstance.IsChangingTheDoc && EditorProj.PermissionInstance.IsDocAssembly && !isNoDocState && !isClosedDocumentOnly;
            (rbInsFromPDF).Enabled = EditorProj.PermissionInstance.IsChangingTheDoc && EditorProj.PermissionInstance.IsDocAssembly && !isNoDocState && !isClosedDocumentOnly;
            (rbInsText).Enabled = EditorProj.PermissionInstance.IsChangingTheDoc && !isNoDocState && !isClosedDocumentOnly;
            (rbInsPicture).Enabled = EditorProj.PermissionInstance.IsChangingTheDoc && !isNoDocState && !isClosedDocumentOnly;
            (rbInsertLink).Enabled = EditorProj.PermissionInstance.IsCommenting && !isNoDocState && !isClosedDocumentOnly;
            (RbInsBookmark).Enabled = EditorProj.PermissionInstance.IsCommenting && EditorProj.PermissionInstance.IsChangingTheDoc //这个页面书签相当于修改文档.需要EditingMode   & IsDocAssembly
                && EditorProj.PermissionInstance.IsDocAssembly && !isNoDocState && !isClosedDocumentOnly;
            (rbInsWatermark).Enabled = EditorProj.PermissionInstance.IsChangingTheDoc && !isNoDocState && !isClosedDocumentOnly;
            #endregion

            #region 页面
            (rbPagesDel).Enabled = EditorProj.PermissionInstance.IsChangingTheDoc && EditorProj.PermissionInstance.IsDocAssembly && !isNoDocState && !isClosedDocumentOnly;
            (rbPagesExtract).Enabled = EditorProj.PermissionInstance.IsPageExtraction && !isNoDocState && !isClosedDocumentOnly;
            (rbPagesCrop).Enabled = EditorProj.PermissionInstance.IsChangingTheDoc && !isNoDocState && !isClosedDocumentOnly;

            if (stateType == StateType.EditModeChange)
            {
                // Leaving the crop tool unchecks the crop button, so it does not stay pressed
                // after another tool takes over.
                if (pdfListView.PageStatus.ToolType != ToolType.PageCrop)
                    rbPagesCrop.Checked = false;
            }
            (rbPagesSplit).Enabled = EditorProj.PermissionInstance.IsChangingTheDoc && !isNoDocState && !isClosedDocumentOnly;
            #endregion


            #region 视图
            (rbViewSingle).Enabled = !isNoDocState;
            (rbViewContinuous).Enabled = !isNoDocState;
            (rbViewFacing).Enabled = !isNoDocState;
            (rbViewFaContiuous).Enabled = !isNoDocState;
            (rbViewPercent).Enabled = !isNoDocState;
            (rbViewFitHeight).Enabled = !isNoDocState;
            (rbViewFitWidth).Enabled = !isNoDocState;
            (rbViewFitPage).Enabled = !isNoDocState;
            if (isNoDocState)
            {
                rbViewPrevious.Enabled = false;
                rbViewNext.Enabled = false;
            }
            (rbViewSwitchWnd).Enabled = !isNoDocState;
            #endregion

            #region 格式转换
            (rbConvToWord).Enabled = !isNoDocState && !isClosedDocumentOnly;
            (rbConvTo2003).Enabled = !isNoDocState && !isClosedDocumentOnly;
            (rbConvToRtf).Enabled = !isNoDocState && !isClosedDocumentOnly;
            #endregion

            #region 字体发生变化
            // With no document, the font boxes show the configured default text font and size.
            if (isNoDocState)
            {
                cbForFont.Text = Config.Instance.font.TxtFont;
                cbFontSize.Text = Config.Instance.font.TxtFontSize.ToString();
            }

            // The whole format group is enabled only in the two text edit tools. This replaces the
            // bold, italic and step button states set by SetSelTxtFontInfo and
            // UpdateZoomInOutState whenever this method runs after them.
            cbForFont.Enabled = !isNoDocState && (curToolType == ToolType.TextEdit || curToolType == ToolType.TemporaryTextEdit);
            rbForBold.Enabled = cbForFont.Enabled;
            rbForItalic.Enabled = cbForFont.Enabled;
            rbForFontZoomIn.Enabled = cbForFont.Enabled;
            rbForFontZoomOut.Enabled = cbForFont.Enabled;
            rsForColor.Enabled = cbForFont.Enabled;
            cbFontSize.Enabled = cbForFont.Enabled;

            #endregion
            //to show 
            SetReactionMenu(pdfListView.PageStatus.ToolType == ToolType.TemporaryTextEdit ||
                (pdfListView.PageStatus.ToolType == ToolType.TextEdit && (EditorProj.CurrentSelectObj.SelectObjType == SelectObjType.Element ||
                EditorProj.CurrentSelectObj.SelectObjType == SelectObjType.Text)));
        }

        /// <summary>
        /// Releases the designer component container when disposing, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
