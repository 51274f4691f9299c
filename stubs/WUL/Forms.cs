// Stand-in for the UI library WUL: WUL.Forms (skin paint arguments, window-state event, text effects, TextRenderer, window messages).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WUL.Forms
{
    public delegate void SkinPaintEventHandler(object sender, SkinPaintEventArgs e);

    /// <summary>Paint arguments of the WUL paint pipeline.</summary>
    public class SkinPaintEventArgs : EventArgs
    {
        public SkinPaintEventArgs(Graphics graphics)
        {
            this.Graphics = graphics;
        }

        public Graphics Graphics { get; private set; }

        /// <summary>The device context to draw text on (the same Graphics).</summary>
        public IDeviceContext DC { get { return this.Graphics; } }
    }

    public delegate void WindowStateChangedEventHandler(object sender, WindowStateChangedEventArgs e);

    public class WindowStateChangedEventArgs : EventArgs
    {
    }

    public enum TextEffect { None, Normal, Default, ShineEffect, MatrixHighlight }

    public enum TextGlyphRelation { TextAfterGlyph }

    /// <summary>Window messages a skinned form handles.</summary>
    public enum WGM
    {
        NCHitTest = 0x84
    }

    public static class TextRenderer
    {
        public static Size MeasureText(string text, Font font)
        {
            return System.Windows.Forms.TextRenderer.MeasureText(text, font);
        }

        public static void DrawText(IDeviceContext dc, string text, Font font, Rectangle bounds, Color foreColor)
        {
            System.Windows.Forms.TextRenderer.DrawText(dc, text, font, bounds, foreColor);
        }
    }
}
