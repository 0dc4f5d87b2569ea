// Stand-in for the DSkin UI library (no registry serves it): the item list box, its item collection and scroll bar settings, built on Windows Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>What a control holding a <see cref="DuiItemCollection"/> does with the items.</summary>
    internal interface IDuiItemHost
    {
        void Attach(DuiBaseControl item);
        void Detach(DuiBaseControl item);
        void ItemsChanged();
    }

    /// <summary>
    /// The ordered items of a list box or tab bar. Items are real child controls of the owner; the
    /// collection owns them, so removed items are disposed.
    /// </summary>
    public class DuiItemCollection : IEnumerable<DuiBaseControl>
    {
        private readonly List<DuiBaseControl> items = new List<DuiBaseControl>();
        private readonly IDuiItemHost host;

        internal DuiItemCollection(IDuiItemHost host) { this.host = host; }

        public int Count { get { return items.Count; } }

        public DuiBaseControl this[int index] { get { return items[index]; } }

        public void Add(DuiBaseControl item)
        {
            if (item == null) throw new ArgumentNullException("item");
            items.Add(item);
            host.Attach(item);
            host.ItemsChanged();
        }

        public void AddRange(DuiBaseControl[] items)
        {
            if (items == null) throw new ArgumentNullException("items");
            foreach (DuiBaseControl item in items)
            {
                if (item == null) continue;
                this.items.Add(item);
                host.Attach(item);
            }
            host.ItemsChanged();
        }

        public bool Remove(DuiBaseControl item)
        {
            int index = items.IndexOf(item);
            if (index < 0) return false;
            RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            DuiBaseControl item = items[index];
            items.RemoveAt(index);
            host.Detach(item);
            item.Dispose();
            host.ItemsChanged();
        }

        public void Clear()
        {
            var old = items.ToArray();
            items.Clear();
            foreach (DuiBaseControl item in old)
            {
                host.Detach(item);
                item.Dispose();
            }
            host.ItemsChanged();
        }

        public IEnumerator<DuiBaseControl> GetEnumerator() { return items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>Scroll bar appearance settings (stored; the controls use a standard scroll bar).</summary>
    public class DSkinScrollBar
    {
        public Color ArrowNormalColor { get; set; } = Color.Gray;
        public Color ArrowHoverColor { get; set; } = Color.DimGray;
        public Color ArrowPressColor { get; set; } = Color.Black;
        public bool Fillet { get; set; }
        public bool AutoSize { get; set; }
        public bool BitmapCache { get; set; }
        public Font Font { get; set; }
        public Point Location { get; set; }
        public string Name { get; set; }
        public Orientation Orientation { get; set; } = Orientation.Vertical;
        public Padding ScrollBarPartitionWidth { get; set; }
        public Size Size { get; set; }
        public bool Visible { get; set; } = true;
        public int LargeChange { get; set; } = 10;
        public int SmallChange { get; set; } = 1;
        public int Maximum { get; set; } = 100;
        public Padding Margin { get; set; }
    }

    /// <summary>
    /// A scrolling list of light items: stacked top-down (or, with Ulmul, flowing left-to-right and
    /// wrapping), each at its Margin, invisible items skipped. A vertical scroll bar appears when the
    /// items do not fit. Items out of view are parked just below the visible area.
    /// </summary>
    public class DSkinListBox : Panel, ISupportInitialize, IDuiItemHost
    {
        private readonly Borders borders;
        private readonly VScrollBar bar;
        private readonly List<Point> positions = new List<Point>();
        private int offset, contentHeight, scrollBarWidth = 10;
        private bool initializing, ulmul, enabledFloat, settingBar;
        private DSkinScrollBar innerScrollBar = new DSkinScrollBar();

        public DSkinListBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            Items = new DuiItemCollection(this);
            borders = new Borders(() => Invalidate());
            bar = new VScrollBar { Visible = false, Width = scrollBarWidth, SmallChange = 20, Cursor = Cursors.Default };
            bar.ValueChanged += (s, e) => { if (!settingBar) { offset = bar.Value; PlaceItems(); } };
            Controls.Add(bar);
        }

        public DuiItemCollection Items { get; private set; }

        public Borders Borders
        {
            get { return borders; }
            set { if (value != null && value != borders) borders.CopyFrom(value); }
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public DSkinScrollBar InnerScrollBar
        {
            get { return innerScrollBar; }
            set { if (value != null) innerScrollBar = value; }
        }

        public int ScrollBarWidth
        {
            get { return scrollBarWidth; }
            set { scrollBarWidth = Math.Max(1, value); LayoutItems(); }
        }

        /// <summary>When true the scroll bar floats over the items instead of narrowing the wrap width.</summary>
        public bool EnabledFloat
        {
            get { return enabledFloat; }
            set { enabledFloat = value; LayoutItems(); }
        }

        /// <summary>When true the items flow left-to-right and wrap at the client width.</summary>
        public bool Ulmul
        {
            get { return ulmul; }
            set { ulmul = value; LayoutItems(); }
        }

        private int MaxOffset { get { return Math.Max(0, contentHeight - ClientSize.Height); } }

        /// <summary>Scroll position from 0 (top) to 1 (bottom).</summary>
        public double Value
        {
            get { int max = MaxOffset; return max > 0 ? (double)offset / max : 0d; }
            set
            {
                double v = double.IsNaN(value) ? 0d : Math.Max(0d, Math.Min(1d, value));
                LayoutItems();
                offset = (int)Math.Round(v * MaxOffset);
                PlaceItems();
            }
        }

        public void BeginInit() { initializing = true; }

        public void EndInit()
        {
            initializing = false;
            LayoutItems();
        }

        void IDuiItemHost.Attach(DuiBaseControl item)
        {
            item.SizeChanged += ItemSizeChanged;
            item.VisibleChanged += ItemVisibleChanged;
            item.MouseClick += ItemMouseClick;
            HookChildren(item, item);
            // The list places its items itself; the standard layout pass would only cost time.
            SuspendLayout();
            Controls.Add(item);
            ResumeLayout(false);
        }

        void IDuiItemHost.Detach(DuiBaseControl item)
        {
            item.SizeChanged -= ItemSizeChanged;
            item.VisibleChanged -= ItemVisibleChanged;
            item.MouseClick -= ItemMouseClick;
            SuspendLayout();
            Controls.Remove(item);
            ResumeLayout(false);
        }

        void IDuiItemHost.ItemsChanged() { LayoutItems(); }

        /// <summary>Wheel on any part of an item scrolls; clicks on children that do not pass them to the item count as item clicks.</summary>
        private void HookChildren(Control parent, DuiBaseControl item)
        {
            parent.MouseWheel += ItemMouseWheel;
            foreach (Control child in parent.Controls)
            {
                var light = child as DuiBaseControl;
                if (light == null || !light.BubblesMouse)
                    child.MouseClick += (s, e) => RaiseItemClick(item);
                HookChildren(child, item);
            }
        }

        private void ItemMouseClick(object sender, MouseEventArgs e) { RaiseItemClick((DuiBaseControl)sender); }

        private void RaiseItemClick(DuiBaseControl item)
        {
            var handler = ItemClick;
            if (handler != null) handler(this, new ItemClickEventArgs(item));
        }

        private void ItemMouseWheel(object sender, MouseEventArgs e) { ScrollBy(e.Delta); }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            ScrollBy(e.Delta);
        }

        private void ScrollBy(int delta)
        {
            int target = Math.Max(0, Math.Min(MaxOffset, offset - delta / 120 * 40));
            if (target == offset) return;
            offset = target;
            PlaceItems();
        }

        private void ItemSizeChanged(object sender, EventArgs e) { LayoutItems(); }

        private void ItemVisibleChanged(object sender, EventArgs e)
        {
            var item = (DuiBaseControl)sender;
            if (item.OwnVisible != item.LaidOutVisible) LayoutItems();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutItems();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Borders.Paint(e.Graphics, ClientRectangle);
        }

        /// <summary>Computes every item's place in the list (content coordinates) and the content height.</summary>
        private int Compute(int width)
        {
            positions.Clear();
            int x = 0, y = 0, rowHeight = 0;
            foreach (DuiBaseControl item in Items)
            {
                item.LaidOutVisible = item.OwnVisible;
                if (!item.OwnVisible) { positions.Add(Point.Empty); continue; }
                Padding m = item.Margin;
                if (ulmul)
                {
                    int w = m.Horizontal + item.Width;
                    if (x > 0 && x + w > width) { x = 0; y += rowHeight; rowHeight = 0; }
                    positions.Add(new Point(x + m.Left, y + m.Top));
                    x += w;
                    rowHeight = Math.Max(rowHeight, m.Vertical + item.Height);
                }
                else
                {
                    positions.Add(new Point(m.Left, y + m.Top));
                    y += m.Vertical + item.Height;
                }
            }
            return ulmul ? y + rowHeight : y;
        }

        private void LayoutItems()
        {
            if (initializing || IsDisposed || Items == null) return;
            int viewHeight = ClientSize.Height, width = ClientSize.Width;
            contentHeight = Compute(width);
            bool needBar = viewHeight > 0 && contentHeight > viewHeight;
            if (needBar && ulmul && !enabledFloat) contentHeight = Compute(width - scrollBarWidth);
            PlaceItems();
        }

        /// <summary>Moves the items to their places for the current scroll offset and updates the bar.</summary>
        private void PlaceItems()
        {
            if (initializing || IsDisposed || Items == null) return;
            int viewHeight = ClientSize.Height;
            offset = Math.Max(0, Math.Min(MaxOffset, offset));
            bool needBar = viewHeight > 0 && contentHeight > viewHeight;
            settingBar = true;
            try
            {
                if (needBar)
                {
                    bar.SetBounds(ClientSize.Width - scrollBarWidth, 0, scrollBarWidth, viewHeight);
                    bar.Minimum = 0;
                    bar.Maximum = contentHeight - 1;
                    bar.LargeChange = viewHeight;
                    bar.Value = offset;
                    if (!bar.Visible) bar.Visible = true;
                    bar.BringToFront();
                }
                else if (bar.Visible)
                {
                    bar.Visible = false;
                }
            }
            finally
            {
                settingBar = false;
            }
            for (int i = 0; i < Items.Count && i < positions.Count; i++)
            {
                DuiBaseControl item = Items[i];
                if (!item.LaidOutVisible) continue;
                Point p = positions[i];
                p.Y -= offset;
                if (p.Y + item.Height <= 0 || p.Y >= viewHeight) p.Y = Math.Max(viewHeight, 0);
                if (item.Location != p) item.Location = p;
            }
        }
    }
}
