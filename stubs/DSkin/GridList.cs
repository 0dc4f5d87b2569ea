// Stand-in for the DSkin UI library (no registry serves it): the grid list with its columns, rows and cells, built on Windows Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>A grid column: header text, the data member it shows, width and cell kind.</summary>
    public class DSkinGridListColumn
    {
        public string Name { get; set; }
        public string DataPropertyName { get; set; }
        public int Width { get; set; } = 100;
        public ControlType ItemType { get; set; }

        /// <summary>A type deriving from <see cref="DSkinGridListCell"/> (parameterless constructor) created for each row.</summary>
        public Type CellTemplate { get; set; }
    }

    public class DSkinGridListColumnCollection : IEnumerable<DSkinGridListColumn>
    {
        private readonly List<DSkinGridListColumn> columns = new List<DSkinGridListColumn>();
        private readonly DSkinGridList owner;

        internal DSkinGridListColumnCollection(DSkinGridList owner) { this.owner = owner; }

        public int Count { get { return columns.Count; } }

        public DSkinGridListColumn this[int index] { get { return columns[index]; } }

        public void Add(DSkinGridListColumn column)
        {
            if (column == null) throw new ArgumentNullException("column");
            columns.Add(column);
            owner.ColumnsChanged();
        }

        public void AddRange(DSkinGridListColumn[] columns)
        {
            if (columns == null) throw new ArgumentNullException("columns");
            foreach (DSkinGridListColumn c in columns) if (c != null) this.columns.Add(c);
            owner.ColumnsChanged();
        }

        public void Clear()
        {
            columns.Clear();
            owner.ColumnsChanged();
        }

        public IEnumerator<DSkinGridListColumn> GetEnumerator() { return columns.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return columns.GetEnumerator(); }
    }

    public class DSkinGridListRowCollection : IEnumerable<DSkinGridListRow>
    {
        private readonly List<DSkinGridListRow> rows = new List<DSkinGridListRow>();
        private readonly DSkinGridList owner;

        internal DSkinGridListRowCollection(DSkinGridList owner) { this.owner = owner; }

        public int Count { get { return rows.Count; } }

        public DSkinGridListRow this[int index] { get { return rows[index]; } }

        /// <summary>Adds a row with one cell per column, taking the values in column order (missing ones empty).</summary>
        public DSkinGridListRow AddRow(params object[] values)
        {
            var row = new DSkinGridListRow();
            Add(row, values ?? new object[0]);
            return row;
        }

        public void Add(DSkinGridListRow row)
        {
            if (row == null) throw new ArgumentNullException("row");
            Add(row, null);
        }

        private void Add(DSkinGridListRow row, object[] values)
        {
            row.Index = rows.Count;
            rows.Add(row);
            owner.AttachRow(row, values);
        }

        public void RemoveAt(int index)
        {
            DSkinGridListRow row = rows[index];
            rows.RemoveAt(index);
            for (int i = index; i < rows.Count; i++) rows[i].Index = i;
            owner.DetachRow(row);
            owner.RowsChanged(false);
        }

        public void Clear()
        {
            var old = rows.ToArray();
            rows.Clear();
            foreach (DSkinGridListRow row in old) owner.DetachRow(row);
            owner.RowsChanged(false);
        }

        public IEnumerator<DSkinGridListRow> GetEnumerator() { return rows.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return rows.GetEnumerator(); }
    }

    /// <summary>One grid row: a strip holding its cells (plain text cells are painted by the row itself).</summary>
    public class DSkinGridListRow : Control
    {
        private List<DSkinGridListCell> cells = new List<DSkinGridListCell>();

        public DSkinGridListRow()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        public List<DSkinGridListCell> Cells
        {
            get { return cells; }
            set { cells = value ?? new List<DSkinGridListCell>(); }
        }

        private int index;

        /// <summary>Position of the row in the grid's Rows (repaints on change: alternate rows are tinted).</summary>
        public int Index
        {
            get { return index; }
            internal set { if (index != value) { index = value; Invalidate(); } }
        }

        internal DSkinGridList Grid { get; set; }

        internal static bool PaintedByRow(DSkinGridListCell cell)
        {
            return cell.GetType() == typeof(DSkinGridListCell);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            Invalidate(true);
        }

        /// <summary>A click on a cell the row paints is that cell's click.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (DSkinGridListCell cell in cells)
                if (PaintedByRow(cell) && cell.Parent == null && cell.Bounds.Contains(e.Location))
                    cell.RaiseMouseClick(new MouseEventArgs(e.Button, e.Clicks, e.X - cell.Left, e.Y - cell.Top, e.Delta));
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Color back = Color.White;
            if (Grid != null)
            {
                if (Grid.SelectedItem == this) back = Color.FromArgb(204, 228, 247);
                else if (Index % 2 == 1 && !Grid.DoubleItemsBackColor.IsEmpty && Grid.DoubleItemsBackColor.A > 0) back = Grid.DoubleItemsBackColor;
                else if (Grid.BackColor.A == 255) back = Grid.BackColor;
            }
            using (var b = new SolidBrush(back)) e.Graphics.FillRectangle(b, ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            foreach (DSkinGridListCell cell in cells)
                if (PaintedByRow(cell) && cell.Parent == null) cell.DrawValue(g, cell.Bounds, ForeColor, Font);
            Color line = Grid != null ? Grid.GridLineColor : Color.Empty;
            if (!line.IsEmpty && line.A > 0)
            {
                using (var p = new Pen(line))
                {
                    foreach (DSkinGridListCell cell in cells) g.DrawLine(p, cell.Bounds.Right - 1, 0, cell.Bounds.Right - 1, Height - 1);
                    g.DrawLine(p, 0, Height - 1, Width, Height - 1);
                }
            }
            base.OnPaint(e);
        }
    }

    /// <summary>
    /// A grid cell. The plain cell shows Value as text; templates (subclasses) add their own child
    /// controls and can use Row and GridList once <see cref="OnCellInitialized"/> is called.
    /// </summary>
    public class DSkinGridListCell : DuiBaseControl
    {
        private object value;

        public object Value
        {
            get { return value; }
            set
            {
                this.value = value;
                Text = value == null ? "" : (value.ToString() ?? "");
                ValueUpdated();
                if (Parent != null) Invalidate();
                else if (Row != null) Row.Invalidate(Bounds);
            }
        }

        public DSkinGridListRow Row { get; set; }
        public DSkinGridListColumn Column { get; set; }
        public DSkinGridList GridList { get; set; }

        /// <summary>Called once Row, Column, GridList and Value are set, before the cell is placed in the row.</summary>
        protected virtual void OnCellInitialized()
        {
        }

        internal void Initialize() { OnCellInitialized(); }

        internal void RaiseMouseClick(MouseEventArgs e) { OnMouseClick(e); }

        internal virtual void ValueUpdated()
        {
        }

        internal void DrawValue(Graphics g, Rectangle r, Color color, Font font)
        {
            r.Inflate(-4, 0);
            DuiText.Draw(g, Text, font, color, r, ContentAlignment.MiddleLeft, false, System.Drawing.Text.TextRenderingHint.SystemDefault);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (DSkinGridListRow.PaintedByRow(this)) DrawValue(e.Graphics, ClientRectangle, Row != null ? Row.ForeColor : ForeColor, Font);
        }
    }

    /// <summary>A cell hosting a NumericUpDown; a committed edit raises the grid's "EndEdit" task.</summary>
    internal sealed class NumericGridListCell : DSkinGridListCell
    {
        private readonly NumericUpDown editor;
        private bool loading;

        public NumericGridListCell()
        {
            editor = new NumericUpDown { Minimum = int.MinValue, Maximum = int.MaxValue, Dock = DockStyle.Fill };
            editor.ValueChanged += (s, e) => Commit();
            editor.Leave += (s, e) => Commit();
            Controls.Add(editor);
            Padding = new Padding(2, 3, 2, 2);
        }

        internal override void ValueUpdated()
        {
            if (editor == null) return;
            loading = true;
            try
            {
                decimal d = 0m;
                try { if (Value != null) d = Convert.ToDecimal(Value); }
                catch (Exception) { d = 0m; }
                editor.Value = Math.Max(editor.Minimum, Math.Min(editor.Maximum, d));
            }
            finally
            {
                loading = false;
            }
        }

        private void Commit()
        {
            if (loading) return;
            decimal d = editor.Value;
            object newValue;
            if (Value is int) newValue = (int)d;
            else if (Value is long) newValue = (long)d;
            else if (Value is short) newValue = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, d));
            else if (Value is double) newValue = (double)d;
            else if (Value is float) newValue = (float)d;
            else if (Value is string) newValue = d.ToString();
            else if (Value is decimal) newValue = d;
            else newValue = (int)d;
            if (Equals(newValue, Value)) return;
            Value = newValue;
            if (GridList == null) return;
            GridList.SelectedItem = Row;
            GridList.OnAcceptTask(new AcceptTaskEventArgs(this, "EndEdit", Value));
        }
    }

    /// <summary>
    /// A grid of rows under a header. Rows come from Rows.AddRow or DataSource; the body scrolls and
    /// rows added at the end are scrolled into view. Only the rows in view are placed in the body, so
    /// long lists stay cheap.
    /// </summary>
    public class DSkinGridList : UserControl, ISupportInitialize
    {
        private readonly Borders borders;
        private readonly HeaderStrip header;
        private readonly RowHost body;
        private readonly VScrollBar vbar;
        private readonly HScrollBar hbar;
        private int vOffset, hOffset, columnHeight = 30, rowHeight = 30, batch;
        private bool laying, settingBars;
        private object dataSource;
        private Font headerFont;
        private DSkinGridListRow selectedItem;
        private readonly List<DSkinGridListRow> shown = new List<DSkinGridListRow>();
        private Color doubleItemsBackColor = Color.FromArgb(245, 245, 245), gridLineColor = Color.FromArgb(225, 225, 225);

        public DSkinGridList()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = Color.White;
            Columns = new DSkinGridListColumnCollection(this);
            Rows = new DSkinGridListRowCollection(this);
            borders = new Borders(BordersChanged);
            BackPageButton = new DuiButton();
            FirstPageButton = new DuiButton();
            GoPageButton = new DuiButton();
            LastPageButton = new DuiButton();
            NextPageButton = new DuiButton();
            HScrollBar = new DSkinScrollBar { Orientation = Orientation.Horizontal };
            VScrollBar = new DSkinScrollBar();

            body = new RowHost { Dock = DockStyle.Fill };
            header = new HeaderStrip(this) { Dock = DockStyle.Top, Height = columnHeight };
            vbar = new VScrollBar { Dock = DockStyle.Right, Visible = false, SmallChange = rowHeight };
            hbar = new HScrollBar { Dock = DockStyle.Bottom, Visible = false, SmallChange = 20 };
            vbar.ValueChanged += (s, e) => { if (!settingBars) { vOffset = vbar.Value; PlaceRows(); } };
            hbar.ValueChanged += (s, e) => { if (!settingBars) { hOffset = hbar.Value; PlaceRows(); } };
            body.SizeChanged += (s, e) => LayoutRows();
            body.MouseWheel += (s, e) => ScrollBy(e.Delta);
            // Added first = docked last: the bars take the edges, the header the top, the body the rest.
            Controls.Add(body);
            Controls.Add(header);
            Controls.Add(vbar);
            Controls.Add(hbar);
        }

        public DSkinGridListColumnCollection Columns { get; private set; }
        public DSkinGridListRowCollection Rows { get; private set; }

        public event EventHandler<AcceptTaskEventArgs> AcceptTask;

        /// <summary>Raises <see cref="AcceptTask"/> (cell templates call it).</summary>
        public void OnAcceptTask(AcceptTaskEventArgs e)
        {
            var handler = AcceptTask;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// In this stub the paging buttons and the DSkinScrollBar objects are created but never
        /// placed on the grid; scrolling uses standard Windows Forms scroll bars instead, whereas
        /// DSkin's grid displays its own skinned bars.
        /// </summary>
        public DuiButton BackPageButton { get; set; }
        public DuiButton FirstPageButton { get; set; }
        public DuiButton GoPageButton { get; set; }
        public DuiButton LastPageButton { get; set; }
        public DuiButton NextPageButton { get; set; }
        public DSkinScrollBar HScrollBar { get; set; }
        public DSkinScrollBar VScrollBar { get; set; }
        public Borders Borders
        {
            get { return borders; }
            set { if (value != null && value != borders) borders.CopyFrom(value); }
        }
        /// <summary>
        /// EnabledOrder is only stored in this stub: header clicks are not handled, so it never
        /// changes the row order.
        /// </summary>
        public bool EnabledOrder { get; set; }

        public int ColumnHeight
        {
            get { return columnHeight; }
            set { columnHeight = Math.Max(0, value); header.Height = columnHeight; }
        }

        public int RowHeight
        {
            get { return rowHeight; }
            set
            {
                rowHeight = Math.Max(1, value);
                vbar.SmallChange = rowHeight;
                foreach (DSkinGridListRow row in Rows) LayoutCells(row);
                LayoutRows();
            }
        }

        public Color DoubleItemsBackColor
        {
            get { return doubleItemsBackColor; }
            set { doubleItemsBackColor = value; body.Invalidate(true); }
        }

        public Color GridLineColor
        {
            get { return gridLineColor; }
            set { gridLineColor = value; header.Invalidate(); body.Invalidate(true); }
        }

        public Font HeaderFont
        {
            get { return headerFont ?? Font; }
            set { headerFont = value; header.Invalidate(); }
        }

        /// <summary>The highlighted row (set by clicking a row).</summary>
        public DSkinGridListRow SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (selectedItem == value) return;
                DSkinGridListRow old = selectedItem;
                selectedItem = value;
                if (old != null && !old.IsDisposed) old.Invalidate(true);
                if (value != null) value.Invalidate(true);
            }
        }

        /// <summary>Setting an enumerable replaces the rows: one per element, cell i from the member named by Columns[i].DataPropertyName.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                batch++;
                body.SuspendLayout();
                try
                {
                    Rows.Clear();
                    var list = value as IEnumerable;
                    if (list != null && !(value is string))
                    {
                        foreach (object element in list)
                        {
                            var values = new object[Columns.Count];
                            for (int i = 0; i < values.Length; i++) values[i] = ReadMember(element, Columns[i].DataPropertyName);
                            Rows.AddRow(values);
                        }
                    }
                }
                finally
                {
                    body.ResumeLayout(false);
                    batch--;
                }
                vOffset = 0;
                LayoutRows();
            }
        }

        public void BeginInit() { batch++; }

        public void EndInit()
        {
            if (batch > 0) batch--;
            LayoutRows();
        }

        private static object ReadMember(object element, string name)
        {
            if (element == null || string.IsNullOrEmpty(name)) return null;
            Type t = element.GetType();
            PropertyInfo p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (p != null && p.CanRead && p.GetIndexParameters().Length == 0) return p.GetValue(element, null);
            FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.Instance);
            return f != null ? f.GetValue(element) : null;
        }

        private void BordersChanged()
        {
            Padding = Borders.VisibleWidths;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Borders.Paint(e.Graphics, ClientRectangle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BackPageButton.Dispose();
                FirstPageButton.Dispose();
                GoPageButton.Dispose();
                LastPageButton.Dispose();
                NextPageButton.Dispose();
                foreach (DSkinGridListRow row in Rows) row.Dispose();
            }
            base.Dispose(disposing);
        }

        private int TotalColumnWidth
        {
            get
            {
                int w = 0;
                foreach (DSkinGridListColumn c in Columns) w += Math.Max(0, c.Width);
                return w;
            }
        }

        private DSkinGridListCell CreateCell(DSkinGridListColumn column)
        {
            if (column.CellTemplate != null)
            {
                var cell = Activator.CreateInstance(column.CellTemplate) as DSkinGridListCell;
                if (cell == null) throw new ArgumentException("CellTemplate must derive from DSkinGridListCell: " + column.CellTemplate);
                return cell;
            }
            if (column.ItemType == ControlType.NumericUpDown) return new NumericGridListCell();
            return new DSkinGridListCell();
        }

        /// <summary>Sets up a new cell and, unless the row paints it, places it in the row.</summary>
        private void SetUpCell(DSkinGridListRow row, DSkinGridListCell cell, DSkinGridListColumn column, bool hasValue, object value)
        {
            cell.Row = row;
            cell.Column = column;
            cell.GridList = this;
            if (hasValue) cell.Value = value;
            cell.Initialize();
            if (!DSkinGridListRow.PaintedByRow(cell))
            {
                HookSelection(cell, row);
                cell.Enter += (s, e) => SelectedItem = row;
                row.Controls.Add(cell);
            }
        }

        private void HookSelection(Control c, DSkinGridListRow row)
        {
            c.MouseDown += (s, e) => SelectedItem = row;
            c.MouseWheel += (s, e) => ScrollBy(e.Delta);
            foreach (Control child in c.Controls) HookSelection(child, row);
        }

        internal void AttachRow(DSkinGridListRow row, object[] values)
        {
            row.Grid = this;
            row.Height = rowHeight;
            for (int i = 0; i < Columns.Count; i++)
            {
                DSkinGridListCell cell;
                if (i < row.Cells.Count)
                {
                    cell = row.Cells[i];
                    SetUpCell(row, cell, Columns[i], false, null);
                }
                else
                {
                    cell = CreateCell(Columns[i]);
                    row.Cells.Add(cell);
                    SetUpCell(row, cell, Columns[i], true, values != null && i < values.Length ? values[i] : null);
                }
            }
            LayoutCells(row);
            row.MouseDown += (s, e) => SelectedItem = row;
            row.MouseWheel += (s, e) => ScrollBy(e.Delta);
            RowsChanged(true);
        }

        internal void DetachRow(DSkinGridListRow row)
        {
            if (selectedItem == row) selectedItem = null;
            shown.Remove(row);
            if (row.Parent == body) body.Controls.Remove(row);
            row.Dispose();
        }

        internal void RowsChanged(bool added)
        {
            if (batch > 0) return;
            if (added) vOffset = int.MaxValue;
            LayoutRows();
        }

        internal void ColumnsChanged()
        {
            if (Columns.Count == 0)
            {
                Rows.Clear();
            }
            else
            {
                foreach (DSkinGridListRow row in Rows)
                {
                    for (int i = row.Cells.Count; i < Columns.Count; i++)
                    {
                        DSkinGridListCell cell = CreateCell(Columns[i]);
                        row.Cells.Add(cell);
                        SetUpCell(row, cell, Columns[i], true, null);
                    }
                    LayoutCells(row);
                }
            }
            header.Invalidate();
            LayoutRows();
        }

        private void LayoutCells(DSkinGridListRow row)
        {
            int x = 0;
            for (int i = 0; i < row.Cells.Count; i++)
            {
                int w = i < Columns.Count ? Math.Max(0, Columns[i].Width) : 0;
                row.Cells[i].SetBounds(x, 0, w, rowHeight);
                x += w;
            }
            row.Invalidate();
        }

        private void ScrollBy(int delta)
        {
            int target = vOffset - delta / 120 * rowHeight * 3;
            if (target == vOffset) return;
            vOffset = target;
            PlaceRows();
        }

        /// <summary>Shows or hides the scroll bars for the content size, then places the rows.</summary>
        private void LayoutRows()
        {
            if (batch > 0 || laying || IsDisposed) return;
            laying = true;
            try
            {
                int contentW = TotalColumnWidth, contentH = Rows.Count * rowHeight;
                // Two passes: showing one bar narrows the view and may call for the other.
                for (int pass = 0; pass < 2; pass++)
                {
                    bool needV = body.ClientSize.Height > 0 && contentH > body.ClientSize.Height;
                    if (needV != vbar.Visible) vbar.Visible = needV;
                    bool needH = body.ClientSize.Width > 0 && contentW > body.ClientSize.Width;
                    if (needH != hbar.Visible) hbar.Visible = needH;
                }
            }
            finally
            {
                laying = false;
            }
            PlaceRows();
        }

        private void PlaceRows()
        {
            if (batch > 0 || IsDisposed) return;
            int viewW = body.ClientSize.Width, viewH = body.ClientSize.Height;
            int contentW = TotalColumnWidth, contentH = Rows.Count * rowHeight;
            vOffset = Math.Max(0, Math.Min(Math.Max(0, contentH - viewH), vOffset));
            hOffset = Math.Max(0, Math.Min(Math.Max(0, contentW - viewW), hOffset));
            settingBars = true;
            try
            {
                if (vbar.Visible)
                {
                    vbar.Minimum = 0;
                    vbar.Maximum = Math.Max(0, contentH - 1);
                    vbar.LargeChange = Math.Max(1, viewH);
                    vbar.Value = vOffset;
                }
                if (hbar.Visible)
                {
                    hbar.Minimum = 0;
                    hbar.Maximum = Math.Max(0, contentW - 1);
                    hbar.LargeChange = Math.Max(1, viewW);
                    hbar.Value = hOffset;
                }
            }
            finally
            {
                settingBars = false;
            }
            // Only the rows in view are children of the body; the others wait unparented.
            int width = Math.Max(contentW, viewW);
            int first = vOffset / rowHeight;
            int last = viewH > 0 ? Math.Min(Rows.Count - 1, (vOffset + viewH - 1) / rowHeight) : first - 1;
            body.SuspendLayout();
            try
            {
                for (int k = shown.Count - 1; k >= 0; k--)
                {
                    DSkinGridListRow row = shown[k];
                    if (row.Index >= first && row.Index <= last) continue;
                    shown.RemoveAt(k);
                    if (row.Parent == body) body.Controls.Remove(row);
                }
                for (int i = first; i <= last; i++)
                {
                    DSkinGridListRow row = Rows[i];
                    var bounds = new Rectangle(-hOffset, i * rowHeight - vOffset, width, rowHeight);
                    if (row.Bounds != bounds) row.Bounds = bounds;
                    if (row.Parent != body)
                    {
                        body.Controls.Add(row);
                        shown.Add(row);
                    }
                }
            }
            finally
            {
                body.ResumeLayout(false);
            }
            header.Invalidate();
        }

        /// <summary>The area holding the rows.</summary>
        private sealed class RowHost : Control
        {
            public RowHost()
            {
                SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            }
        }

        /// <summary>The header: each column's name at its width.</summary>
        private sealed class HeaderStrip : Control
        {
            private readonly DSkinGridList grid;

            public HeaderStrip(DSkinGridList grid)
            {
                this.grid = grid;
                SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer |
                    ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                g.Clear(Color.FromArgb(240, 240, 240));
                int x = -grid.hOffset;
                Color line = grid.GridLineColor;
                using (var p = new Pen(!line.IsEmpty && line.A > 0 ? line : Color.LightGray))
                {
                    foreach (DSkinGridListColumn c in grid.Columns)
                    {
                        int w = Math.Max(0, c.Width);
                        var r = new Rectangle(x + 4, 0, Math.Max(0, w - 8), Height);
                        DuiText.Draw(g, c.Name, grid.HeaderFont, grid.ForeColor, r, ContentAlignment.MiddleLeft, false,
                            System.Drawing.Text.TextRenderingHint.SystemDefault);
                        x += w;
                        g.DrawLine(p, x - 1, 0, x - 1, Height - 1);
                    }
                    g.DrawLine(p, 0, Height - 1, Width, Height - 1);
                }
                base.OnPaint(e);
            }
        }
    }
}
