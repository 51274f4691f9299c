/*
 * Runs a modal Options dialog that edits the general, font and update sections of Config.Instance.
 * LoadData fills the combo lists and then LoadSavedData copies the stored settings into the
 * controls. While the dialog is open, font-name and font-size edits are checked on Enter, on
 * selection and on losing focus. Each check falls back to the last accepted value in the Prev*
 * properties, which in turn fall back to the config values. OK copies the controls back with
 * UpdateLastData, saves the config, passes the update period to LiveUpdate, and refreshes the
 * history list.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using PdfEditor.Forms.Options;

using nsPDFEditor_CLR;
using PdfEditor.BLL;
using PdfEditor.Base;
using LiveUpdate;
using WUL.Ctrls;
using WUL.Localization;

namespace PdfEditor.Forms
{
	public class OptionForm : BaseDialogForm
	{
		/// <summary>
		/// Set only while Enter is being handled in editListCount, so that a LostFocus raised
		/// during that handling does not apply the count a second time.
		/// </summary>
		bool isEnterEditing = false;
		/// <summary>
		/// Bounds taken from the first and last entries of the font size list in OptionForm_Load;
		/// both stay 0 until that handler runs.
		/// </summary>
		float minFontSize, maxFontSize;
		/// <summary>
		/// Last font name accepted for the textbox row; null means nothing has been accepted yet,
		/// and the getter then uses the config value.
		/// </summary>
		string prevTxtboxFont = null;
		/// <summary>
		/// Last accepted textbox size; a value outside min/max makes the getter use the config size
		/// instead.
		/// </summary>
		float prevTxtboxFontSize = 0;
		string prevTxtFont = null;
		float prevTxtFontSize = 0;
		/// <summary>
		/// Selects which page btnDefault_Click resets; any value other than General or Font resets
		/// nothing.
		/// </summary>
		PageType currentPageType;
		/// <summary>
		/// Config sections captured by Init; LoadSavedData reads from them and UpdateLastData
		/// writes into them.
		/// </summary>
		GeneralConfig generalConfig;
		FontConfig fontConfig;
		UpdateConfig updateConfig;
		/// <summary>
		/// Fonts reported by PdfDocument.GetFontList; it supplies both font combos and is the only
		/// source GetNewFont and UpdateFontStyle match against.
		/// </summary>
		List<ClrFontData> fontList;

		/// <summary>
		/// The designer code does not wire the LostFocus handlers, so they are attached here. Both
		/// font combos share cbTxtFont_LostFocus, which acts on whichever combo is the sender.
		/// </summary>
		private OptionForm()
		{
			InitializeComponent();
			Init();
			cbTxtboxFontSize.LostFocus += new EventHandler(cbTxtboxFontSize_LostFocus);
			cbTxtFontSize.LostFocus += new EventHandler(cbTxtFontSize_LostFocus);
			cbTxtboxFont.LostFocus += new EventHandler(cbTxtFont_LostFocus);
			cbTxtFont.LostFocus += new EventHandler(cbTxtFont_LostFocus);
			editListCount.LostFocus += new EventHandler(editListCount_LostFocus);
		}

		string PrevTxtboxFont
		{
			// Until UpdateFontStyle records a font, the config value serves as the fallback name.
			get
			{
				if (prevTxtboxFont == null)
				{
					return Config.Instance.font.TxtboxFont;
				}
				return prevTxtboxFont;
			}

			set
			{
				if (prevTxtboxFont != value)
				{
					prevTxtboxFont = value;
				}
			}
		}

		float PrevTxtboxFontSize
		{
			// A stored size outside the current range is treated as unset. For example, with a
			// range of 8 to 72, a stored 0 returns the config size.
			get
			{
				if (prevTxtboxFontSize < minFontSize || prevTxtboxFontSize > maxFontSize)
				{
					return Config.Instance.font.TxtboxFontSize;
				}
				else
				{
					return prevTxtboxFontSize;
				}
			}

			set
			{
				if (prevTxtboxFontSize != value)
				{
					prevTxtboxFontSize = value;
				}
			}
		}

		string PrevTxtFont
		{
			get
			{
				if (prevTxtFont == null)
				{
					return Config.Instance.font.TxtFont;
				}
				return prevTxtFont;
			}

			set
			{
				if (prevTxtFont != value)
				{
					prevTxtFont = value;
				}
			}
		}

		float PrevTxtFontSize
		{
			get
			{
				if (prevTxtFontSize < minFontSize || prevTxtFontSize > maxFontSize)
				{
					return Config.Instance.font.TxtFontSize;
				}
				else
				{
					return prevTxtFontSize;
				}
			}

			set
			{
				if (prevTxtFontSize != value)
				{
					prevTxtFontSize = value;
				}
			}
		}

		/// <summary>
		/// The form is disposed when the using block ends. HistoryFileList is refreshed only when
		/// the dialog returns OK, because that is the path that may have saved a new recent-list
		/// count.
		/// </summary>
		public static void ShowOptionWnd(EditorProj Proj)
		{
			using (OptionForm wnd = new OptionForm())
			{
				wnd.EditorProj = Proj;
				if (wnd.ShowDialog() == DialogResult.OK)
				{
					HistoryFileList.Instance.Refresh();
				}
			}
		}

		#region Event
		private void cbTxtFont_LostFocus(object sender, EventArgs e)
		{
			GComboBox setting = sender as GComboBox;
			if(setting!=null)
			{
				UpdateFontStyle(setting);
			}
		}

		/// <summary>
		/// Parses, clamps and writes the size back as normalized text. Unparsable text reverts to
		/// the previous size, and out-of-range numbers are pinned to the nearest bound.
		/// </summary>
		private void cbTxtboxFontSize_LostFocus(object sender, EventArgs e)
		{
			PrevTxtboxFontSize = GetNewFontSize(cbTxtboxFontSize.Text.Trim(), PrevTxtboxFontSize);
			cbTxtboxFontSize.Text = PrevTxtboxFontSize.ToString();
		}

		private void cbTxtFontSize_LostFocus(object sender, EventArgs e)
		{
			PrevTxtFontSize = GetNewFontSize(cbTxtFontSize.Text.Trim(), PrevTxtFontSize);
			cbTxtFontSize.Text = PrevTxtFontSize.ToString();
		}

		#endregion

		void Init()
		{
			generalConfig = Config.Instance.general;
			fontConfig = Config.Instance.font;
			updateConfig = Config.Instance.update;
		}

		/// <summary>
		/// Restores the General page controls only; nothing is stored until OK runs UpdateLastData.
		/// </summary>
		void ResetGeneralSetting()
		{
			chkShowStartpage.Checked = true;
			editListCount.Value = OptionsDefaultValue.defaultRecentListCount;
			cbPageLayout.SelectedItem = PageLayoutMode.Automatic;
			cbZoom.SelectedItem = ZoomMode.Automatic;
			chkMatchCase.Checked = false;
		}

		void ResetFontSetting()
		{
			ResetTextFont();
			ResetCommentFont();
			chkMatchCase.Checked = true;
		}

		/// <summary>
		/// Sets the default name first, then lets UpdateFontStyle match it to an available font and
		/// rebuild the style list before the size and colour are set.
		/// </summary>
		void ResetTextFont()
		{
			cbTxtboxFont.Text = OptionsDefaultValue.defaultTxtFont;
			UpdateFontStyle(cbTxtboxFont);
			cbTxtboxFontSize.Text = OptionsDefaultValue.defaultTxtFontSize.ToString();
			pnlTxtboxFontColor.BackColor = OptionsDefaultValue.defaultTxtColor;
		}

		void ResetCommentFont()
		{
			cbTxtFont.Text = OptionsDefaultValue.defaultCtFont;
			UpdateFontStyle(cbTxtFont);
			cbTxtFontSize.Text = OptionsDefaultValue.defaultCtFontSize.ToString();
			pnlTxtFontColor.BackColor = OptionsDefaultValue.defaultCtColor;
		}

		void ResetUpdatSetting()
		{
			cbUpdatePeriod.SelectedItem = UpdatePeriod.EveryDay;
		}

		/// <summary>
		/// Copies every control back into the config sections. float.Parse throws on non-numeric
		/// size text, and the layout and zoom casts are dereferenced without a null check, so each
		/// of those controls must hold a value. Only the update period is skipped when it is
		/// missing.
		/// </summary>
		void UpdateLastData()
		{
			generalConfig.ShowStartPage = chkShowStartpage.Checked;
			generalConfig.RecentListCount = editListCount.Value;
			PageLayoutMode NewLayoutMode = cbPageLayout.SelectedItem as PageLayoutMode;
			generalConfig.DefaultPageLayout = NewLayoutMode.index;
			ZoomMode NewZoomMode = cbZoom.SelectedItem as ZoomMode;
			generalConfig.DefaultZoom = NewZoomMode.index;
			generalConfig.MatchCase = chkMatchCase.Checked;

			fontConfig.TxtboxFont = cbTxtboxFont.Text.Trim();
			fontConfig.TxtboxFontSize = float.Parse(cbTxtboxFontSize.Text.Trim());
			FontMode TxtboxStyle = cbTxtboxStyle.SelectedItem as FontMode;
			fontConfig.TxtboxStyle = TxtboxStyle.index;
			// Only the RGB channels are stored; LoadSavedData rebuilds the colour from them, so
			// alpha is not kept.
			fontConfig.TxtboxColorR = pnlTxtboxFontColor.BackColor.R;
			fontConfig.TxtboxColorG = pnlTxtboxFontColor.BackColor.G;
			fontConfig.TxtboxColorB = pnlTxtboxFontColor.BackColor.B;

			fontConfig.TxtFont = cbTxtFont.Text;
			fontConfig.TxtFontSize = float.Parse(cbTxtFontSize.Text.Trim());
			FontMode TxtStyle = cbTxtStyle.SelectedItem as FontMode;
			fontConfig.TxtStyle = TxtStyle.index;
			fontConfig.TxtColorR = pnlTxtFontColor.BackColor.R;
			fontConfig.TxtColorG = pnlTxtFontColor.BackColor.G;
			fontConfig.TxtColorB = pnlTxtFontColor.BackColor.B;

			fontConfig.AutoMatchFont = chkMatchFont.Checked;

			UpdatePeriod period = cbUpdatePeriod.SelectedItem as UpdatePeriod;
			if (period != null)
			{
				updateConfig.UpdatePeriod = period.Period;
			}
		}

		void LoadSavedData()
		{
			chkShowStartpage.Checked = generalConfig.ShowStartPage;
			editListCount.Value = generalConfig.RecentListCount;
			PageLayoutMode RefLayoutMode;
			// A stored index with no matching mode leaves the combo's current selection unchanged.
			if(PageLayoutMode.All.TryGetValue(generalConfig.DefaultPageLayout, out RefLayoutMode))
			{
				cbPageLayout.SelectedItem = RefLayoutMode;
			}
			ZoomMode RefZoomMode;
			if (ZoomMode.All.TryGetValue(generalConfig.DefaultZoom, out RefZoomMode))
			{
				cbZoom.SelectedItem = RefZoomMode;
			}
			chkMatchCase.Checked = generalConfig.MatchCase;

			cbTxtboxFont.Text = fontConfig.TxtboxFont;
			// UpdateFontStyle rebuilds the style list and selects its first entry, so the saved
			// style must be applied after it, as the next lines do.
			UpdateFontStyle(cbTxtboxFont);
			cbTxtboxFontSize.Text = fontConfig.TxtboxFontSize.ToString();
			FontMode TxtboxStyle;
			// The result of TryGetValue is not checked; on a miss TxtboxStyle keeps its default
			// value and that value is assigned as the selection.
			FontMode.All.TryGetValue(fontConfig.TxtboxStyle, out TxtboxStyle);
			cbTxtboxStyle.SelectedItem = TxtboxStyle;
			pnlTxtboxFontColor.BackColor = Color.FromArgb(fontConfig.TxtboxColorR, fontConfig.TxtboxColorG, fontConfig.TxtboxColorB);

			cbTxtFont.Text = fontConfig.TxtFont;
			UpdateFontStyle(cbTxtFont);
			cbTxtFontSize.Text = fontConfig.TxtFontSize.ToString();
			FontMode TxtStyle;
			FontMode.All.TryGetValue(fontConfig.TxtStyle, out TxtStyle);
			cbTxtStyle.SelectedItem = TxtStyle;
			pnlTxtFontColor.BackColor = Color.FromArgb(fontConfig.TxtColorR, fontConfig.TxtColorG, fontConfig.TxtColorB);
			chkMatchFont.Checked = fontConfig.AutoMatchFont;

			UpdatePeriod period;
			if (UpdatePeriod.All.TryGetValue(updateConfig.UpdatePeriod, out period))
			{
				cbUpdatePeriod.SelectedItem = period;
			}
		}

		/// <summary>
		/// The lists are filled before LoadSavedData runs, so that the SelectedItem assignments
		/// there can find their items.
		/// </summary>
		public override void LoadData()
		{
			//Update
			foreach (UpdatePeriod period in UpdatePeriod.All.Values)
			{
				cbUpdatePeriod.Items.Add(period);
			}

			//Font
			float[] sizes = ShareDefine.GetFontSizeList();
			for (int i = 0; i < sizes.Length; i++)
			{
				cbTxtboxFontSize.Items.Add(sizes[i]);
				cbTxtFontSize.Items.Add(sizes[i]);
			}
			// The same font list feeds both name combos and is kept in fontList for the later
			// lookups.
			fontList = PdfDocument.GetFontList();
			if (fontList.Count > 0)
			{
				foreach (ClrFontData data in fontList)
				{
					cbTxtboxFont.Items.Add(data.FontName);
					cbTxtFont.Items.Add(data.FontName);
				}
			}

			//General
			foreach (PageLayoutMode layout in PageLayoutMode.All.Values)
			{
				cbPageLayout.Items.Add(layout);
			}

			foreach (ZoomMode zoom in ZoomMode.All.Values)
			{
				cbZoom.Items.Add(zoom);
			}
			LoadSavedData();
		}

		/// <summary>
		/// Resolves the typed name to an available font, trying the typed text, then the previous
		/// font for this row, then the first font in the list. If nothing resolves, the text is
		/// left as typed. Otherwise it writes the exact name back, rebuilds the style list and
		/// records the name as the new fallback.
		/// </summary>
		void UpdateFontStyle(GComboBox fs)
		{
			string defaultFont = fs == cbTxtboxFont ? PrevTxtboxFont : PrevTxtFont;

			ClrFontData data = GetNewFont(fs.Text.Trim(), defaultFont);
			if (data == null && fontList != null && fontList.Count > 0)
			{
				data = fontList[0];
			}
			if (data == null)
			{
				return;
			}
			fs.Text = data.FontName;
			SetFontStyle(data, fs);
			if (fs == cbTxtboxFont)
			{
				PrevTxtboxFont = data.FontName;
			}
			else
			{
				PrevTxtFont = data.FontName;	
			}
		}

		/// <summary>
		/// Matching is exact and case-sensitive on the trimmed name. A default name that is also
		/// missing yields null.
		/// </summary>
		ClrFontData GetNewFont(string newFont, string defaultFont)
		{
			string TextFontName = newFont.Trim();
			ClrFontData data = null;
			foreach (ClrFontData fd in fontList)
			{
				if (fd.FontName == TextFontName)
				{
					data = fd;
					break;
				}
			}
			if (data == null)
			{
				TextFontName = defaultFont.Trim();
				foreach (ClrFontData fd in fontList)
				{
					if (fd.FontName == TextFontName)
					{
						data = fd;
						break;
					}
				}
			}
			return data;
		}

		/// <summary>
		/// Lists only the styles the font supports, always in the order Regular, Bold, Italic,
		/// BoldItalic, and selects the first one.
		/// </summary>
		void SetFontStyle(ClrFontData data,GComboBox fs)
		{
			GComboBox cbStyle = fs == cbTxtboxFont ? cbTxtboxStyle : cbTxtStyle;
			cbStyle.Items.Clear();
			if (data.CanNormal)
			{
				cbStyle.Items.Add(FontMode.Regular);
			}
			if (data.CanBold)
			{
				cbStyle.Items.Add(FontMode.Bold);
			}
			if (data.CanItalic)
			{
				cbStyle.Items.Add(FontMode.Italic);
			}
			if (data.CanItalicBold)
			{
				cbStyle.Items.Add(FontMode.BoldItalic);
			}
			cbStyle.SelectedIndex = 0;
		}

		#region Event

		/// <summary>
		/// The order matters: the controls are copied into the config, the config is saved, and
		/// then the saved update period is passed to LiveUpdate. Setting DialogResult ends
		/// ShowDialog with OK.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			UpdateLastData();
			Config.Instance.Save();

			LiveUpdate.LiveUpdate.SetUpdatePeriod(Config.Instance.update.UpdatePeriod);

			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Closes without calling UpdateLastData, so the config keeps its loaded values.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnDefault_Click(object sender, EventArgs e)
		{
			switch (currentPageType)
			{
				case PageType.General:
					ResetGeneralSetting();
					break;

				case PageType.Font:
					ResetFontSetting();
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// The navigation items are added in the same order as the pages (General, Font, Update),
		/// so the selected index is used directly as the page index.
		/// </summary>
		private void lvNavigate_SelectedIndexChanged(object sender, EventArgs e)
		{
			mainPageControl.ActivePage = mainPageControl.Pages[lvNaviga.SelectedIndex];
		}

		/// <summary>
		/// Shared by both colour panels; the panel's BackColor is where the chosen colour is kept
		/// until UpdateLastData reads it. Cancelling the colour dialog keeps the old colour.
		/// </summary>
		private void pnlFontColor_Click(object sender, EventArgs e)
		{
			GPanel pnl = sender as GPanel;
			if (pnl != null)
			{
				using (ColorDialog dlg = new ColorDialog())
				{
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						pnl.BackColor = dlg.Color;
					}
				}
			}
		}

		/// <summary>
		/// The history is cleared at once, whether the dialog later ends with OK or Cancel.
		/// </summary>
		private void btnClearList_Click(object sender, EventArgs e)
		{
			if (MsgForm.ShowQuestion(ML.GetText("Info_RemoveAllHistory", "Are you sure you want to remove all items from the list?")) == DialogResult.Yes)
			{
                HistoryFileList.Instance.Clear();
			}
		}

		private void cbFont_SelectedIndexChanged(object sender, EventArgs e)
		{
			GComboBox fs = sender as GComboBox;
			if (fs != null)
			{
				UpdateFontStyle(fs);
			}
		}

		#endregion

		/// <summary>
		/// Taking the first and last entries as bounds assumes the size list is in ascending order.
		/// </summary>
		private void OptionForm_Load(object sender, EventArgs e)
		{
			navGeneral.Selected = true;
			float[] range = ShareDefine.GetFontSizeList();
			minFontSize = range[0];
			maxFontSize = range[range.Length - 1];
		}

		/// <summary>
		/// Wired to btnDefaultTxtboxFont and resets the textbox-font row; btnDefaultTxtFont is
		/// wired to btnDefaultCommFont_Click.
		/// </summary>
		private void btnDefaultTxtFont_Click(object sender, EventArgs e)
		{
			ResetTextFont();
		}

		private void btnDefaultCommFont_Click(object sender, EventArgs e)
		{
			ResetCommentFont();
		}

		/// <summary>
		/// Enter commits the size in the same way as losing focus does.
		/// </summary>
		private void cbTxtbFontSize_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				PrevTxtboxFontSize = GetNewFontSize(cbTxtboxFontSize.Text.Trim(), PrevTxtboxFontSize);
				cbTxtboxFontSize.Text = PrevTxtboxFontSize.ToString();
			}
		}

		private void cbTxtFontSize_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				PrevTxtFontSize = GetNewFontSize(cbTxtFontSize.Text.Trim(), PrevTxtFontSize);
				cbTxtFontSize.Text = PrevTxtFontSize.ToString();
			}
		}

		/// <summary>
		/// For example, with a range of 8 to 72, "100" gives 72, "4" gives 8 and "abc" gives
		/// defaultFontSize unchanged.
		/// </summary>
		float GetNewFontSize(string newFontSize,float defaultFontSize)
		{
			float NewSize;
			if (!float.TryParse(newFontSize.Trim(), out NewSize))
			{
				NewSize = defaultFontSize;
			}
			else
			{
				NewSize = NewSize > maxFontSize ? maxFontSize : NewSize < minFontSize ? minFontSize : NewSize;
			}
			return NewSize;
		}

		/// <summary>
		/// Unlike GetNewFont, this trims the list entries as well as the given name before
		/// comparing them.
		/// </summary>
		bool CheckFontExist(string fontName)
		{
			bool result = false;
			string FontName = fontName.Trim();
			foreach (ClrFontData fd in fontList)
			{
				if (fd.FontName.Trim() == FontName)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Records the picked size without rewriting the text, unlike the Enter and LostFocus
		/// handlers.
		/// </summary>
		private void cbTxtboxFontSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			PrevTxtboxFontSize = GetNewFontSize(cbTxtboxFontSize.Text.Trim(), PrevTxtboxFontSize);
		}

		private void cbTxtFontSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			PrevTxtFontSize = GetNewFontSize(cbTxtFontSize.Text.Trim(), PrevTxtFontSize);
		}

		/// <summary>
		/// Runs on every key, not only Enter.
		/// </summary>
		private void cbTxtboxFont_KeyDown(object sender, KeyEventArgs e)
		{
			UpdateFontStyle(cbTxtboxFont);
		}

		private void cbTxtFont_KeyDown(object sender, KeyEventArgs e)
		{
			UpdateFontStyle(cbTxtFont);
		}

		private void editListCount_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				isEnterEditing = true;
				SetEditListCount();
				isEnterEditing = false;
			}
		}

		private void editListCount_LostFocus(object sender, EventArgs e)
		{
			if (!isEnterEditing)
			{
				SetEditListCount();
			}
		}

		/// <summary>
		/// Falls back to the spin edit's current Value when the text does not parse.
		/// </summary>
		void SetEditListCount()
		{
			int value = GetNewEditCount(editListCount.Text.Trim(), editListCount.Value);
			editListCount.Value = value;
		}

		/// <summary>
		/// Clamps to the spin edit's own bounds. With the Maximum of 25 set in InitializeComponent,
		/// "40" gives 25.
		/// </summary>
		int GetNewEditCount(string newCount, int defaultCount)
		{
			int NewValue;
			if (!int.TryParse(newCount.Trim(), out NewValue))
			{
				NewValue = defaultCount;
			}
			else if(NewValue<editListCount.Minimum)
			{
				NewValue = editListCount.Minimum;
			}
			else if (NewValue > editListCount.Maximum)
			{
				NewValue = editListCount.Maximum;
			}
			return NewValue;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Container for designer components; Dispose releases it when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private GButton btnOk;
		private GButton btnCancel;
		private GButton btnDefault;
		private GWizardControl mainPageControl;
		private GWizardPage GeneralPage0;
		private GWizardPage FontPage0;
		private GWizardPage UpdatePage0;
		private GCheckBox chkMatchCase;
		private GComboBox cbZoom;
		private GComboBox cbPageLayout;
		private GLabel lblZoom;
		private GLabel lblLayout;
		private GButton btnClearList;
		private GSpinEdit editListCount;
		private GLabel lblRecentListCount;
		private GCheckBox chkShowStartpage;
		private GImage imgSeparator2;
		private GLabel lblSearch;
		private GLabel lblDisplay;
		private GImage imgSeparator0;
		private GLabel lblStartup;
		private GLabel lblTitle;
		private GImage imgIcon;
		private GImage imgSeparator1;
		private GComboBox cbUpdatePeriod;
		private GLabel gLabel4;
		private GImage gImage3;
		private GLabel gLabel3;
		private GLabel gLabel2;
		private GImage IconUpdate;
		private GLabel lblCtFontColor;
		private GLabel lblCtFontSize;
		private GLabel lblCtStyle;
		private GLabel lblCtFont;
		private GComboBox cbTxtFontSize;
		private GComboBox cbTxtStyle;
		private GComboBox cbTxtFont;
		private GPanel pnlTxtFontColor;
		private GPanel pnlTxtboxFontColor;
		private GComboBox cbTxtboxFontSize;
		private GComboBox cbTxtboxStyle;
		private GComboBox cbTxtboxFont;
		private GLabel lblTxtFontColor;
		private GLabel lblTxtFontSize;
		private GLabel lblTxtStyle;
		private GLabel lblTxtFont;
		private GLabel chkMatchFont0;
		private GCheckBox chkMatchFont;
		private GImage gImage7;
		private GLabel lblUnFont;
		private GLabel lblCtFormat;
		private GImage gImage6;
		private GLabel lblTxtFormat;
		private GLabel gLabel5;
		private GImage gImage5;
		private GImage gImage4;
		private GCustomListBox lvNaviga;
		private NavigateItem navGeneral;
		private NavigateItem navFont;
		private NavigateItem navUpdate;
		private GButton btnDefaultTxtFont;
		private GButton btnDefaultTxtboxFont;

		/// <summary>
		/// Builds the three pages and the navigation list. The font size combos limit input to 3
		/// characters, and editListCount allows at most 2 characters up to a Maximum of 25.
		/// btnCancel is registered as CancelButton, and btnDefault starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			btnOk = new GButton();
			btnCancel = new GButton();
			btnDefault = new GButton();
			mainPageControl = new GWizardControl();
			FontPage0 = new GWizardPage();
			lblCtFontColor = new GLabel();
			btnDefaultTxtFont = new GButton();
			btnDefaultTxtboxFont = new GButton();
			lblCtFontSize = new GLabel();
			lblCtStyle = new GLabel();
			lblCtFont = new GLabel();
			cbTxtFontSize = new GComboBox();
			cbTxtStyle = new GComboBox();
			cbTxtFont = new GComboBox();
			pnlTxtFontColor = new GPanel();
			pnlTxtboxFontColor = new GPanel();
			cbTxtboxFontSize = new GComboBox();
			cbTxtboxStyle = new GComboBox();
			cbTxtboxFont = new GComboBox();
			lblTxtFontColor = new GLabel();
			lblTxtFontSize = new GLabel();
			lblTxtStyle = new GLabel();
			lblTxtFont = new GLabel();
			chkMatchFont0 = new GLabel();
			chkMatchFont = new GCheckBox();
			gImage7 = new GImage();
			lblUnFont = new GLabel();
			lblCtFormat = new GLabel();
			gImage6 = new GImage();
			lblTxtFormat = new GLabel();
			gLabel5 = new GLabel();
			gImage5 = new GImage();
			gImage4 = new GImage();
			GeneralPage0 = new GWizardPage();
			chkMatchCase = new GCheckBox();
			cbZoom = new GComboBox();
			cbPageLayout = new GComboBox();
			lblZoom = new GLabel();
			lblLayout = new GLabel();
			btnClearList = new GButton();
			editListCount = new GSpinEdit();
			lblRecentListCount = new GLabel();
			chkShowStartpage = new GCheckBox();
			imgSeparator2 = new GImage();
			lblSearch = new GLabel();
			lblDisplay = new GLabel();
			imgSeparator0 = new GImage();
			lblStartup = new GLabel();
			lblTitle = new GLabel();
			imgIcon = new GImage();
			imgSeparator1 = new GImage();
			UpdatePage0 = new GWizardPage();
			cbUpdatePeriod = new GComboBox();
			gLabel4 = new GLabel();
			gImage3 = new GImage();
			gLabel3 = new GLabel();
			gLabel2 = new GLabel();
			IconUpdate = new GImage();
			lvNaviga = new GCustomListBox();
			navGeneral = new NavigateItem();
			navFont = new NavigateItem();
			navUpdate = new NavigateItem();
			((System.ComponentModel.ISupportInitialize)(mainPageControl)).BeginInit();
			mainPageControl.SuspendLayout();
			FontPage0.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(gImage7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gImage6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gImage5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gImage4)).BeginInit();
			GeneralPage0.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(imgSeparator2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(imgSeparator0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(imgIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(imgSeparator1)).BeginInit();
			UpdatePage0.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(gImage3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(IconUpdate)).BeginInit();
			lvNaviga.SuspendLayout();
			SuspendLayout();
			// 
			// btnOk
			// 
			btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOk.Location = new Point(483, 439);
			btnOk.Name = "btnOk";
			btnOk.Size = new Size(75, 23);
			btnOk.TabIndex = 5;
			btnOk.Text = "OK";
			btnOk.Click += new EventHandler(btnOk_Click);
			// 
			// btnCancel
			// 
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(564, 439);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(75, 23);
			btnCancel.TabIndex = 6;
			btnCancel.Text = "Cancel";
			btnCancel.Click += new EventHandler(btnCancel_Click);
			// 
			// btnDefault
			// 
			btnDefault.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btnDefault.Location = new Point(10, 439);
			btnDefault.Name = "btnDefault";
			btnDefault.Size = new Size(75, 23);
			btnDefault.TabIndex = 7;
			btnDefault.Text = "Default";
			btnDefault.Visible = false;
			btnDefault.Click += new EventHandler(btnDefault_Click);
			// 
			// mainPageControl
			// 
			mainPageControl.ActivePage = FontPage0;
			mainPageControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			mainPageControl.BorderStyle = BorderStyle.Fixed3D;
			mainPageControl.Location = new Point(119, 10);
			mainPageControl.Name = "mainPageControl";
			mainPageControl.Pages.Add(GeneralPage0);
			mainPageControl.Pages.Add(FontPage0);
			mainPageControl.Pages.Add(UpdatePage0);
			mainPageControl.Size = new Size(520, 416);
			mainPageControl.TabIndex = 0;
			mainPageControl.TabStop = true;
			// 
			// FontPage0
			// 
			FontPage0.GControls.Add(lblCtFontColor);
			FontPage0.GControls.Add(btnDefaultTxtFont);
			FontPage0.GControls.Add(btnDefaultTxtboxFont);
			FontPage0.GControls.Add(lblCtFontSize);
			FontPage0.GControls.Add(lblCtStyle);
			FontPage0.GControls.Add(lblCtFont);
			FontPage0.GControls.Add(cbTxtFontSize);
			FontPage0.GControls.Add(cbTxtStyle);
			FontPage0.GControls.Add(cbTxtFont);
			FontPage0.GControls.Add(pnlTxtFontColor);
			FontPage0.GControls.Add(pnlTxtboxFontColor);
			FontPage0.GControls.Add(cbTxtboxFontSize);
			FontPage0.GControls.Add(cbTxtboxStyle);
			FontPage0.GControls.Add(cbTxtboxFont);
			FontPage0.GControls.Add(lblTxtFontColor);
			FontPage0.GControls.Add(lblTxtFontSize);
			FontPage0.GControls.Add(lblTxtStyle);
			FontPage0.GControls.Add(lblTxtFont);
			FontPage0.GControls.Add(chkMatchFont0);
			FontPage0.GControls.Add(chkMatchFont);
			FontPage0.GControls.Add(gImage7);
			FontPage0.GControls.Add(lblUnFont);
			FontPage0.GControls.Add(lblCtFormat);
			FontPage0.GControls.Add(gImage6);
			FontPage0.GControls.Add(lblTxtFormat);
			FontPage0.GControls.Add(gLabel5);
			FontPage0.GControls.Add(gImage5);
			FontPage0.GControls.Add(gImage4);
			FontPage0.Location = new Point(2, 2);
			FontPage0.Name = "FontPage0";
			FontPage0.Size = new Size(516, 412);
			FontPage0.TabStop = false;
			// 
			// lblCtFontColor
			// 
			lblCtFontColor.AutoSize = true;
			lblCtFontColor.Location = new Point(194, 247);
			lblCtFontColor.Name = "lblCtFontColor";
			lblCtFontColor.Size = new Size(36, 13);
			lblCtFontColor.TabIndex = 0;
			lblCtFontColor.TabStop = false;
			lblCtFontColor.Text = "Color:";
			// 
			// btnDefaultTxtFont
			// 
			btnDefaultTxtFont.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btnDefaultTxtFont.Location = new Point(396, 247);
			btnDefaultTxtFont.Name = "btnDefaultTxtFont";
			btnDefaultTxtFont.Size = new Size(75, 23);
			btnDefaultTxtFont.TabIndex = 7;
			btnDefaultTxtFont.Text = "Default";
			btnDefaultTxtFont.Click += new EventHandler(btnDefaultCommFont_Click);
			// 
			// btnDefaultTxtboxFont
			// 
			btnDefaultTxtboxFont.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btnDefaultTxtboxFont.Location = new Point(396, 138);
			btnDefaultTxtboxFont.Name = "btnDefaultTxtboxFont";
			btnDefaultTxtboxFont.Size = new Size(75, 23);
			btnDefaultTxtboxFont.TabIndex = 7;
			btnDefaultTxtboxFont.Text = "Default";
			btnDefaultTxtboxFont.Click += new EventHandler(btnDefaultTxtFont_Click);
			// 
			// lblCtFontSize
			// 
			lblCtFontSize.AutoSize = true;
			lblCtFontSize.Location = new Point(200, 219);
			lblCtFontSize.Name = "lblCtFontSize";
			lblCtFontSize.Size = new Size(30, 13);
			lblCtFontSize.TabIndex = 0;
			lblCtFontSize.TabStop = false;
			lblCtFontSize.Text = "Size:";
			// 
			// lblCtStyle
			// 
			lblCtStyle.AutoSize = true;
			lblCtStyle.Location = new Point(27, 247);
			lblCtStyle.Name = "lblCtStyle";
			lblCtStyle.Size = new Size(35, 13);
			lblCtStyle.TabIndex = 0;
			lblCtStyle.TabStop = false;
			lblCtStyle.Text = "Style:";
			// 
			// lblCtFont
			// 
			lblCtFont.AutoSize = true;
			lblCtFont.Location = new Point(27, 219);
			lblCtFont.Name = "lblCtFont";
			lblCtFont.Size = new Size(33, 13);
			lblCtFont.TabIndex = 0;
			lblCtFont.TabStop = false;
			lblCtFont.Text = "Font:";
			// 
			// cbTxtFontSize
			// 
			cbTxtFontSize.Location = new Point(233, 214);
			cbTxtFontSize.MaxLength = 3;
			cbTxtFontSize.Name = "cbTxtFontSize";
			cbTxtFontSize.Size = new Size(102, 21);
			cbTxtFontSize.TabIndex = 18;
			cbTxtFontSize.TabStop = true;
			cbTxtFontSize.SelectedIndexChanged += new EventHandler(cbTxtFontSize_SelectedIndexChanged);
			cbTxtFontSize.KeyDown += new KeyEventHandler(cbTxtFontSize_KeyDown);
			// 
			// cbTxtStyle
			// 
			cbTxtStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			cbTxtStyle.Location = new Point(69, 244);
			cbTxtStyle.Name = "cbTxtStyle";
			cbTxtStyle.Size = new Size(102, 21);
			cbTxtStyle.TabIndex = 17;
			cbTxtStyle.TabStop = true;
			// 
			// cbTxtFont
			// 
			cbTxtFont.AutoCompleteMode = AutoCompleteMode.Suggest;
			cbTxtFont.AutoCompleteSource = GComboBoxAutoCompleteSource.ListItems;
			cbTxtFont.Location = new Point(69, 216);
			cbTxtFont.Name = "cbTxtFont";
			cbTxtFont.Size = new Size(102, 21);
			cbTxtFont.TabIndex = 13;
			cbTxtFont.TabStop = true;
			cbTxtFont.SelectedIndexChanged += new EventHandler(cbFont_SelectedIndexChanged);
			cbTxtFont.KeyDown += new KeyEventHandler(cbTxtFont_KeyDown);
			// 
			// pnlTxtFontColor
			// 
			pnlTxtFontColor.BorderStyle = BorderStyle.Fixed3D;
			pnlTxtFontColor.Location = new Point(236, 244);
			pnlTxtFontColor.Name = "pnlTxtFontColor";
			pnlTxtFontColor.Size = new Size(16, 16);
			pnlTxtFontColor.TabIndex = 0;
			pnlTxtFontColor.TabStop = false;
			pnlTxtFontColor.Click += new EventHandler(pnlFontColor_Click);
			// 
			// pnlTxtboxFontColor
			// 
			pnlTxtboxFontColor.BorderStyle = BorderStyle.Fixed3D;
			pnlTxtboxFontColor.Location = new Point(236, 135);
			pnlTxtboxFontColor.Name = "pnlTxtboxFontColor";
			pnlTxtboxFontColor.Size = new Size(16, 16);
			pnlTxtboxFontColor.TabIndex = 0;
			pnlTxtboxFontColor.TabStop = false;
			pnlTxtboxFontColor.Click += new EventHandler(pnlFontColor_Click);
			// 
			// cbTxtboxFontSize
			// 
			cbTxtboxFontSize.Location = new Point(233, 107);
			cbTxtboxFontSize.MaxLength = 3;
			cbTxtboxFontSize.Name = "cbTxtboxFontSize";
			cbTxtboxFontSize.Size = new Size(102, 21);
			cbTxtboxFontSize.TabIndex = 7;
			cbTxtboxFontSize.TabStop = true;
			cbTxtboxFontSize.SelectedIndexChanged += new EventHandler(cbTxtboxFontSize_SelectedIndexChanged);
			cbTxtboxFontSize.KeyDown += new KeyEventHandler(cbTxtbFontSize_KeyDown);
			// 
			// cbTxtboxStyle
			// 
			cbTxtboxStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			cbTxtboxStyle.Location = new Point(69, 135);
			cbTxtboxStyle.Name = "cbTxtboxStyle";
			cbTxtboxStyle.Size = new Size(102, 21);
			cbTxtboxStyle.TabIndex = 12;
			cbTxtboxStyle.TabStop = true;
			// 
			// cbTxtboxFont
			// 
			cbTxtboxFont.AutoCompleteMode = AutoCompleteMode.Suggest;
			cbTxtboxFont.Location = new Point(69, 107);
			cbTxtboxFont.Name = "cbTxtboxFont";
			cbTxtboxFont.Size = new Size(102, 21);
			cbTxtboxFont.TabIndex = 11;
			cbTxtboxFont.TabStop = true;
			cbTxtboxFont.SelectedIndexChanged += new EventHandler(cbFont_SelectedIndexChanged);
			cbTxtboxFont.KeyDown += new KeyEventHandler(cbTxtboxFont_KeyDown);
			// 
			// lblTxtFontColor
			// 
			lblTxtFontColor.AutoSize = true;
			lblTxtFontColor.Location = new Point(194, 138);
			lblTxtFontColor.Name = "lblTxtFontColor";
			lblTxtFontColor.Size = new Size(36, 13);
			lblTxtFontColor.TabIndex = 0;
			lblTxtFontColor.TabStop = false;
			lblTxtFontColor.Text = "Color:";
			// 
			// lblTxtFontSize
			// 
			lblTxtFontSize.AutoSize = true;
			lblTxtFontSize.Location = new Point(200, 110);
			lblTxtFontSize.Name = "lblTxtFontSize";
			lblTxtFontSize.Size = new Size(30, 13);
			lblTxtFontSize.TabIndex = 0;
			lblTxtFontSize.TabStop = false;
			lblTxtFontSize.Text = "Size:";
			// 
			// lblTxtStyle
			// 
			lblTxtStyle.AutoSize = true;
			lblTxtStyle.Location = new Point(27, 138);
			lblTxtStyle.Name = "lblTxtStyle";
			lblTxtStyle.Size = new Size(35, 13);
			lblTxtStyle.TabIndex = 0;
			lblTxtStyle.TabStop = false;
			lblTxtStyle.Text = "Style:";
			// 
			// lblTxtFont
			// 
			lblTxtFont.AutoSize = true;
			lblTxtFont.Location = new Point(27, 110);
			lblTxtFont.Name = "lblTxtFont";
			lblTxtFont.Size = new Size(33, 13);
			lblTxtFont.TabIndex = 0;
			lblTxtFont.TabStop = false;
			lblTxtFont.Text = "Font:";
			// 
			// chkMatchFont0
			// 
			chkMatchFont0.AutoSize = true;
			chkMatchFont0.Location = new Point(49, 345);
			chkMatchFont0.Name = "chkMatchFont0";
			chkMatchFont0.Size = new Size(81, 13);
			chkMatchFont0.TabIndex = 0;
			chkMatchFont0.TabStop = false;
			chkMatchFont0.Text = "editing the text";
			// 
			// chkMatchFont
			// 
			chkMatchFont.AutoSize = true;
			chkMatchFont.Location = new Point(30, 325);
			chkMatchFont.Name = "chkMatchFont";
			chkMatchFont.Size = new Size(385, 17);
			chkMatchFont.TabIndex = 32;
			chkMatchFont.TabStop = true;
			chkMatchFont.Text = "Automatically match the unavailable system font with the similar font when";
			// 
			// gImage7
			// 
			gImage7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			gImage7.Location = new Point(15, 306);
			gImage7.Name = "gImage7";
			gImage7.Size = new Size(486, 2);
			gImage7.SkinName = "OptionSeparator";
			gImage7.TabIndex = 0;
			gImage7.TabStop = false;
			// 
			// lblUnFont
			// 
			lblUnFont.AutoSize = true;
			lblUnFont.Location = new Point(21, 287);
			lblUnFont.Name = "lblUnFont";
			lblUnFont.Size = new Size(87, 13);
			lblUnFont.TabIndex = 0;
			lblUnFont.TabStop = false;
			lblUnFont.Text = "Unavailable Font";
			// 
			// lblCtFormat
			// 
			lblCtFormat.AutoSize = true;
			lblCtFormat.Location = new Point(21, 177);
			lblCtFormat.Name = "lblCtFormat";
			lblCtFormat.Size = new Size(92, 13);
			lblCtFormat.TabIndex = 0;
			lblCtFormat.TabStop = false;
			lblCtFormat.Text = "Default Text Font";
			// 
			// gImage6
			// 
			gImage6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			gImage6.Location = new Point(15, 90);
			gImage6.Name = "gImage6";
			gImage6.Size = new Size(486, 2);
			gImage6.SkinName = "OptionSeparator";
			gImage6.TabIndex = 0;
			gImage6.TabStop = false;
			// 
			// lblTxtFormat
			// 
			lblTxtFormat.AutoSize = true;
			lblTxtFormat.Location = new Point(21, 71);
			lblTxtFormat.Name = "lblTxtFormat";
			lblTxtFormat.Size = new Size(110, 13);
			lblTxtFormat.TabIndex = 0;
			lblTxtFormat.TabStop = false;
			lblTxtFormat.Text = "Default Textbox Font";
			// 
			// gLabel5
			// 
			gLabel5.AutoSize = true;
			gLabel5.Location = new Point(66, 27);
			gLabel5.Name = "gLabel5";
			gLabel5.Size = new Size(69, 13);
			gLabel5.TabIndex = 0;
			gLabel5.TabStop = false;
			gLabel5.Text = "Font Options";
			// 
			// gImage5
			// 
			gImage5.Location = new Point(29, 11);
			gImage5.Name = "gImage5";
			gImage5.Size = new Size(32, 32);
			gImage5.SkinName = "IconFont";
			gImage5.TabIndex = 0;
			gImage5.TabStop = false;
			// 
			// gImage4
			// 
			gImage4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			gImage4.Location = new Point(15, 196);
			gImage4.Name = "gImage4";
			gImage4.Size = new Size(486, 2);
			gImage4.SkinName = "OptionSeparator";
			gImage4.TabIndex = 0;
			gImage4.TabStop = false;
			// 
			// GeneralPage0
			// 
			GeneralPage0.GControls.Add(chkMatchCase);
			GeneralPage0.GControls.Add(cbZoom);
			GeneralPage0.GControls.Add(cbPageLayout);
			GeneralPage0.GControls.Add(lblZoom);
			GeneralPage0.GControls.Add(lblLayout);
			GeneralPage0.GControls.Add(btnClearList);
			GeneralPage0.GControls.Add(editListCount);
			GeneralPage0.GControls.Add(lblRecentListCount);
			GeneralPage0.GControls.Add(chkShowStartpage);
			GeneralPage0.GControls.Add(imgSeparator2);
			GeneralPage0.GControls.Add(lblSearch);
			GeneralPage0.GControls.Add(lblDisplay);
			GeneralPage0.GControls.Add(imgSeparator0);
			GeneralPage0.GControls.Add(lblStartup);
			GeneralPage0.GControls.Add(lblTitle);
			GeneralPage0.GControls.Add(imgIcon);
			GeneralPage0.GControls.Add(imgSeparator1);
			GeneralPage0.Location = new Point(2, 2);
			GeneralPage0.Name = "GeneralPage0";
			GeneralPage0.Size = new Size(516, 412);
			GeneralPage0.TabStop = false;
			// 
			// chkMatchCase
			// 
			chkMatchCase.AutoSize = true;
			chkMatchCase.Location = new Point(30, 325);
			chkMatchCase.Name = "chkMatchCase";
			chkMatchCase.Size = new Size(81, 17);
			chkMatchCase.TabIndex = 6;
			chkMatchCase.TabStop = true;
			chkMatchCase.Text = "Match case";
			// 
			// cbZoom
			// 
			cbZoom.DropDownStyle = ComboBoxStyle.DropDownList;
			cbZoom.Location = new Point(108, 245);
			cbZoom.Name = "cbZoom";
			cbZoom.Size = new Size(133, 21);
			cbZoom.TabIndex = 5;
			cbZoom.TabStop = true;
			// 
			// cbPageLayout
			// 
			cbPageLayout.DropDownStyle = ComboBoxStyle.DropDownList;
			cbPageLayout.Location = new Point(142, 218);
			cbPageLayout.Name = "cbPageLayout";
			cbPageLayout.Size = new Size(133, 21);
			cbPageLayout.TabIndex = 8;
			cbPageLayout.TabStop = true;
			// 
			// lblZoom
			// 
			lblZoom.AutoSize = true;
			lblZoom.Location = new Point(27, 250);
			lblZoom.Name = "lblZoom";
			lblZoom.Size = new Size(75, 13);
			lblZoom.TabIndex = 0;
			lblZoom.TabStop = false;
			lblZoom.Text = "Default Zoom:";
			// 
			// lblLayout
			// 
			lblLayout.AutoSize = true;
			lblLayout.Location = new Point(27, 222);
			lblLayout.Name = "lblLayout";
			lblLayout.Size = new Size(109, 13);
			lblLayout.TabIndex = 0;
			lblLayout.TabStop = false;
			lblLayout.Text = "Default Page Layout:";
			// 
			// btnClearList
			// 
			btnClearList.Location = new Point(246, 136);
			btnClearList.Name = "btnClearList";
			btnClearList.Size = new Size(75, 23);
			btnClearList.TabIndex = 1;
			btnClearList.Text = "Clear list";
			btnClearList.Click += new EventHandler(btnClearList_Click);
			// 
			// editListCount
			// 
			editListCount.ButtonWidth = 17;
			editListCount.Location = new Point(198, 137);
			editListCount.Maximum = 25;
			editListCount.MaxLength = 2;
			editListCount.Name = "editListCount";
			editListCount.Padding = new Padding(0, 0, 0, -2);
			editListCount.Size = new Size(41, 18);
			editListCount.TabIndex = 4;
			editListCount.TabStop = true;
			editListCount.KeyDown += new KeyEventHandler(editListCount_KeyDown);
			// 
			// lblRecentListCount
			// 
			lblRecentListCount.AutoSize = true;
			lblRecentListCount.Location = new Point(27, 139);
			lblRecentListCount.Name = "lblRecentListCount";
			lblRecentListCount.Size = new Size(159, 13);
			lblRecentListCount.TabIndex = 0;
			lblRecentListCount.TabStop = false;
			lblRecentListCount.Text = "Documents in recently used list:";
			// 
			// chkShowStartpage
			// 
			chkShowStartpage.AutoSize = true;
			chkShowStartpage.Location = new Point(30, 106);
			chkShowStartpage.Name = "chkShowStartpage";
			chkShowStartpage.Size = new Size(106, 17);
			chkShowStartpage.TabIndex = 9;
			chkShowStartpage.TabStop = true;
			chkShowStartpage.Text = "Show start page";
			// 
			// imgSeparator2
			// 
			imgSeparator2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			imgSeparator2.Location = new Point(15, 306);
			imgSeparator2.Name = "imgSeparator2";
			imgSeparator2.Size = new Size(490, 2);
			imgSeparator2.SkinName = "OptionSeparator";
			imgSeparator2.TabIndex = 0;
			imgSeparator2.TabStop = false;
			// 
			// lblSearch
			// 
			lblSearch.AutoSize = true;
			lblSearch.Location = new Point(21, 287);
			lblSearch.Name = "lblSearch";
			lblSearch.Size = new Size(40, 13);
			lblSearch.TabIndex = 0;
			lblSearch.TabStop = false;
			lblSearch.Text = "Search";
			// 
			// lblDisplay
			// 
			lblDisplay.AutoSize = true;
			lblDisplay.Location = new Point(21, 177);
			lblDisplay.Name = "lblDisplay";
			lblDisplay.Size = new Size(41, 13);
			lblDisplay.TabIndex = 0;
			lblDisplay.TabStop = false;
			lblDisplay.Text = "Display";
			// 
			// imgSeparator0
			// 
			imgSeparator0.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			imgSeparator0.Location = new Point(15, 90);
			imgSeparator0.Name = "imgSeparator0";
			imgSeparator0.Size = new Size(490, 2);
			imgSeparator0.SkinName = "OptionSeparator";
			imgSeparator0.TabIndex = 0;
			imgSeparator0.TabStop = false;
			// 
			// lblStartup
			// 
			lblStartup.AutoSize = true;
			lblStartup.Location = new Point(21, 71);
			lblStartup.Name = "lblStartup";
			lblStartup.Size = new Size(43, 13);
			lblStartup.TabIndex = 0;
			lblStartup.TabStop = false;
			lblStartup.Text = "Startup";
			// 
			// lblTitle
			// 
			lblTitle.AutoSize = true;
			lblTitle.Location = new Point(66, 27);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new Size(84, 13);
			lblTitle.TabIndex = 0;
			lblTitle.TabStop = false;
			lblTitle.Text = "General Options";
			// 
			// imgIcon
			// 
			imgIcon.Location = new Point(29, 11);
			imgIcon.Name = "imgIcon";
			imgIcon.Size = new Size(32, 32);
			imgIcon.SkinName = "IconGeneral";
			imgIcon.TabIndex = 0;
			imgIcon.TabStop = false;
			// 
			// imgSeparator1
			// 
			imgSeparator1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			imgSeparator1.Location = new Point(15, 196);
			imgSeparator1.Name = "imgSeparator1";
			imgSeparator1.Size = new Size(490, 2);
			imgSeparator1.SkinName = "OptionSeparator";
			imgSeparator1.TabIndex = 0;
			imgSeparator1.TabStop = false;
			// 
			// UpdatePage0
			// 
			UpdatePage0.GControls.Add(cbUpdatePeriod);
			UpdatePage0.GControls.Add(gLabel4);
			UpdatePage0.GControls.Add(gImage3);
			UpdatePage0.GControls.Add(gLabel3);
			UpdatePage0.GControls.Add(gLabel2);
			UpdatePage0.GControls.Add(IconUpdate);
			UpdatePage0.Location = new Point(2, 2);
			UpdatePage0.Name = "UpdatePage0";
			UpdatePage0.Size = new Size(516, 412);
			UpdatePage0.TabStop = false;
			// 
			// cbUpdatePeriod
			// 
			cbUpdatePeriod.DropDownStyle = ComboBoxStyle.DropDownList;
			cbUpdatePeriod.Location = new Point(219, 108);
			cbUpdatePeriod.Name = "cbUpdatePeriod";
			cbUpdatePeriod.Size = new Size(109, 21);
			cbUpdatePeriod.TabIndex = 3;
			cbUpdatePeriod.TabStop = true;
			// 
			// gLabel4
			// 
			gLabel4.AutoSize = true;
			gLabel4.Location = new Point(44, 111);
			gLabel4.Name = "gLabel4";
			gLabel4.Size = new Size(165, 13);
			gLabel4.TabIndex = 0;
			gLabel4.TabStop = false;
			gLabel4.Text = "Check for updates automatically:";
			// 
			// gImage3
			// 
			gImage3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			gImage3.Location = new Point(15, 90);
			gImage3.Name = "gImage3";
			gImage3.Size = new Size(486, 2);
			gImage3.SkinName = "OptionSeparator";
			gImage3.TabIndex = 0;
			gImage3.TabStop = false;
			// 
			// gLabel3
			// 
			gLabel3.AutoSize = true;
			gLabel3.Location = new Point(21, 71);
			gLabel3.Name = "gLabel3";
			gLabel3.Size = new Size(68, 13);
			gLabel3.TabIndex = 0;
			gLabel3.TabStop = false;
			gLabel3.Text = "Auto Update";
			// 
			// gLabel2
			// 
			gLabel2.AutoSize = true;
			gLabel2.Location = new Point(66, 27);
			gLabel2.Name = "gLabel2";
			gLabel2.Size = new Size(82, 13);
			gLabel2.TabIndex = 0;
			gLabel2.TabStop = false;
			gLabel2.Text = "Update Options";
			// 
			// IconUpdate
			// 
			IconUpdate.Location = new Point(29, 11);
			IconUpdate.Name = "IconUpdate";
			IconUpdate.Size = new Size(32, 32);
			IconUpdate.SkinName = "IconUpdate";
			IconUpdate.TabIndex = 0;
			IconUpdate.TabStop = false;
			// 
			// lvNaviga
			// 
			lvNaviga.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lvNaviga.CanClickRemoveSelection = false;
			lvNaviga.Items.AddRange(new GCustomListItem[] { navGeneral, navFont, navUpdate });
			lvNaviga.Location = new Point(10, 10);
			lvNaviga.Name = "lvNaviga";
			lvNaviga.Padding = new Padding(5, 5, 5, 0);
			lvNaviga.Size = new Size(106, 416);
			lvNaviga.TabIndex = 8;
			lvNaviga.TabStop = true;
			lvNaviga.SelectedIndexChanged += new EventHandler(lvNavigate_SelectedIndexChanged);
			// 
			// navGeneral
			// 
			navGeneral.BackgroundSkin = "NavigationBKG";
			navGeneral.Location = new Point(7, 7);
			navGeneral.Name = "navGeneral";
			navGeneral.Padding = new Padding(15, 0, 0, 0);
			navGeneral.Size = new Size(92, 30);
			navGeneral.TabIndex = 0;
			navGeneral.TabStop = false;
			navGeneral.Title = "General";
			// 
			// navFont
			// 
			navFont.BackgroundSkin = "NavigationBKG";
			navFont.Location = new Point(7, 37);
			navFont.Name = "navFont";
			navFont.Padding = new Padding(15, 0, 0, 0);
			navFont.Size = new Size(92, 30);
			navFont.TabIndex = 0;
			navFont.TabStop = false;
			navFont.Title = "Font";
			// 
			// navUpdate
			// 
			navUpdate.BackgroundSkin = "NavigationBKG";
			navUpdate.Location = new Point(7, 67);
			navUpdate.Name = "navUpdate";
			navUpdate.Padding = new Padding(15, 0, 0, 0);
			navUpdate.Size = new Size(92, 30);
			navUpdate.TabIndex = 0;
			navUpdate.TabStop = false;
			navUpdate.Title = "Update";
			// 
			// OptionForm
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			CancelButton = btnCancel;
			ClientSize = new Size(649, 475);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			GControls.Add(btnCancel);
			GControls.Add(btnDefault);
			GControls.Add(btnOk);
			GControls.Add(mainPageControl);
			GControls.Add(lvNaviga);
			KeyPreview = true;
			Name = "OptionForm";
			ShowIcon = false;
			Text = "Options";
			Load += new EventHandler(OptionForm_Load);
			((System.ComponentModel.ISupportInitialize)(mainPageControl)).EndInit();
			mainPageControl.ResumeLayout(false);
			FontPage0.ResumeLayout(false);
			FontPage0.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(gImage7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gImage6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gImage5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gImage4)).EndInit();
			GeneralPage0.ResumeLayout(false);
			GeneralPage0.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(imgSeparator2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(imgSeparator0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(imgIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(imgSeparator1)).EndInit();
			UpdatePage0.ResumeLayout(false);
			UpdatePage0.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(gImage3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(IconUpdate)).EndInit();
			lvNaviga.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion
	}
}
