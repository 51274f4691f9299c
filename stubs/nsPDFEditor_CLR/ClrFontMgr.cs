// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: the machine's installed fonts.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;

namespace nsPDFEditor_CLR
{
    /// <summary>An installed font family and the styles it has.</summary>
    public class ClrFontData
    {
        public string FontName { get; internal set; }
        public bool CanNormal { get; internal set; }
        public bool CanBold { get; internal set; }
        public bool CanItalic { get; internal set; }
        public bool CanItalicBold { get; internal set; }
    }

    public static class ClrFontMgr
    {
        /// <summary>Adds the installed font families (System.Drawing, fontconfig under Mono) to list.</summary>
        public static void GetInstalledFonts(List<ClrFontData> list)
        {
            using (InstalledFontCollection fonts = new InstalledFontCollection())
            {
                foreach (FontFamily f in fonts.Families)
                {
                    list.Add(new ClrFontData
                    {
                        FontName = f.Name,
                        CanNormal = f.IsStyleAvailable(FontStyle.Regular),
                        CanBold = f.IsStyleAvailable(FontStyle.Bold),
                        CanItalic = f.IsStyleAvailable(FontStyle.Italic),
                        CanItalicBold = f.IsStyleAvailable(FontStyle.Bold | FontStyle.Italic),
                    });
                }
            }
        }
    }
}
