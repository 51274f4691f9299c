/*
 * Builds its controls in code with the ControlLayout helpers, fills them from the annotation when
 * it is a MarkupAnnotation, and enables only the fields its kind uses. Both colour buttons share
 * one click handler, which tells them apart by sender. OK runs SaveData, which writes back only
 * the enabled fields; Cancel or Esc closes without writing. For any other annotation every field
 * stays disabled, so only OK and Cancel act, and SaveData writes nothing. The static
 * SetAnnotPropertyAsDefault is independent of the dialog and copies an annotation's look into the
 * AppSetting defaults.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PdfEditor.Base;
using PdfEditor.BLL;
using WUL.Ctrls;
using WUL.Localization;

namespace PdfEditor.Forms
{
    /// <summary>
    /// Properties of one annotation: author, subject, colour, fill, line width and opacity, as
    /// far as its kind has them. OK writes them to the annotation; the caller then saves it to
    /// the page. SetAnnotPropertyAsDefault makes an annotation's look the default for new ones
    /// of its kind.
    /// </summary>
    public class AnnotPropertyForm : BaseDialogForm
    {
        /// <summary>
        /// Null when the annotation is not a MarkupAnnotation; the form then shows defaults and
        /// writes nothing back.
        /// </summary>
        private readonly MarkupAnnotation annot;
        private GEdit edtAuthor, edtSubject;
        private GButton btnColor, btnFill, btnOk, btnCancel;
        private GCheckBox chkFill;
        private GSpinEdit spinWidth, spinOpacity;

        public AnnotPropertyForm(Annotation annotation)
        {
            this.annot = annotation as MarkupAnnotation;
            AnnotationType type = annotation.AnnotType;
            // Only these kinds get an editable line width; the other kinds, such as Text or
            // Highlight, keep their width.
            bool hasBorder = type == AnnotationType.Line || type == AnnotationType.Square || type == AnnotationType.Circle || type == AnnotationType.Polygon
                || type == AnnotationType.PolyLine || type == AnnotationType.Ink || type == AnnotationType.FreeText;
            bool hasFill = type == AnnotationType.Square || type == AnnotationType.Circle || type == AnnotationType.Polygon || type == AnnotationType.FreeText;
            this.SuspendLayout();
            this.ClientSize = new Size(300, 226);
            this.Place(new GLabel(), 12, 16, 90, ML.GetText("Info_AnnotAuthor", "Author:"));
            this.edtAuthor = this.Place(new GEdit(), 110, 12, 178, "");
            this.Place(new GLabel(), 12, 46, 90, ML.GetText("Info_AnnotSubject", "Subject:"));
            this.edtSubject = this.Place(new GEdit(), 110, 42, 178, "");
            this.Place(new GLabel(), 12, 76, 90, ML.GetText("Info_AnnotColor", "Color:"));
            this.btnColor = this.Place(new GButton(), 110, 72, 60, "");
            this.chkFill = this.Place(new GCheckBox(), 12, 104, 90, ML.GetText("Info_AnnotFill", "Fill:"));
            this.btnFill = this.Place(new GButton(), 110, 102, 60, "");
            this.Place(new GLabel(), 12, 136, 90, ML.GetText("Info_AnnotWidth", "Line width:"));
            // A width outside 0 to 12 is clamped by PlaceSpin, so a width of 20 shows as 12, and
            // OK would then store 12.
            this.spinWidth = this.PlaceSpin(110, 132, 0, 12, (int)annotation.BorderStyleWidth);
            this.Place(new GLabel(), 12, 166, 90, ML.GetText("Info_AnnotOpacity", "Opacity %:"));
            // Alpha runs 0 to 255 and is shown as a rounded percent: Alpha 128 gives (12800 + 127)
            // / 255 = 50, and 255 gives 100.
            this.spinOpacity = this.PlaceSpin(110, 162, 0, 100, annot == null ? 100 : (annot.Alpha * 100 + 127) / 255);
            this.btnOk = this.PlaceButton(132, 194, ML.GetText("Info_OK", "&OK"), DialogResult.OK);
            this.btnCancel = this.PlaceButton(213, 194, ML.GetText("Info_Cancel", "&Cancel"), DialogResult.Cancel);
            if (annot != null)
            {
                this.edtAuthor.Text = annot.Author;
                this.edtSubject.Text = annot.Subject;
                this.btnColor.BackColor = annot.Color;
                // A fully transparent inner colour means no fill, so the box is ticked only for a
                // fill kind whose inner colour has nonzero alpha.
                this.chkFill.Checked = hasFill && annot.InnerColor.A != 0;
                this.btnFill.BackColor = this.chkFill.Checked ? annot.InnerColor : Color.White;
            }
            // Everything but OK and Cancel stays disabled for a non-markup annotation, matching
            // the early return in SaveData.
            this.edtAuthor.Enabled = this.edtSubject.Enabled = this.btnColor.Enabled = this.spinOpacity.Enabled = annot != null;
            this.chkFill.Enabled = this.btnFill.Enabled = annot != null && hasFill;
            this.spinWidth.Enabled = annot != null && hasBorder;
            this.btnColor.Click += new EventHandler(btnColor_Click);
            // The same handler serves the fill button; it checks the sender to tick the fill box.
            this.btnFill.Click += new EventHandler(btnColor_Click);
            // The OK button also carries DialogResult.OK, so the values are written when the
            // dialog closes with OK, by click or by Enter through AcceptButton.
            this.btnOk.Click += new EventHandler(btnOk_Click);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.Name = "AnnotPropertyForm";
            this.Text = ML.GetText("Info_AnnotProperties", "Properties");
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A free text box; its text keeps the look it has in the layout.
        /// </summary>
        public AnnotPropertyForm(FreeTextAnnotation annotation, FreeTextLayout layout)
            : this(annotation)
        {
        }

        /// <summary>
        /// Percent goes back to alpha by truncating: 50 % gives 50 * 255 / 100 = 127, so an
        /// annotation opened with Alpha 128 comes back as 127.
        /// </summary>
        public override void SaveData()
        {
            if (annot == null)
                return;
            annot.Author = edtAuthor.Text;
            annot.Subject = edtSubject.Text;
            annot.Color = btnColor.BackColor;
            annot.Alpha = (int)spinOpacity.Value * 255 / 100;
            // Width is written only for kinds that showed it, so other kinds keep their own width.
            if (spinWidth.Enabled)
                annot.BorderStyleWidth = (int)spinWidth.Value;
            // An unticked box stores Transparent, whose zero alpha the constructor reads back as
            // no fill.
            if (chkFill.Enabled)
                annot.InnerColor = chkFill.Checked ? btnFill.BackColor : Color.Transparent;
        }

        /// <summary>
        /// Stores the look of the annotation in the AppSetting defaults of its kind (arrows,
        /// clouds and polylines have their own).
        /// </summary>
        public static void SetAnnotPropertyAsDefault(Annotation annotation)
        {
            // Non-markup annotations and kinds not listed below leave the defaults unchanged.
            MarkupAnnotation a = annotation as MarkupAnnotation;
            AppSetting s = AppSetting.Insance;
            if (a == null)
                return;
            switch (a.AnnotType)
            {
                case AnnotationType.Square:
                    CopyTo(a, s.SquareDefProperty);
                    break;
                case AnnotationType.Circle:
                    CopyTo(a, s.CircleDefProperty);
                    break;
                case AnnotationType.FreeText:
                    CopyTo(a, s.FreeTextDefProperty);
                    break;
                case AnnotationType.Polygon:
                    // Cloud polygons share the Polygon type but keep separate defaults, chosen by
                    // PolyIntent.
                    CopyTo(a, ((PolygonAnnotation)a).PolyIntent == PolyIntent.PolygonCloud ? s.CloudDefProperty : s.PolygonDefProperty);
                    break;
                case AnnotationType.Line:
                    LineAnnotation line = (LineAnnotation)a;
                    // Arrows and plain lines keep separate defaults, chosen by LineIntent; the
                    // ending styles are copied after the general look.
                    LineAnnotProperty lineProperty = line.LineIntent == LineIntent.LineArrow ? s.ArrowDefProperty : s.LineDefProperty;
                    CopyTo(a, lineProperty);
                    lineProperty.StartPointEndingStyle = line.StartEndingStyle;
                    lineProperty.EndPointEndingStyle = line.EndEndingStyle;
                    break;
                case AnnotationType.PolyLine:
                    PolygonAnnotation polyLine = (PolygonAnnotation)a;
                    CopyTo(a, s.PolylineDefProperty);
                    s.PolylineDefProperty.StartPointEndingStyle = polyLine.StartEndingStyle;
                    s.PolylineDefProperty.EndPointEndingStyle = polyLine.EndEndingStyle;
                    break;
                case AnnotationType.Ink:
                    // Ink keeps only colour, width and opacity; border style and inner colour are
                    // not copied.
                    s.InkDefProperty.Color = a.Color;
                    s.InkDefProperty.BorderStyleWidth = a.BorderStyleWidth;
                    s.InkDefProperty.Alpha = a.Alpha;
                    break;
                case AnnotationType.Text:
                    CopyTo(a, s.TextAnnotDefProperty);
                    break;
                case AnnotationType.Highlight:
                    CopyTo(a, s.HighlightDefProperty);
                    break;
                case AnnotationType.StrikeOut:
                    CopyTo(a, s.StrikeOutDefProperty);
                    break;
                case AnnotationType.Underline:
                    CopyTo(a, s.UnderlineDefProperty);
                    break;
            }
        }

        /// <summary>
        /// Copies the full border look (style, width, dash, effect and intensity), both colours and
        /// alpha.
        /// </summary>
        private static void CopyTo(MarkupAnnotation a, GeneralAnnotProperty p)
        {
            p.BorderStyleType = a.BorderStyleType;
            p.BorderStyleWidth = a.BorderStyleWidth;
            p.BorderStyleDashArray = a.BorderStyleDash;
            p.BorderEffect = a.BorderEffect;
            p.BorderEffectIntensity = a.BorderEffectIntensity;
            p.Color = a.Color;
            p.InnerColor = a.InnerColor;
            p.Alpha = a.Alpha;
        }

        /// <summary>
        /// Text-style defaults hold only colour and alpha.
        /// </summary>
        private static void CopyTo(MarkupAnnotation a, TextAnnotProperty p)
        {
            p.Color = a.Color;
            p.Alpha = a.Alpha;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            GButton button = (GButton)sender;
            // The colour dialog is disposed after each use; it opens on the button's current
            // colour.
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = button.BackColor;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    button.BackColor = dlg.Color;
                    // Picking a fill colour turns the fill on, so the chosen colour is saved
                    // without a separate tick.
                    if (button == btnFill)
                        chkFill.Checked = true;
                }
            }
        }

        /// <summary>
        /// Writes on click; closing with OK comes from the button's DialogResult.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            SaveData();
        }
    }
}
