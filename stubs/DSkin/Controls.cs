// Stand-in for the DSkin UI library (no registry serves it): panels, labels, buttons, text boxes, combo, check box, numeric, group box and tabs, built on Windows Forms.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>A panel that allows a transparent back colour and paints its borders.</summary>
    public class DSkinPanel : Panel
    {
        private readonly Borders borders;

        public DSkinPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            borders = new Borders(() => Invalidate());
            DuiBackgroundRender = new BackgroundRender();
        }

        public Borders Borders
        {
            get { return borders; }
            set { if (value != null && value != borders) borders.CopyFrom(value); }
        }
        public BackgroundRender DuiBackgroundRender { get; set; }
        public Image RightBottom { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Borders.Paint(e.Graphics, ClientRectangle);
        }
    }

    /// <summary>A plain host for light controls; transparent by default.</summary>
    public class DSkinBaseControl : Control
    {
        public DSkinBaseControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = Color.Transparent;
        }

        public Control.ControlCollection DUIControls { get { return Controls; } }
    }

    /// <summary>A label whose inner text padding is its Padding.</summary>
    public class DSkinLabel : Label
    {
        public DSkinLabel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            AutoSize = true;
        }

        public Padding TextInnerPadding { get { return Padding; } set { Padding = value; } }
    }

    /// <summary>A flat button: BaseColor is the back colour, hover/press colours and images by state.</summary>
    public class DSkinButton : Button
    {
        private Color buttonBorderColor = Color.Gray;
        private int buttonBorderWidth = 1;
        private bool showButtonBorder = true;
        private Color hoverColor = Color.Empty, pressColor = Color.Empty;
        private Image normalImage;

        public DSkinButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            FlatStyle = FlatStyle.Flat;
            UseVisualStyleBackColor = false;
            TextImageRelation = TextImageRelation.ImageBeforeText;
            ApplyBorder();
        }

        public bool AdaptImage { get; set; }

        public Color BaseColor { get { return BackColor; } set { BackColor = value; } }

        public Color ButtonBorderColor { get { return buttonBorderColor; } set { buttonBorderColor = value; ApplyBorder(); } }

        public int ButtonBorderWidth { get { return buttonBorderWidth; } set { buttonBorderWidth = Math.Max(0, value); ApplyBorder(); } }

        public bool ShowButtonBorder { get { return showButtonBorder; } set { showButtonBorder = value; ApplyBorder(); } }

        public Color HoverColor
        {
            get { return hoverColor; }
            set { hoverColor = value; FlatAppearance.MouseOverBackColor = value.A > 0 ? value : Color.Empty; }
        }

        public Color PressColor
        {
            get { return pressColor; }
            set { pressColor = value; FlatAppearance.MouseDownBackColor = value.A > 0 ? value : Color.Empty; }
        }

        public Image NormalImage
        {
            get { return normalImage; }
            set { normalImage = value; if (value != null) Image = value; }
        }

        public Image HoverImage { get; set; }
        public Image PressedImage { get; set; }
        /// <summary>
        /// Radius and TextPadding are only stored in this stub and the button is always drawn with
        /// square corners, unlike DSkin, which rounds the button's corners by Radius.
        /// </summary>
        public int Radius { get; set; }
        public int TextPadding { get; set; }

        private void ApplyBorder()
        {
            bool visible = showButtonBorder && buttonBorderColor.A > 0 && buttonBorderWidth > 0;
            FlatAppearance.BorderSize = visible ? buttonBorderWidth : 0;
            if (visible) FlatAppearance.BorderColor = buttonBorderColor;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (normalImage != null && HoverImage != null) Image = HoverImage;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (normalImage != null) Image = normalImage;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (normalImage != null && PressedImage != null) Image = PressedImage;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (normalImage != null)
                Image = ClientRectangle.Contains(e.Location) && HoverImage != null ? HoverImage : normalImage;
            base.OnMouseUp(e);
        }
    }

    /// <summary>A text box with watermark settings (stored).</summary>
    public class DSkinTextBox : TextBox
    {
        public bool BitmapCache { get; set; }
        public Color TransparencyKey { get; set; }
        public Font WaterFont { get; set; }
        /// <summary>
        /// WaterText, WaterFont and WaterTextOffset are only stored in this stub and nothing draws
        /// them, unlike DSkin, whose text box shows WaterText as a watermark.
        /// </summary>
        public string WaterText { get; set; }
        public Point WaterTextOffset { get; set; }
    }

    /// <summary>Same as <see cref="DSkinTextBox"/>.</summary>
    public class DSkinNewTextBox : DSkinTextBox
    {
    }

    /// <summary>The drop-down of a combo box (settings stored).</summary>
    public class DSkinToolStripDropDown : ToolStripDropDown
    {
        public Color BorderColor { get; set; }
        public bool Resizable { get; set; }
        public Color ResizeGridColor { get; set; }
        public Size ResizeGridSize { get; set; }
        public ResizeGridLocation WhereIsResizeGrid { get; set; }
    }

    /// <summary>A drop-down list combo box filled from DataSource (each element becomes an item).</summary>
    public class DSkinComboBox : ComboBox
    {
        private object dataSource;
        private DSkinListBox innerListBox = new DSkinListBox();
        private DSkinToolStripDropDown toolStripDropDown = new DSkinToolStripDropDown();

        public DSkinComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            // Mono leaves the text of a large-font list blank, so the items are drawn here.
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds, selected ? SystemColors.HighlightText : ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
            base.OnDrawItem(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            ItemHeight = Font.Height + 2;
        }

        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                BeginUpdate();
                try
                {
                    Items.Clear();
                    var list = value as IEnumerable;
                    if (list != null && !(value is string))
                        foreach (object o in list) if (o != null) Items.Add(o);
                }
                finally
                {
                    EndUpdate();
                }
                SelectedIndex = -1;
            }
        }

        public new string DisplayMember { get; set; }
        public new string ValueMember { get; set; }

        public bool AutoDrawSelecedItem { get; set; }
        public int ButtonBorderWidth { get; set; }
        public DialogResult DialogResult { get; set; }
        public Color HoverColor { get; set; }
        public Image HoverImage { get; set; }
        public bool IsDrawText { get; set; } = true;
        public Color ItemHoverBackColor { get; set; }
        public Image NormalImage { get; set; }
        public int PaddingLeft { get; set; }
        public Color PressColor { get; set; }
        public Image PressedImage { get; set; }
        public int Radius { get; set; }
        public bool ShowArrow { get; set; } = true;
        public bool ShowButtonBorder { get; set; }
        public ContentAlignment TextAlign { get; set; } = ContentAlignment.MiddleLeft;
        public int TextPadding { get; set; }

        public DSkinListBox InnerListBox
        {
            get { return innerListBox; }
            set { if (value != null) innerListBox = value; }
        }

        public DSkinToolStripDropDown ToolStripDropDown
        {
            get { return toolStripDropDown; }
            set { if (value != null) toolStripDropDown = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                innerListBox.Dispose();
                toolStripDropDown.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A check box with check-mark colour settings (stored).</summary>
    public class DSkinCheckBox : CheckBox
    {
        public DSkinCheckBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public Color CheckFlagColor { get; set; } = Color.Black;
        public Color CheckFlagColorDisabled { get; set; } = Color.Gray;
        public Color CheckRectBackColorDisabled { get; set; } = Color.LightGray;
        public Color CheckRectBackColorHighLight { get; set; } = Color.White;
        public Color CheckRectBackColorNormal { get; set; } = Color.White;
        public Color CheckRectBackColorPressed { get; set; } = Color.LightGray;
        public Color CheckRectColor { get; set; } = Color.Gray;
        public Color CheckRectColorDisabled { get; set; } = Color.LightGray;
        public int CheckRectWidth { get; set; } = 14;
        public int InnerPaddingWidth { get; set; } = 2;
        public int InnerRectInflate { get; set; } = 3;
        public int SpaceBetweenCheckMarkAndText { get; set; } = 3;
        public Color TextColorDisabled { get; set; } = Color.Gray;
        public TextRenderingHint TextRenderingHint { get; set; }
    }

    /// <summary>A numeric up-down with border settings (stored).</summary>
    public class DSkinNumericUpDown : NumericUpDown
    {
        private readonly Borders borders;

        public DSkinNumericUpDown()
        {
            borders = new Borders(() => Invalidate());
        }

        public bool BitmapCache { get; set; }
        public Borders Borders
        {
            get { return borders; }
            set { if (value != null && value != borders) borders.CopyFrom(value); }
        }
        public Image RightBottom { get; set; }
    }

    /// <summary>A group box.</summary>
    public class DSkinGroupBox : GroupBox
    {
        public DSkinGroupBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public Image RightBottom { get; set; }
    }

    /// <summary>
    /// A tab control with skin settings (stored). BackColor is kept here; only an opaque colour reaches
    /// the base control, which cannot take a transparent one.
    /// </summary>
    public class DSkinTabControl : TabControl
    {
        private Color backColor = Color.Empty;
        private readonly Borders borders;

        public DSkinTabControl()
        {
            borders = new Borders(() => Invalidate());
        }

        public new Color BackColor
        {
            get { return backColor.IsEmpty ? base.BackColor : backColor; }
            set
            {
                backColor = value;
                if (!value.IsEmpty && value.A == 255) base.BackColor = value;
            }
        }

        public bool BitmapCache { get; set; }
        public Borders Borders
        {
            get { return borders; }
            set { if (value != null && value != borders) borders.CopyFrom(value); }
        }
        public Color[] HoverBackColors { get; set; }
        public Color[] NormalBackColors { get; set; }
        public Color[] SelectedBackColors { get; set; }
        public Image ItemBackgroundImage { get; set; }
        public Image ItemBackgroundImageHover { get; set; }
        public Image ItemBackgroundImageSelected { get; set; }
        public ePageImagePosition PageImagePosition { get; set; }
        public ContentAlignment PageTextAlign { get; set; } = ContentAlignment.MiddleCenter;
        public Color SelectedBottomLineColor { get; set; }
        public uint SelectedBottomLineHeight { get; set; }
        public Point TextOffset { get; set; }
        public Color UpdownBtnArrowNormalColor { get; set; }
        public Color UpdownBtnArrowPressColor { get; set; }
        public Color UpdownBtnBackColor { get; set; }
        public Color UpdownBtnBorderColor { get; set; }
    }

    /// <summary>A tab page that allows a transparent back colour.</summary>
    public class DSkinTabPage : TabPage
    {
        public DSkinTabPage()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            UseVisualStyleBackColor = false;
        }

        public Image TabItemImage { get; set; }
    }

    /// <summary>An item of a <see cref="DSkinTabBar"/>: a light button bound to a tab page.</summary>
    public class DSkinTabItem : DuiButton
    {
        private bool selected;

        public TabPage TabPage { get; set; }

        public virtual bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                OnSelectedChanged();
                Invalidate();
            }
        }

        protected virtual void OnSelectedChanged()
        {
        }
    }

    /// <summary>
    /// A bar of tab items laid out in order (top-down or left-to-right). Clicking an item selects it and
    /// shows its page in <see cref="TabControl"/>; a page change in the tab control selects the matching item.
    /// </summary>
    public class DSkinTabBar : Panel, IDuiItemHost
    {
        private TabControl tabControl;
        private Orientation orientation = Orientation.Horizontal;
        private bool synced;

        public DSkinTabBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Items = new DuiItemCollection(this);
        }

        public DuiItemCollection Items { get; private set; }

        public bool EnabledLayoutContent { get; set; }

        public Orientation Orientation
        {
            get { return orientation; }
            set { orientation = value; LayoutItems(); }
        }

        public TabControl TabControl
        {
            get { return tabControl; }
            set
            {
                if (tabControl != null) tabControl.SelectedIndexChanged -= TabControlSelectedIndexChanged;
                tabControl = value;
                synced = false;
                if (tabControl != null)
                {
                    tabControl.SelectedIndexChanged += TabControlSelectedIndexChanged;
                    if (tabControl.TabCount > 0) SyncFromTabControl();
                }
            }
        }

        void IDuiItemHost.Attach(DuiBaseControl item)
        {
            item.Click += ItemClicked;
            item.VisibleChanged += ItemVisibleChanged;
            item.SizeChanged += ItemSizeChanged;
            Controls.Add(item);
        }

        void IDuiItemHost.Detach(DuiBaseControl item)
        {
            item.Click -= ItemClicked;
            item.VisibleChanged -= ItemVisibleChanged;
            item.SizeChanged -= ItemSizeChanged;
            Controls.Remove(item);
        }

        void IDuiItemHost.ItemsChanged()
        {
            LayoutItems();
            synced = false;
            if (tabControl != null && tabControl.TabCount > 0) SyncFromTabControl();
        }

        private void ItemSizeChanged(object sender, EventArgs e) { LayoutItems(); }

        private void ItemVisibleChanged(object sender, EventArgs e)
        {
            var item = (DuiBaseControl)sender;
            if (item.OwnVisible != item.LaidOutVisible) LayoutItems();
        }

        private void ItemClicked(object sender, EventArgs e)
        {
            var item = sender as DSkinTabItem;
            if (item == null) return;
            foreach (DuiBaseControl c in Items)
            {
                var t = c as DSkinTabItem;
                if (t != null && t != item && t.Selected) t.Selected = false;
            }
            item.Selected = true;
            if (tabControl != null && item.TabPage != null && tabControl.TabPages.Contains(item.TabPage))
                tabControl.SelectedTab = item.TabPage;
        }

        private void TabControlSelectedIndexChanged(object sender, EventArgs e)
        {
            SyncFromTabControl();
        }

        private void SyncFromTabControl()
        {
            if (tabControl == null) return;
            TabPage page = tabControl.SelectedTab;
            foreach (DuiBaseControl c in Items)
            {
                var t = c as DSkinTabItem;
                if (t == null) continue;
                bool want = page != null && t.TabPage == page;
                if (!synced || t.Selected != want) t.Selected = want;
            }
            synced = true;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (!synced && IsHandleCreated && tabControl != null && tabControl.TabCount > 0) SyncFromTabControl();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            synced = false;
            SyncFromTabControl();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutItems();
        }

        private void LayoutItems()
        {
            if (Items == null) return;
            int x = 0, y = 0;
            foreach (DuiBaseControl item in Items)
            {
                item.LaidOutVisible = item.OwnVisible;
                if (!item.OwnVisible) continue;
                Padding m = item.Margin;
                Point p;
                if (orientation == Orientation.Vertical)
                {
                    p = new Point(m.Left, y + m.Top);
                    y += m.Vertical + item.Height;
                }
                else
                {
                    p = new Point(x + m.Left, m.Top);
                    x += m.Horizontal + item.Width;
                }
                if (item.Location != p) item.Location = p;
            }
        }
    }
}
