// Stand-in for the DSkin UI library (no registry serves it): the light "direct UI" controls, built on Windows Forms.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.Common;

namespace DSkin.DirectUI
{
    /// <summary>Four border sides, each with a colour and a width. The owner repaints on change.</summary>
    public class Borders
    {
        private Color topColor = Color.Transparent, bottomColor = Color.Transparent,
            leftColor = Color.Transparent, rightColor = Color.Transparent;
        private int topWidth = 1, bottomWidth = 1, leftWidth = 1, rightWidth = 1;
        private readonly Action changed;

        public Borders() { }

        internal Borders(Action changed) { this.changed = changed; }

        public Color AllColor
        {
            get { return topColor; }
            set { topColor = bottomColor = leftColor = rightColor = value; Changed(); }
        }

        public Color TopColor { get { return topColor; } set { topColor = value; Changed(); } }
        public Color BottomColor { get { return bottomColor; } set { bottomColor = value; Changed(); } }
        public Color LeftColor { get { return leftColor; } set { leftColor = value; Changed(); } }
        public Color RightColor { get { return rightColor; } set { rightColor = value; Changed(); } }

        public int AllWidth
        {
            get { return topWidth; }
            set { topWidth = bottomWidth = leftWidth = rightWidth = Math.Max(0, value); Changed(); }
        }

        public int TopWidth { get { return topWidth; } set { topWidth = Math.Max(0, value); Changed(); } }
        public int BottomWidth { get { return bottomWidth; } set { bottomWidth = Math.Max(0, value); Changed(); } }
        public int LeftWidth { get { return leftWidth; } set { leftWidth = Math.Max(0, value); Changed(); } }
        public int RightWidth { get { return rightWidth; } set { rightWidth = Math.Max(0, value); Changed(); } }

        /// <summary>Takes over the colours and widths of another instance (the owner keeps its own instance).</summary>
        internal void CopyFrom(Borders other)
        {
            topColor = other.topColor; bottomColor = other.bottomColor; leftColor = other.leftColor; rightColor = other.rightColor;
            topWidth = other.topWidth; bottomWidth = other.bottomWidth; leftWidth = other.leftWidth; rightWidth = other.rightWidth;
            Changed();
        }

        private void Changed()
        {
            if (changed != null) changed();
        }

        internal static bool Shows(Color c, int width)
        {
            return width > 0 && !c.IsEmpty && c.A > 0;
        }

        /// <summary>Space each visible side takes (sides with no visible colour take none).</summary>
        internal Padding VisibleWidths
        {
            get
            {
                return new Padding(Shows(leftColor, leftWidth) ? leftWidth : 0, Shows(topColor, topWidth) ? topWidth : 0,
                    Shows(rightColor, rightWidth) ? rightWidth : 0, Shows(bottomColor, bottomWidth) ? bottomWidth : 0);
            }
        }

        /// <summary>Fills each visible side inside the rectangle.</summary>
        internal void Paint(Graphics g, Rectangle r)
        {
            if (Shows(topColor, topWidth)) Fill(g, topColor, new Rectangle(r.X, r.Y, r.Width, topWidth));
            if (Shows(bottomColor, bottomWidth)) Fill(g, bottomColor, new Rectangle(r.X, r.Bottom - bottomWidth, r.Width, bottomWidth));
            if (Shows(leftColor, leftWidth)) Fill(g, leftColor, new Rectangle(r.X, r.Y, leftWidth, r.Height));
            if (Shows(rightColor, rightWidth)) Fill(g, rightColor, new Rectangle(r.Right - rightWidth, r.Y, rightWidth, r.Height));
        }

        private static void Fill(Graphics g, Color c, Rectangle r)
        {
            using (var b = new SolidBrush(c)) g.FillRectangle(b, r);
        }
    }

    /// <summary>Background border settings (stored).</summary>
    public class BackgroundRender
    {
        public Color BorderColor { get; set; } = Color.Transparent;
        public int BorderWidth { get; set; }
        public int Radius { get; set; }
        public bool RenderBorders { get; set; }
    }

    /// <summary>Text helpers shared by the light controls.</summary>
    internal static class DuiText
    {
        internal static TextFormatFlags Flags(ContentAlignment a, bool wrap)
        {
            TextFormatFlags f = TextFormatFlags.NoPrefix;
            f |= wrap ? TextFormatFlags.WordBreak : (TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            switch (a)
            {
                case ContentAlignment.TopCenter: case ContentAlignment.MiddleCenter: case ContentAlignment.BottomCenter:
                    f |= TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight:
                    f |= TextFormatFlags.Right; break;
            }
            switch (a)
            {
                case ContentAlignment.MiddleLeft: case ContentAlignment.MiddleCenter: case ContentAlignment.MiddleRight:
                    f |= TextFormatFlags.VerticalCenter; break;
                case ContentAlignment.BottomLeft: case ContentAlignment.BottomCenter: case ContentAlignment.BottomRight:
                    f |= TextFormatFlags.Bottom; break;
            }
            return f;
        }

        internal static void Draw(Graphics g, string text, Font font, Color color, Rectangle r, ContentAlignment a,
            bool wrap, TextRenderingHint hint)
        {
            if (string.IsNullOrEmpty(text) || r.Width <= 0 || r.Height <= 0) return;
            g.TextRenderingHint = hint;
            TextRenderer.DrawText(g, text, font, r, color, Flags(a, wrap));
        }

        internal static Rectangle Deflate(Rectangle r, Padding p)
        {
            return new Rectangle(r.X + p.Left, r.Y + p.Top, Math.Max(0, r.Width - p.Horizontal), Math.Max(0, r.Height - p.Vertical));
        }
    }

    /// <summary>
    /// A light control: transparent by default, paints its background image and borders. Display-only
    /// children (other light controls) pass their mouse events on to it, and it stays "hovered" while the
    /// pointer is over any of its children, so it behaves as one item.
    /// </summary>
    public class DuiBaseControl : Control
    {
        private readonly Borders borders;
        private bool hovered;
        internal bool OwnVisible = true;
        internal bool LaidOutVisible = true;

        public DuiBaseControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = Color.Transparent;
            borders = new Borders(() => Invalidate());
            BackgroundRender = new BackgroundRender();
        }

        public Borders Borders
        {
            get { return borders; }
            set { if (value != null && value != borders) borders.CopyFrom(value); }
        }

        public BackgroundRender BackgroundRender { get; set; }

        protected override Padding DefaultMargin { get { return Padding.Empty; } }

        /// <summary>Whether a click on this control also counts as a click on its light parent.</summary>
        internal virtual bool BubblesMouse { get { return true; } }

        protected override void SetVisibleCore(bool value)
        {
            OwnVisible = value;
            base.SetVisibleCore(value);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            borders.Paint(e.Graphics, ClientRectangle);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            Invalidate(true);
        }

        protected override void OnBackgroundImageChanged(EventArgs e)
        {
            base.OnBackgroundImageChanged(e);
            Invalidate(true);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (hovered) return;
            hovered = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (!hovered || PointerInside()) return;
            hovered = false;
            base.OnMouseLeave(e);
        }

        private bool PointerInside()
        {
            if (IsDisposed || !IsHandleCreated) return false;
            return ClientRectangle.Contains(PointToClient(Control.MousePosition));
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            var child = e.Control as DuiBaseControl;
            if (child == null || !child.BubblesMouse) return;
            child.MouseEnter += ChildMouseEnter;
            child.MouseLeave += ChildMouseLeave;
            child.MouseDown += ChildMouseDown;
            child.MouseUp += ChildMouseUp;
            child.Click += ChildClick;
            child.MouseClick += ChildMouseClick;
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            var child = e.Control as DuiBaseControl;
            if (child == null) return;
            child.MouseEnter -= ChildMouseEnter;
            child.MouseLeave -= ChildMouseLeave;
            child.MouseDown -= ChildMouseDown;
            child.MouseUp -= ChildMouseUp;
            child.Click -= ChildClick;
            child.MouseClick -= ChildMouseClick;
        }

        private static MouseEventArgs Shift(object sender, MouseEventArgs e)
        {
            var c = (Control)sender;
            return new MouseEventArgs(e.Button, e.Clicks, e.X + c.Left, e.Y + c.Top, e.Delta);
        }

        private void ChildMouseEnter(object sender, EventArgs e) { OnMouseEnter(e); }
        private void ChildMouseLeave(object sender, EventArgs e) { OnMouseLeave(e); }
        private void ChildMouseDown(object sender, MouseEventArgs e) { OnMouseDown(Shift(sender, e)); }
        private void ChildMouseUp(object sender, MouseEventArgs e) { OnMouseUp(Shift(sender, e)); }
        private void ChildClick(object sender, EventArgs e) { OnClick(e); }
        private void ChildMouseClick(object sender, MouseEventArgs e) { OnMouseClick(Shift(sender, e)); }
    }

    /// <summary>A light label: aligned text inside a padding.</summary>
    public class DuiLabel : DuiBaseControl
    {
        private ContentAlignment textAlign = ContentAlignment.TopLeft;
        private TextRenderingHint textRenderMode = TextRenderingHint.SystemDefault;
        private int textPadding;

        public ContentAlignment TextAlign { get { return textAlign; } set { textAlign = value; Invalidate(); } }
        public TextRenderingHint TextRenderMode { get { return textRenderMode; } set { textRenderMode = value; Invalidate(); } }
        public int TextPadding { get { return textPadding; } set { textPadding = Math.Max(0, value); Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = ClientRectangle;
            r.Inflate(-textPadding, -textPadding);
            DuiText.Draw(e.Graphics, Text, Font, ForeColor, r, textAlign, false, textRenderMode);
        }
    }

    /// <summary>A read-only text display; with AutoHeight its height follows the (wrapped) text.</summary>
    public class DuiTextBox : DuiBaseControl
    {
        private bool multiline, autoHeight;
        private ContentAlignment textAlign = ContentAlignment.TopLeft;
        private TextRenderingHint textRenderMode = TextRenderingHint.SystemDefault;

        public bool Multiline { get { return multiline; } set { multiline = value; FitHeight(); Invalidate(); } }
        public bool AutoHeight { get { return autoHeight; } set { autoHeight = value; FitHeight(); } }
        /// <summary>
        /// ReadOnly is only stored in this stub, whose text box never accepts typed input, unlike
        /// DSkin's DuiTextBox, which takes input unless ReadOnly is set.
        /// </summary>
        public bool ReadOnly { get; set; }
        public TextRenderingHint TextRenderMode { get { return textRenderMode; } set { textRenderMode = value; Invalidate(); } }
        public ContentAlignment TextAlign { get { return textAlign; } set { textAlign = value; Invalidate(); } }

        private TextFormatFlags MeasureFlags
        {
            get { return TextFormatFlags.NoPrefix | (multiline ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine); }
        }

        private void FitHeight()
        {
            if (!autoHeight) return;
            string text = string.IsNullOrEmpty(Text) ? " " : Text;
            Size s = TextRenderer.MeasureText(text, Font, new Size(Math.Max(1, Width), int.MaxValue), MeasureFlags);
            int h = Math.Max(s.Height, Font.Height);
            if (Height != h) Height = h;
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitHeight(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); FitHeight(); }

        private int lastWidth = -1;
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (Width != lastWidth) { lastWidth = Width; FitHeight(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DuiText.Draw(e.Graphics, Text, Font, ForeColor, ClientRectangle, textAlign, multiline, textRenderMode);
        }
    }

    /// <summary>A progress bar filled Value percent with the first fore colour.</summary>
    public class DuiProgressBar : DuiBaseControl
    {
        private int value;
        private Color[] foreColors = { Color.FromArgb(57, 155, 255) };
        private bool isDrawText = true;
        private ContentAlignment textAlign = ContentAlignment.MiddleCenter;

        public int Value { get { return value; } set { this.value = Math.Max(0, Math.Min(100, value)); Invalidate(); } }
        public Color[] ForeColors { get { return foreColors; } set { foreColors = value; Invalidate(); } }
        /// <summary>
        /// ForeColorsAngle is only stored in this stub, and OnPaint fills the bar with
        /// ForeColors[0] alone, unlike DSkin, which blends the ForeColors into a gradient at this
        /// angle.
        /// </summary>
        public float ForeColorsAngle { get; set; }
        public bool IsDrawText { get { return isDrawText; } set { isDrawText = value; Invalidate(); } }
        public ContentAlignment TextAlign { get { return textAlign; } set { textAlign = value; Invalidate(); } }
        public TextEffects TextEffect { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            int w = r.Width * value / 100;
            if (w > 0 && foreColors != null && foreColors.Length > 0)
            {
                using (var b = new SolidBrush(foreColors[0])) e.Graphics.FillRectangle(b, new Rectangle(r.X, r.Y, w, r.Height));
            }
            if (isDrawText)
            {
                string text = value + "%";
                if (TextEffect == TextEffects.Shadow)
                {
                    Rectangle s = r; s.Offset(1, 1);
                    DuiText.Draw(e.Graphics, text, Font, Color.FromArgb(120, 0, 0, 0), s, textAlign, false, TextRenderingHint.SystemDefault);
                }
                DuiText.Draw(e.Graphics, text, Font, ForeColor, r, textAlign, false, TextRenderingHint.SystemDefault);
            }
            base.OnPaint(e);
        }
    }

    /// <summary>A light button: background colour by state, an image centred at the top, aligned text.</summary>
    public class DuiButton : DuiBaseControl
    {
        private bool hover, pressed;
        private Image image;
        private Color baseColor = Color.Transparent;
        private ContentAlignment textAlign = ContentAlignment.MiddleCenter;
        private Padding textInnerPadding = Padding.Empty;

        public Image Image { get { return image; } set { image = value; Invalidate(); } }
        public Point ImageOffset { get; set; }
        public Size ImageSize { get; set; }
        public Color BaseColor { get { return baseColor; } set { baseColor = value; Invalidate(); } }
        public Color ButtonBorderColor { get; set; } = Color.Transparent;
        public int ButtonBorderWidth { get; set; } = 1;
        public Color HoverColor { get; set; } = Color.Empty;
        public Color PressColor { get; set; } = Color.Empty;
        /// <summary>
        /// Radius and RoundStyle are only stored in this stub, and OnPaint always fills and borders
        /// a plain rectangle, unlike DSkin, which rounds the button's corners by these settings.
        /// </summary>
        public int Radius { get; set; }
        public RoundStyle RoundStyle { get; set; }
        public bool ShowButtonBorder { get; set; }
        public bool ShowBorder { get; set; }
        public Color EffectColor { get; set; }
        public ContentAlignment TextAlign { get { return textAlign; } set { textAlign = value; Invalidate(); } }
        public Padding TextInnerPadding { get { return textInnerPadding; } set { textInnerPadding = value; Invalidate(); } }
        public TextRenderingHint TextRenderMode { get; set; }
        public bool AdaptImage { get; set; }

        internal override bool BubblesMouse { get { return false; } }

        protected override void OnMouseEnter(EventArgs e) { hover = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { hover = false; pressed = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { pressed = true; Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { pressed = false; Invalidate(); base.OnMouseUp(e); }

        private static bool Opaque(Color c) { return !c.IsEmpty && c.A > 0; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;
            Color fill = baseColor;
            if (pressed && Opaque(PressColor)) fill = PressColor;
            else if (hover && Opaque(HoverColor)) fill = HoverColor;
            if (Opaque(fill)) using (var b = new SolidBrush(fill)) g.FillRectangle(b, r);
            if (ShowButtonBorder && Opaque(ButtonBorderColor) && ButtonBorderWidth > 0)
            {
                using (var p = new Pen(ButtonBorderColor, ButtonBorderWidth) { Alignment = PenAlignment.Inset })
                    g.DrawRectangle(p, 0, 0, r.Width - 1, r.Height - 1);
            }
            if (image != null)
            {
                Size s = ImageSize.IsEmpty ? image.Size : ImageSize;
                g.DrawImage(image, new Rectangle((r.Width - s.Width) / 2 + ImageOffset.X, ImageOffset.Y, s.Width, s.Height));
            }
            DuiText.Draw(g, Text, Font, ForeColor, DuiText.Deflate(r, textInnerPadding), textAlign, false, TextRenderMode);
            base.OnPaint(e);
        }
    }

    /// <summary>A named task raised by a light control (e.g. a grid cell), with its data.</summary>
    public class AcceptTaskEventArgs : EventArgs
    {
        public AcceptTaskEventArgs(DuiBaseControl source, string taskName, object data)
        {
            Source = source;
            TaskName = taskName;
            Data = data;
        }

        public DuiBaseControl Source { get; set; }
        public string TaskName { get; set; }
        public object Data { get; set; }
    }

    /// <summary>The item of a list that was clicked.</summary>
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(DuiBaseControl control) { Control = control; }

        public DuiBaseControl Control { get; set; }
    }
}
