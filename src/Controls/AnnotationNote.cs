/*
 * Sizes a note box for a markup annotation that has a popup, in pixels. Assigning Annotation
 * measures the author line and the content text with the current fonts and caches width and
 * heights. Rect and Height then report a box at Location made of those heights plus a spacing gap.
 * Fonts and spacing should be set before the annotation is assigned: changing a font later does
 * not re-measure.
 */
namespace PdfEditor.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using PdfEditor.Base;

    public class AnnotationNote
    {
        public AnnotationNote()
		{
		}

        public MarkupAnnotWithPopup Annotation
        {
            get
            {
                return this.annot;
            }
            set
            {
                // Re-measuring happens only when a different instance is assigned; assigning the
                // same object keeps the cached sizes.
                if (value != this.annot)
                {
                    // The field is stored first because Author and Content below read it back
                    // through the Annotation property.
                    this.annot = value;
                    if (this.annot != null)
                    {
                        Size size = TextRenderer.MeasureText(this.Author, this.AuthorFont);
                        Size size2 = TextRenderer.MeasureText(this.Content, this.ContentFont);
                        // The content sets the width up to 220 px, but a wider author line widens
                        // the box past that cap.
                        this.width = Math.Min(MaxWidth, size2.Width);
                        this.width = Math.Max(this.width, size.Width);
                        this.authorHeight = size.Height;
                        // The content is treated as wrapped lines of the single-line height. For
                        // example, content 500 px wide and 14 px high gives width 220,
                        // ceil(500/220) = 3 lines and a height of 42.
                        this.contentHeight = size2.Height * (int)Math.Ceiling((double)(((float)size2.Width) / ((float)this.width)));
                    }
                    else
                    {
                        this.width = 0;
                        this.authorHeight = 0;
                        this.contentHeight = 0;
                    }
                }
            }
        }

        public const int MaxWidth = 220;

        public Rectangle Rect
        {
            get
            {
                Point location = this.Location;
                // The height matches the Height property: author line, wrapped content and the
                // spacing gap.
                return new Rectangle(location.X, this.Location.Y, this.width, this.authorHeight + this.contentHeight + this.SpacingHeighgt);
            }
        }

        public int Width
        {
            get
            {
                return this.width;
            }
        }

        public int Height
        {
            get
            {
                return this.AuthorHeight + this.ContentHeight + this.SpacingHeighgt;
            }
        }

        public int AuthorHeight
        {
            get
            {
                return this.authorHeight;
            }
        }

        public int ContentHeight
        {
            get
            {
                return this.contentHeight;
            }
        }

        public Point Location { get; set; }

        public Font AuthorFont
        {
            get
            {
                return this.authorFont;
            }
            set
            {
                this.authorFont = value;
            }
        }

        public Font ContentFont
        {
            get
            {
                return this.contentFont;
            }
            set
            {
                this.contentFont = value;
            }
        }

        /// <summary>
        /// The gap between parts is counted once in the total height and defaults to 10 px.
        /// </summary>
        public int SpacingHeighgt
        {
            get
            {
                return this.spacingHeighgt;
            }
            set
            {
                this.spacingHeighgt = value;
            }
        }

        public string Author
        {
            get
            {
                // Long author names are shortened to at most 20 characters for display.
                return Str2ShortStr(this.Annotation.Author, ShortAuthorMaxLen);
            }
        }

        public string Content
        {
            get
            {
                return this.Annotation.Content;
            }
        }

        /// <summary>
        /// Null or empty input gives an empty string. A string longer than maxLen keeps its first
        /// maxLen - 2 characters plus an ellipsis, so a 25-character author becomes 18 characters
        /// and "…", 19 in all.
        /// </summary>
        private static string Str2ShortStr(string str, int maxLen)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            if (str.Length <= maxLen)
            {
                return str;
            }
            return str.Substring(0, maxLen - 2) + "…";
        }
        private MarkupAnnotWithPopup annot;
        private int width;
        private int authorHeight;
        private int contentHeight;
        private int spacingHeighgt = 10;
        private const int ShortAuthorMaxLen = 20;
        private Font authorFont = new Font(new FontFamily("Arial"), 10f, FontStyle.Bold);
        private Font contentFont = new Font(new FontFamily("Arial"), 8f, FontStyle.Regular);
    }
}
