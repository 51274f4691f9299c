/*
 * Defines three fixed sets of display options: page layout, zoom and font style. In each sealed
 * class, a private constructor limits the instances to its static readonly fields. Each instance
 * pairs an integer index with a description from WUL.Localization.ML.GetText, fetched once when
 * the class is first initialized. ToString returns that description, so an instance can be shown
 * as text directly. Each All property rebuilds a dictionary keyed by index, which turns a stored
 * number back into its instance; for example, All[3] gives Facing.
 */
namespace PdfEditor.Forms
{
    public sealed class PageLayoutMode
    {
        public int index;
        public string Description;

        /// <summary>
        /// Private, so no code outside the class can add a mode. The static fields below are the
        /// complete set, and two references to the same mode are the same object.
        /// </summary>
        private PageLayoutMode(int index, string description)
        {
            this.index = index;
            Description = description;
        }

        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// Indexes run from 0 to 4 without gaps and must match the keys written in All below;
        /// changing one without the other breaks turning a saved index back into its mode.
        /// </summary>
        public static readonly PageLayoutMode Automatic = new PageLayoutMode(0, WUL.Localization.ML.GetText("INF_Automatic", "Automatic"));
        public static readonly PageLayoutMode SinglePage = new PageLayoutMode(1, WUL.Localization.ML.GetText("INF_SinglePage", "Single Page"));
        public static readonly PageLayoutMode SinglePageContinuous = new PageLayoutMode(2, WUL.Localization.ML.GetText("INF_SinglePageContinuous", "Single Page Continuous"));
        public static readonly PageLayoutMode Facing = new PageLayoutMode(3, WUL.Localization.ML.GetText("INF_Facing", "Facing"));
        public static readonly PageLayoutMode FacingContinuous = new PageLayoutMode(4, WUL.Localization.ML.GetText("INF_FacingContinuous", "Facing Continuous"));

        public static System.Collections.Generic.Dictionary<int, PageLayoutMode> All
        {
            // Builds a new dictionary on every read, so a caller that adds or removes entries
            // changes only its own copy. Looking up a key outside 0 to 4 throws
            // KeyNotFoundException.
            get
            {
                System.Collections.Generic.Dictionary<int, PageLayoutMode> p = new System.Collections.Generic.Dictionary<int, PageLayoutMode>();

                p[0] = Automatic;
                p[1] = SinglePage;
                p[2] = SinglePageContinuous;
                p[3] = Facing;
                p[4] = FacingContinuous;

                return p;
            }
        }
    }

    public sealed class ZoomMode
    {
        public int index;
        public string Description;

        private ZoomMode(int index, string description)
        {
            this.index = index;
            Description = description;
        }

        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// Fit modes take indexes 0 to 3 and the fixed percentages follow from 4 to 13. The index
        /// is a list position, not the zoom percent: Percent100 is 8, not 100.
        /// </summary>
        public static readonly ZoomMode Automatic = new ZoomMode(0, WUL.Localization.ML.GetText("INF_Automatic", "Automatic"));
        public static readonly ZoomMode FitWidth = new ZoomMode(1, WUL.Localization.ML.GetText("INF_FitWidth", "Fit Width"));
        public static readonly ZoomMode FitHeight = new ZoomMode(2, WUL.Localization.ML.GetText("INF_FitHeight", "Fit Height"));
        public static readonly ZoomMode FitPage = new ZoomMode(3, WUL.Localization.ML.GetText("INF_FitPage", "Fit Page"));
        public static readonly ZoomMode Percent10 = new ZoomMode(4, WUL.Localization.ML.GetText("INF_Percent10", "10%"));
        public static readonly ZoomMode Percent25 = new ZoomMode(5, WUL.Localization.ML.GetText("INF_Percent25", "25%"));
        public static readonly ZoomMode Percent50 = new ZoomMode(6, WUL.Localization.ML.GetText("INF_Percent50", "50%"));
        public static readonly ZoomMode Percent75 = new ZoomMode(7, WUL.Localization.ML.GetText("INF_Percent75", "75%"));
        public static readonly ZoomMode Percent100 = new ZoomMode(8, WUL.Localization.ML.GetText("INF_Percent100", "100%"));
        public static readonly ZoomMode Percent125 = new ZoomMode(9, WUL.Localization.ML.GetText("INF_Percent125", "125%"));
        public static readonly ZoomMode Percent150 = new ZoomMode(10, WUL.Localization.ML.GetText("INF_Percent150", "150%"));
        public static readonly ZoomMode Percent200 = new ZoomMode(11, WUL.Localization.ML.GetText("INF_Percent200", "200%"));
        public static readonly ZoomMode Percent400 = new ZoomMode(12, WUL.Localization.ML.GetText("INF_Percent400", "400%"));
        public static readonly ZoomMode Percent600 = new ZoomMode(13, WUL.Localization.ML.GetText("INF_Percent600", "600%"));

        public static System.Collections.Generic.Dictionary<int, ZoomMode> All
        {
            // Works the same way as PageLayoutMode.All: a fresh dictionary on each call, with keys
            // 0 to 13, each key equal to its instance's index field.
            get
            {
                System.Collections.Generic.Dictionary<int, ZoomMode> p = new System.Collections.Generic.Dictionary<int, ZoomMode>();

                p[0] = Automatic;
                p[1] = FitWidth;
                p[2] = FitHeight;
                p[3] = FitPage;
                p[4] = Percent10;
                p[5] = Percent25;
                p[6] = Percent50;
                p[7] = Percent75;
                p[8] = Percent100;
                p[9] = Percent125;
                p[10] = Percent150;
                p[11] = Percent200;
                p[12] = Percent400;
                p[13] = Percent600;

                return p;
            }
        }
    }

    public sealed class FontMode
    {
        public int index;
        public string Description;

        private FontMode(int index, string description)
        {
            this.index = index;
            Description = description;
        }

        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// Unlike the other two classes, index 0 is a concrete style, Bold, rather than an
        /// automatic choice, and Regular comes last at 3.
        /// </summary>
        public static readonly FontMode Bold = new FontMode(0, WUL.Localization.ML.GetText("INF_Bold", "Bold"));
        public static readonly FontMode Italic = new FontMode(1, WUL.Localization.ML.GetText("INF_Itelic", "Italic"));
        public static readonly FontMode BoldItalic = new FontMode(2, WUL.Localization.ML.GetText("INF_BoldItalic", "Bold Italic"));
        public static readonly FontMode Regular = new FontMode(3, WUL.Localization.ML.GetText("INF_Regular", "Regular"));

        public static System.Collections.Generic.Dictionary<int, FontMode> All
        {
            // Returns a new four-entry dictionary on each call, keyed 0 to 3 by index.
            get
            {
                System.Collections.Generic.Dictionary<int, FontMode> p = new System.Collections.Generic.Dictionary<int, FontMode>();

                p[0] = Bold;
                p[1] = Italic;
                p[2] = BoldItalic;
                p[3] = Regular;

                return p;
            }
        }

    }
}
