// Stand-in for the PDF engine nsPDFEditor_CLR over PDFium: the machine's installed fonts.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;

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
        /// <summary>The core fonts of every Windows system (the program's default text font, Tahoma, among them).</summary>
        private static readonly string[] WindowsFonts = { "Arial", "Courier New", "Tahoma", "Times New Roman" };

        /// <summary>
        /// Adds the installed font families (System.Drawing, fontconfig under Mono) to list, and answers for the core
        /// Windows fonts the system lacks with the styles of the family it draws them with.
        /// </summary>
        public static void GetInstalledFonts(List<ClrFontData> list)
        {
            List<ClrFontData> found = new List<ClrFontData>();
            using (InstalledFontCollection fonts = new InstalledFontCollection())
            {
                foreach (FontFamily f in fonts.Families)
                    found.Add(Data(f.Name, f));
                foreach (string name in WindowsFonts.Where(n => !fonts.Families.Any(f => f.Name == n)))
                    using (FontFamily substitute = new FontFamily(name))
                        found.Add(Data(name, substitute));
            }
            list.AddRange(found.OrderBy(d => d.FontName, System.StringComparer.OrdinalIgnoreCase));
        }

        private static ClrFontData Data(string name, FontFamily f)
        {
            return new ClrFontData
            {
                FontName = name,
                CanNormal = f.IsStyleAvailable(FontStyle.Regular),
                CanBold = f.IsStyleAvailable(FontStyle.Bold),
                CanItalic = f.IsStyleAvailable(FontStyle.Italic),
                CanItalicBold = f.IsStyleAvailable(FontStyle.Bold | FontStyle.Italic),
            };
        }
    }
}
