using System;
using System.Windows.Forms;
using WUL.Ctrls;

namespace PdfEditor.Forms
{
    /// <summary>
    /// Places the controls of the dialogs that are laid out in code rather than by a designer.
    /// </summary>
    internal static class ControlLayout
    {
        public static T Place<T>(this Control parent, T control, int x, int y, int width, string text) where T : Control
        {
            control.SetBounds(x, y, width, control is GLabel ? 16 : control.Height);
            control.Text = text;
            parent.Controls.Add(control);
            return control;
        }

        public static GSpinEdit PlaceSpin(this Control parent, int x, int y, int min, int max, int value)
        {
            GSpinEdit spin = parent.Place(new GSpinEdit(), x, y, 60, "");
            spin.Minimum = min;
            spin.Maximum = max;
            spin.Value = Math.Max(min, Math.Min(max, value));
            return spin;
        }

        /// <summary>
        /// A 75 wide button that closes the dialog with result (None: the caller decides).
        /// </summary>
        public static GButton PlaceButton(this Control parent, int x, int y, string text, DialogResult result)
        {
            GButton button = parent.Place(new GButton(), x, y, 75, text);
            button.Height = 23;
            button.DialogResult = result;
            return button;
        }
    }
}
