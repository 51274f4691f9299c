using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using nsPDFEditor_CLR;
using PdfEditor.Base;
using PdfEditor.BLL;
using WUL.Ctrls;
using WUL.Localization;

namespace PdfEditor.Forms
{
    /// <summary>
    /// Text or image watermark dialog with a preview of the current page. Adds a watermark, or
    /// replaces all the document's watermarks with the new one, through the document's
    /// LibWatermarkMgr; also deletes them all.
    /// </summary>
    public class WatermarkForm : BaseDialogForm
    {
        /// <summary>
        /// Sets the title and whether OldWatermarks lists the document's watermarks.
        /// </summary>
        private readonly bool replace;
        private Color textColor = Color.Black;
        private Image image;

        private GRadioButton rbText, rbImage;
        private GEdit edtText, edtImage;
        private GComboBox cbFont, cbVertical, cbHorizontal;
        private GSpinEdit spinFontSize, spinRotation, spinOpacity, spinScale, spinFrom, spinTo;
        private GButton btnColor, btnBrowse, btnOk, btnCancel;
        private GCheckBox chkBehind;
        private PictureBox picPreview;

        private WatermarkForm(EditorProj proj, bool replace)
        {
            this.EditorProj = proj;
            this.replace = replace;
            // A fresh WatermarkInfo supplies the controls' starting values.
            WatermarkInfo info = new WatermarkInfo();
            int pageCount = proj.Document.PageCount;
            this.SuspendLayout();
            this.rbText = this.Place(new GRadioButton(), 12, 14, 80, ML.GetText("Info_WmText", "Text:"));
            this.edtText = this.Place(new GEdit(), 96, 12, 250, "");
            this.Place(new GLabel(), 30, 44, 60, ML.GetText("Info_WmFont", "Font:"));
            this.cbFont = this.Place(new GComboBox(), 96, 40, 150, "");
            this.spinFontSize = this.PlaceSpin(252, 40, 1, 500, (int)info.FontSize);
            this.btnColor = this.Place(new GButton(), 316, 39, 30, "");
            this.rbImage = this.Place(new GRadioButton(), 12, 76, 80, ML.GetText("Info_WmImage", "Image:"));
            this.edtImage = this.Place(new GEdit(), 96, 74, 170, "");
            this.btnBrowse = this.Place(new GButton(), 271, 73, 75, ML.GetText("Info_Browse", "Browse..."));
            this.Place(new GLabel(), 12, 114, 80, ML.GetText("Info_WmRotation", "Rotation:"));
            this.spinRotation = this.PlaceSpin(96, 110, -180, 180, info.Rotation);
            this.Place(new GLabel(), 180, 114, 80, ML.GetText("Info_WmOpacity", "Opacity %:"));
            this.spinOpacity = this.PlaceSpin(276, 110, 0, 100, info.Opacity);
            this.Place(new GLabel(), 12, 144, 80, ML.GetText("Info_WmScale", "Scale %:"));
            this.spinScale = this.PlaceSpin(96, 140, 1, 100, info.RelativeScale);
            this.chkBehind = this.Place(new GCheckBox(), 180, 142, 166, ML.GetText("Info_WmBehind", "Behind page content"));
            this.Place(new GLabel(), 12, 174, 80, ML.GetText("Info_WmPosition", "Position:"));
            this.cbVertical = this.Place(new GComboBox(), 96, 170, 120, "");
            this.cbHorizontal = this.Place(new GComboBox(), 226, 170, 120, "");
            this.Place(new GLabel(), 12, 204, 80, ML.GetText("Info_WmPages", "Pages from:"));
            // Both page spins run 1 to pageCount; by default the whole document is covered.
            this.spinFrom = this.PlaceSpin(96, 200, 1, pageCount, 1);
            this.Place(new GLabel(), 180, 204, 30, ML.GetText("Info_WmTo", "to:"));
            this.spinTo = this.PlaceSpin(276, 200, 1, pageCount, pageCount);
            // DialogResult.None keeps the dialog open on OK; btnOk_Click sets OK only once the
            // settings are complete.
            this.btnOk = this.PlaceButton(390, 280, ML.GetText("Info_OK", "&OK"), DialogResult.None);
            this.btnCancel = this.PlaceButton(471, 280, ML.GetText("Info_Cancel", "&Cancel"), DialogResult.Cancel);
            this.picPreview = this.Place(new PictureBox(), 366, 12, 180, "");
            this.picPreview.Height = 250;
            this.picPreview.BorderStyle = BorderStyle.FixedSingle;
            this.picPreview.SizeMode = PictureBoxSizeMode.CenterImage;
            this.edtImage.ReadOnly = true;
            this.cbFont.DropDownStyle = this.cbVertical.DropDownStyle = this.cbHorizontal.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (FontFamily family in FontFamily.Families)
                this.cbFont.Items.Add(family.Name);
            int font = this.cbFont.Items.IndexOf(info.FontFamilyName);
            // Falls back to the generic sans serif name when the default family is missing;
            // Math.Max turns a second miss (-1) into the first font.
            this.cbFont.SelectedIndex = Math.Max(0, font >= 0 ? font : this.cbFont.Items.IndexOf(FontFamily.GenericSansSerif.Name));
            this.cbVertical.Items.AddRange(new object[] { ML.GetText("Info_Top", "Top"), ML.GetText("Info_Center", "Center"), ML.GetText("Info_Bottom", "Bottom") });
            this.cbHorizontal.Items.AddRange(new object[] { ML.GetText("Info_Left", "Left"), ML.GetText("Info_Center", "Center"), ML.GetText("Info_Right", "Right") });
            // The list runs Top, Center, Bottom, and 2 - value maps onto it: VerticalAlign 0
            // selects Bottom (index 2) and 2 selects Top.
            this.cbVertical.SelectedIndex = 2 - info.VerticalAlign;
            this.cbHorizontal.SelectedIndex = info.HorizontalAlign;
            this.chkBehind.Checked = info.AppearBehind;
            this.btnColor.BackColor = textColor;
            this.rbText.Checked = true;
            this.btnOk.Click += new EventHandler(btnOk_Click);
            this.btnColor.Click += new EventHandler(btnColor_Click);
            this.btnBrowse.Click += new EventHandler(btnBrowse_Click);
            // Hooked after the starting values are set, so setup raises no preview. Radio buttons
            // and the check box report through Click, spins through ValueChanged.
            foreach (Control c in this.Controls)
            {
                c.TextChanged += new EventHandler(Settings_Changed);
                if (c is GRadioButton || c is GCheckBox)
                    ((ButtonBase)c).Click += new EventHandler(Settings_Changed);
                else if (c is GSpinEdit)
                    ((GSpinEdit)c).ValueChanged += new EventHandler(Settings_Changed);
            }
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(558, 316);
            this.Name = "WatermarkForm";
            this.Text = replace ? ML.GetText("Info_ReplaceWatermark", "Replace Watermark") : ML.GetText("Info_AddWatermark", "Add Watermark");
            this.ResumeLayout(false);
        }

        public static bool AddNewWaterwork(EditorProj proj)
        {
            return ShowWatermarkForm(proj, false);
        }

        public static bool RepalceWatermark(EditorProj proj)
        {
            // HasWatermark shows a message and stops here when the document has none.
            return HasWatermark(proj) && ShowWatermarkForm(proj, true);
        }

        public static bool DeleteAllWatermark(EditorProj proj)
        {
            // Short-circuits: no question without watermarks, and DeleteAll runs only after Yes.
            return HasWatermark(proj)
                && MsgForm.ShowQuestion(ML.GetText("Info_DeleteAllWatermark", "Do you want to delete all watermarks of the document?")) == DialogResult.Yes
                && proj.Document.WatermarkMgr.DeleteAll();
        }

        private static bool HasWatermark(EditorProj proj)
        {
            if (proj.Document.WatermarkMgr.Count > 0)
                return true;
            MsgForm.ShowMsg(ML.GetText("Info_NoWatermark", "The document has no watermark."));
            return false;
        }

        private static bool ShowWatermarkForm(EditorProj proj, bool replace)
        {
            using (WatermarkForm form = new WatermarkForm(proj, replace))
            {
                if (form.ShowDialog(Form.ActiveForm) != DialogResult.OK)
                    return false;
                LibWatermarkMgr mgr = proj.Document.WatermarkMgr;
                // GetInfo is not null here, because OK is set only after btnOk_Click found it
                // non-null.
                ClrWatermark watermark = LibWatermarkMgr.InfoToClr(mgr, form.GetInfo());
                // A replace passes every current watermark as the ones to replace.
                return replace ? mgr.Replace(form.OldWatermarks(), watermark) : mgr.Add(watermark);
            }
        }

        /// <summary>
        /// The settings as shown; null while the chosen kind has no text or image yet.
        /// </summary>
        private WatermarkInfo GetInfo()
        {
            WatermarkInfo info = new WatermarkInfo();
            if (rbText.Checked)
            {
                // Whitespace-only text counts as empty; otherwise the text is kept as typed.
                if (edtText.Text.Trim().Length == 0)
                    return null;
                info.ElementType = ClrWaterElementType.Text;
                info.Text = edtText.Text;
                info.FontFamilyName = (string)cbFont.SelectedItem;
                info.FontSize = (int)spinFontSize.Value;
                info.FontStyle = FontStyle.Regular;
                info.TextColor = textColor;
            }
            else
            {
                if (image == null)
                    return null;
                info.ElementType = ClrWaterElementType.Html;
                info.Image = image;
                info.ImageFileName = edtImage.Text;
            }
            info.Rotation = (int)spinRotation.Value;
            info.Opacity = (int)spinOpacity.Value;
            info.RelativeScale = (int)spinScale.Value;
            info.AppearBehind = chkBehind.Checked;
            // Inverse of the constructor's mapping: Bottom (index 2) gives 0.
            info.VerticalAlign = 2 - cbVertical.SelectedIndex;
            info.HorizontalAlign = cbHorizontal.SelectedIndex;
            // The range may be entered backwards: from 5 to 2 becomes pages 2 to 5.
            info.BeginPage = Math.Min((int)spinFrom.Value, (int)spinTo.Value);
            info.EndPage = Math.Max((int)spinFrom.Value, (int)spinTo.Value);
            return info;
        }

        /// <summary>
        /// The watermarks a replace takes away: all of the document's.
        /// </summary>
        private List<ClrWatermark> OldWatermarks()
        {
            List<ClrWatermark> list = new List<ClrWatermark>();
            // Add mode returns an empty list, so Preview gets no existing watermarks.
            if (replace)
            {
                for (int i = 0; i < EditorProj.Document.WatermarkMgr.Count; i++)
                    list.Add(EditorProj.Document.WatermarkMgr[i]);
            }
            return list;
        }

        /// <summary>
        /// Renders the current page, fitted to the preview box, as it would look with the
        /// watermark.
        /// </summary>
        private void UpdatePreview()
        {
            // The old preview is dropped before any early return, so incomplete settings leave the
            // box empty instead of showing a stale page.
            Image old = picPreview.Image;
            picPreview.Image = null;
            if (old != null)
                old.Dispose();
            LibWatermarkMgr mgr = EditorProj.Document.WatermarkMgr;
            WatermarkInfo info = GetInfo();
            LibPdfPage page = EditorProj.CurPage;
            if (info == null || page == null)
                return;
            // Minus 2 for the one-pixel border on each side, and the smaller ratio keeps the whole
            // page visible. A 180 x 250 box and a 612 x 792 page give min(178/612, 248/792) ≈
            // 0.291, about 178 x 230.
            float scale = Math.Min((float)(picPreview.Width - 2) / page.PageSize.Width, (float)(picPreview.Height - 2) / page.PageSize.Height);
            ClrRenderBitmap bitmap = mgr.Preview(LibWatermarkMgr.InfoToClr(mgr, info), OldWatermarks(), page.ClrPage,
                new ClrRect(0, 0, page.PageSize.Width * scale, page.PageSize.Height * scale), 0, LibPdfPage.DefaultDpi * scale);
            if (bitmap != null)
                picPreview.Image = bitmap.Bitmap;
        }

        private void Settings_Changed(object sender, EventArgs e)
        {
            bool text = rbText.Checked;
            edtText.Enabled = cbFont.Enabled = spinFontSize.Enabled = btnColor.Enabled = text;
            btnBrowse.Enabled = !text;
            // Before the handle exists only the enabled states change; OnShown builds the first
            // preview.
            if (IsHandleCreated)
                UpdatePreview();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Runs the handler once, since the starting values were set before it was hooked.
            Settings_Changed(this, e);
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = textColor;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // GetInfo reads the field; the button only shows the colour.
                    textColor = btnColor.BackColor = dlg.Color;
                    UpdatePreview();
                }
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = ML.GetText("Info_ImageFilter", "Image Files|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff");
                dlg.InitialDirectory = AppSetting.Insance.DefaultImageFolder;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    // Image.FromStream needs its stream for the image's lifetime, so the bytes go
                    // into a MemoryStream left open rather than keeping the file open.
                    image = Image.FromStream(new MemoryStream(File.ReadAllBytes(dlg.FileName)));
                }
                catch (Exception ex)
                {
                    // A failed load keeps the previous image, path and remembered folder.
                    MsgForm.ShowError(this, ex.Message);
                    return;
                }
                AppSetting.Insance.DefaultImageFolder = Path.GetDirectoryName(dlg.FileName);
                // Set after image, so the TextChanged it raises previews the new image.
                edtImage.Text = dlg.FileName;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (GetInfo() == null)
            {
                MsgForm.ShowWarning(this, rbText.Checked ? ML.GetText("Info_WmNoText", "Please enter the watermark text.")
                    : ML.GetText("Info_WmNoImage", "Please choose the watermark image."));
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
