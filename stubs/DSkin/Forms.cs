// Stand-in for the DSkin UI library (no registry serves it): the skinned form and its caption buttons, built on Windows Forms.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.Forms
{
    /// <summary>Settings of one of the standard caption boxes (stored).</summary>
    public class ControlBoxSettings
    {
        public Color HoverBackColor { get; set; }
        public Color NormalColor { get; set; }
        public Color PressBackColor { get; set; }
        public int Radius { get; set; }
        public string ToolTip { get; set; }
    }

    /// <summary>A custom caption button.</summary>
    public class SystemButton
    {
        public string Name { get; set; }
        public Image Image { get; set; }
        public Color HoverBackColor { get; set; }
        public Color PressBackColor { get; set; }
        public int Radius { get; set; }
        public string ToolTip { get; set; }

        /// <summary>The button's rectangle in the form's client coordinates.</summary>
        public Rectangle Bounds { get; internal set; }
    }

    public class SystemButtonMouseClickEventArgs : EventArgs
    {
        public SystemButtonMouseClickEventArgs(SystemButton button, MouseButtons mouseButton)
        {
            Button = button;
            MouseButton = mouseButton;
        }

        public SystemButton Button { get; set; }
        public MouseButtons MouseButton { get; set; }
    }

    /// <summary>The caption buttons of a form; any change rebuilds the caption strip.</summary>
    public class SystemButtonCollection : Collection<SystemButton>
    {
        private readonly DSkinForm owner;

        internal SystemButtonCollection(DSkinForm owner) { this.owner = owner; }

        protected override void InsertItem(int index, SystemButton item) { base.InsertItem(index, item); owner.RebuildCaption(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); owner.RebuildCaption(); }
        protected override void SetItem(int index, SystemButton item) { base.SetItem(index, item); owner.RebuildCaption(); }
        protected override void ClearItems() { base.ClearItems(); owner.RebuildCaption(); }
    }

    /// <summary>
    /// A form with a caption strip (docked at the top, 30 high) holding its custom system buttons at the
    /// right end; the strip shows only while there are buttons.
    /// </summary>
    public class DSkinForm : Form
    {
        private readonly CaptionStrip strip;
        private ToolTip toolTip;

        public DSkinForm()
        {
            SystemButtons = new SystemButtonCollection(this);
            strip = new CaptionStrip { Dock = DockStyle.Top, Height = 30, Visible = false, Name = "captionStrip" };
            strip.Layout += (s, e) => LayoutCaptionButtons();
            strip.LocationChanged += (s, e) => UpdateButtonBounds();
            Controls.Add(strip);
        }

        public SystemButtonCollection SystemButtons { get; private set; }

        public event EventHandler<SystemButtonMouseClickEventArgs> SystemButtonMouseClick;

        /// <summary>
        /// This stub only stores the settings of the close, maximize, minimize and restore boxes
        /// and never draws those boxes; DSkin's form draws its own caption boxes from these
        /// settings.
        /// </summary>
        public ControlBoxSettings CloseBox { get; set; } = new ControlBoxSettings { ToolTip = "关闭" };
        public ControlBoxSettings MaxBox { get; set; } = new ControlBoxSettings { ToolTip = "最大化" };
        public ControlBoxSettings MinBox { get; set; } = new ControlBoxSettings { ToolTip = "最小化" };
        public ControlBoxSettings NormalBox { get; set; } = new ControlBoxSettings { ToolTip = "还原" };

        /// <summary>
        /// AnimationType, the halo, shadow and layered-window settings are only stored in this stub
        /// and change nothing on screen, whereas DSkin's form applies them when it renders the
        /// window.
        /// </summary>
        public AnimationTypes AnimationType { get; set; }
        public Color CaptionColor { get; set; } = Color.Black;
        public Font CaptionFont { get; set; }
        public bool DrawIcon { get; set; } = true;
        public Color HaloColor { get; set; }
        public int HaloSize { get; set; }
        public bool ShowShadow { get; set; }
        public bool IsLayeredWindowForm { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The strip stays at the back of the z-order, so it docks first and Fill content takes the rest.
            if (strip != null && e.Control != strip) strip.SendToBack();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && toolTip != null) toolTip.Dispose();
            base.Dispose(disposing);
        }

        internal void RebuildCaption()
        {
            foreach (Control c in strip.ChildArray())
            {
                strip.Controls.Remove(c);
                c.Dispose();
            }
            if (toolTip == null) toolTip = new ToolTip();
            toolTip.RemoveAll();
            foreach (SystemButton sb in SystemButtons)
            {
                var b = new CaptionButton(sb);
                b.MouseClick += CaptionButtonMouseClick;
                if (!CaptionColor.IsEmpty && CaptionColor.A > 0) b.ForeColor = CaptionColor;
                if (!string.IsNullOrEmpty(sb.ToolTip)) toolTip.SetToolTip(b, sb.ToolTip);
                strip.Controls.Add(b);
            }
            strip.Visible = SystemButtons.Count > 0;
            LayoutCaptionButtons();
        }

        private void CaptionButtonMouseClick(object sender, MouseEventArgs e)
        {
            var b = (CaptionButton)sender;
            UpdateButtonBounds();
            var handler = SystemButtonMouseClick;
            if (handler != null) handler(this, new SystemButtonMouseClickEventArgs(b.Button, e.Button));
        }

        private void LayoutCaptionButtons()
        {
            int x = strip.ClientSize.Width - 4;
            for (int i = strip.Controls.Count - 1; i >= 0; i--)
            {
                Control c = strip.Controls[i];
                x -= c.Width;
                c.SetBounds(x, 0, c.Width, strip.ClientSize.Height);
                x -= 2;
            }
            UpdateButtonBounds();
        }

        private void UpdateButtonBounds()
        {
            foreach (Control c in strip.Controls)
            {
                var b = c as CaptionButton;
                if (b != null) b.Button.Bounds = new Rectangle(strip.Left + b.Left, strip.Top + b.Top, b.Width, b.Height);
            }
        }

        /// <summary>The strip: transparent, so the form background shows through.</summary>
        private sealed class CaptionStrip : Panel
        {
            public CaptionStrip()
            {
                SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
                BackColor = Color.Transparent;
            }

            public Control[] ChildArray()
            {
                var list = new Control[Controls.Count];
                Controls.CopyTo(list, 0);
                return list;
            }
        }

        /// <summary>One caption button: the image (when it has any content) or else the tooltip text.</summary>
        private sealed class CaptionButton : Control
        {
            private bool hover, pressed;
            private readonly bool showImage;

            public CaptionButton(SystemButton button)
            {
                SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint |
                    ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
                BackColor = Color.Transparent;
                Button = button;
                Name = button.Name;
                Cursor = Cursors.Hand;
                showImage = button.Image != null && HasContent(button.Image);
                if (showImage)
                    Width = Math.Min(Math.Max(button.Image.Width, 16), 26) + 12;
                else
                    Width = TextRenderer.MeasureText(Caption, SystemFonts.MessageBoxFont).Width + 12;
                Height = 30;
            }

            public SystemButton Button { get; private set; }

            private string Caption
            {
                get { return !string.IsNullOrEmpty(Button.ToolTip) ? Button.ToolTip : (Button.Name ?? "?"); }
            }

            private static bool HasContent(Image image)
            {
                var bmp = image as Bitmap;
                if (bmp == null) return true;
                try
                {
                    Color first = bmp.GetPixel(0, 0);
                    int stepX = Math.Max(1, bmp.Width / 64), stepY = Math.Max(1, bmp.Height / 64);
                    for (int y = 0; y < bmp.Height; y += stepY)
                        for (int x = 0; x < bmp.Width; x += stepX)
                            if (bmp.GetPixel(x, y).ToArgb() != first.ToArgb()) return true;
                    return false;
                }
                catch (Exception)
                {
                    return true;
                }
            }

            protected override void OnMouseEnter(EventArgs e) { hover = true; Invalidate(); base.OnMouseEnter(e); }
            protected override void OnMouseLeave(EventArgs e) { hover = false; pressed = false; Invalidate(); base.OnMouseLeave(e); }
            protected override void OnMouseDown(MouseEventArgs e) { pressed = true; Invalidate(); base.OnMouseDown(e); }
            protected override void OnMouseUp(MouseEventArgs e) { pressed = false; Invalidate(); base.OnMouseUp(e); }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                Color back = pressed ? Button.PressBackColor : hover ? Button.HoverBackColor : Color.Empty;
                if (hover && (back.IsEmpty || back.A == 0)) back = Color.FromArgb(60, 128, 128, 128);
                if (!back.IsEmpty && back.A > 0) using (var b = new SolidBrush(back)) g.FillRectangle(b, ClientRectangle);
                if (showImage)
                {
                    Image img = Button.Image;
                    float scale = Math.Min(1f, 26f / Math.Max(1, Math.Max(img.Width, img.Height)));
                    int w = (int)(img.Width * scale), h = (int)(img.Height * scale);
                    g.DrawImage(img, new Rectangle((Width - w) / 2, (Height - h) / 2, w, h));
                }
                else
                {
                    TextRenderer.DrawText(g, Caption, SystemFonts.MessageBoxFont, ClientRectangle, ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
                }
                base.OnPaint(e);
            }
        }
    }
}
