/*
 * Sizes a hover note that shows a link annotation's target URI. Assigning Link measures the URI
 * text with NoteFont and caches a size capped at 220 px wide. Rect places that size at Location.
 * Links that are not URI links get an empty size, so NoteFont has to be set before Link for the
 * size to match it.
 */
namespace PdfEditor.Controls {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using PdfEditor.Base;

    public class LinkNote
    {
        public LinkNote()
		{
		}

        public LinkAnnotation Link
        {
            get
            {
                return this.link;
            }
            set
            {
                if (this.link != value)
                {
                    this.link = value;
                    // Only URI links are measured; null or other link types leave an empty size,
                    // so their Rect has zero width and height.
                    if (this.link != null && this.link.LinkType == LinkType.URI)
                    {
                        Size size = TextRenderer.MeasureText(this.link.ActionUri, this.NoteFont);
                        int width = Math.Min(size.Width, MaxWidth);
                        // The URI is treated as wrapped lines. For example, text 600 px wide and
                        // 13 px high gives width 220, ceil(600/220) = 3 lines and a height of 39.
                        int height = size.Height * (int)Math.Ceiling((double)(((float)size.Width) / ((float)width)));
                        this.NoteSize = new Size(width, height);
                    }
                    else
                    {
                        this.noteSize = Size.Empty;
                    }
                }
            }
        }

        public Point Location { get; set; }

        public Size NoteSize
        {
            get
            {
                return this.noteSize;
            }
            private set
            {
                this.noteSize = value;
            }
        }

        public Rectangle Rect
        {
            get
            {
                return new Rectangle(this.Location, this.NoteSize);
            }
        }

        public Font NoteFont
        {
            get
            {
                return this.noteFont;
            }
            set
            {
                this.noteFont = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return this.backColor;
            }
            set
            {
                this.backColor = value;
            }
        }

        /// <summary>
        /// Returns null when there is no link, an empty string for non-URI links, and the URI
        /// otherwise, so callers can tell the three cases apart.
        /// </summary>
        public string Text
        {
            get
            {
                if (this.Link != null)
                {
                    if (this.Link.LinkType == LinkType.URI)
                    {
                        return this.Link.ActionUri;
                    }
                    return string.Empty;
                }
                return null;
            }
        }

        public const int MaxWidth = 220;
        private LinkAnnotation link;
        private Font noteFont = new Font(new FontFamily("Arial"), 8f, FontStyle.Regular);
        private Size noteSize = Size.Empty;
        /// <summary>
        /// The back color is stored for drawing only and plays no part in sizing.
        /// </summary>
        private Color backColor = Color.LightYellow;
    }
}
