// A stand-in for the commercial PureComponents NicePanel library, which no registry serves.
using System.Drawing;
using System.Windows.Forms;

namespace PureComponents.NicePanel
{
    public enum ImageClipArt
    {
        None,
        Cross,
        JobPosting,
        Mail
    }

    public enum ContainerImageSize
    {
        Small
    }

    public enum MouseMoveTarget
    {
        Container,
        Form,
        Panel
    }

    public enum BorderStyle
    {
        Solid,
        Double
    }

    public enum CaptionAlign
    {
        Left
    }

    // Stored only: every band is filled with its plain BackColor.
    public enum FillStyle
    {
        Solid,
        DiagonalForward,
        Horizontal,
        HorizontalFading,
        RadialInverted,
        VerticalFading,
        VerticalGradient
    }

    public enum Shape
    {
        Rectangle,
        Rounded,
        Squared
    }

    public class ContainerImage
    {
        public ContentAlignment Alignment { get; set; }

        public ImageClipArt ClipArt { get; set; }

        public Image Image { get; set; }

        public ContainerImageSize Size { get; set; }

        public int Transparency { get; set; }
    }

    public class HeaderImage
    {
        public ImageClipArt ClipArt { get; set; }

        public Image Image { get; set; }
    }

    public class ContainerStyle
    {
        public Color BackColor { get; set; }

        public Color BaseColor { get; set; }

        public Color BorderColor { get; set; }

        public BorderStyle BorderStyle { get; set; }

        public CaptionAlign CaptionAlign { get; set; }

        public Color FadeColor { get; set; }

        public FillStyle FillStyle { get; set; }

        public Color FlashItemBackColor { get; set; }

        public Color FocusItemBackColor { get; set; }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public Shape Shape { get; set; }
    }

    public class PanelHeaderStyle
    {
        public Color BackColor { get; set; }

        public Color ButtonColor { get; set; }

        public Color FadeColor { get; set; }

        public FillStyle FillStyle { get; set; }

        public Color FlashBackColor { get; set; }

        public Color FlashFadeColor { get; set; }

        public Color FlashForeColor { get; set; }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        // Height of the band in pixels.
        public int Size { get; set; }

        public ContentAlignment TextAlign { get; set; }
    }

    public class PanelStyle
    {
        public ContainerStyle ContainerStyle { get; set; }

        public PanelHeaderStyle FooterStyle { get; set; }

        public PanelHeaderStyle HeaderStyle { get; set; }
    }

    /// <summary>
    /// A Panel that fills its area with the container style's BackColor and draws a header band
    /// with HeaderText at the top and, while FooterVisible, a footer band with FooterText at the
    /// bottom, each as high as its style's Size.
    /// </summary>
    public class NicePanel : Panel
    {
        private PanelStyle style;
        private string headerText;
        private string footerText;
        private bool footerVisible = true;

        public NicePanel()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Stored only. This stub draws no header buttons, while the library's panel shows a close
        /// button when this is true.
        /// </summary>
        public bool CloseButton { get; set; }

        public bool CollapseButton { get; set; }

        /// <summary>
        /// Stored only, like HeaderImage and FooterImage. This stub draws no image or clip art,
        /// unlike the library, which paints them on the panel and its bands.
        /// </summary>
        public ContainerImage ContainerImage { get; set; }

        public bool ContextMenuButton { get; set; }

        public HeaderImage FooterImage { get; set; }

        public HeaderImage HeaderImage { get; set; }

        /// <summary>
        /// Has no effect in this stub, where the height and the inner controls stay as they are.
        /// The library's panel collapses to its header when this is false.
        /// </summary>
        public bool IsExpanded { get; set; }

        public MouseMoveTarget MouseMoveTarget { get; set; }

        public bool OriginalFooterVisible { get; set; }

        public int OriginalHeight { get; set; }

        public bool Resizable { get; set; }

        public PanelStyle Style
        {
            get
            {
                return this.style;
            }
            set
            {
                this.style = value;
                this.Invalidate();
            }
        }

        public string HeaderText
        {
            get
            {
                return this.headerText;
            }
            set
            {
                this.headerText = value;
                this.Invalidate();
            }
        }

        public string FooterText
        {
            get
            {
                return this.footerText;
            }
            set
            {
                this.footerText = value;
                this.Invalidate();
            }
        }

        public bool FooterVisible
        {
            get
            {
                return this.footerVisible;
            }
            set
            {
                this.footerVisible = value;
                this.Invalidate();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (this.style != null && this.style.ContainerStyle != null && !this.style.ContainerStyle.BackColor.IsEmpty)
            {
                using (SolidBrush brush = new SolidBrush(this.style.ContainerStyle.BackColor))
                {
                    e.Graphics.FillRectangle(brush, this.ClientRectangle);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.style == null)
            {
                return;
            }
            PanelHeaderStyle header = this.style.HeaderStyle;
            if (header != null)
            {
                this.DrawBand(e.Graphics, header, this.headerText, 0);
            }
            PanelHeaderStyle footer = this.style.FooterStyle;
            if (this.footerVisible && footer != null)
            {
                this.DrawBand(e.Graphics, footer, this.footerText, this.ClientSize.Height - footer.Size);
            }
        }

        private void DrawBand(Graphics graphics, PanelHeaderStyle bandStyle, string text, int top)
        {
            Rectangle band = new Rectangle(0, top, this.ClientSize.Width, bandStyle.Size);
            if (band.Height <= 0)
            {
                return;
            }
            using (SolidBrush brush = new SolidBrush(bandStyle.BackColor.IsEmpty ? this.BackColor : bandStyle.BackColor))
            {
                graphics.FillRectangle(brush, band);
            }
            if (!string.IsNullOrEmpty(text))
            {
                Rectangle textArea = new Rectangle(band.X + 4, band.Y, band.Width - 8, band.Height);
                TextFormatFlags flags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
                TextRenderer.DrawText(graphics, text, bandStyle.Font ?? this.Font, textArea, bandStyle.ForeColor.IsEmpty ? this.ForeColor : bandStyle.ForeColor, flags);
            }
        }
    }
}
