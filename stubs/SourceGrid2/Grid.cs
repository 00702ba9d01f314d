// Stand-in for the SourceGrid2 grid control: a small working grid that draws its cells, fixed
// (header) rows and column widths, scrolls, and selects the row of a clicked cell.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid2.Cells.Real;

namespace SourceGrid2
{
    public enum ContextMenuStyle { None = 0 }
    public enum FocusStyle { None = 0, RemoveFocusCellOnLeave = 1 }
    public enum GridSpecialKeys { None = 0, Default = 1 }

    public class RowInfo
    {
        private readonly Grid _Grid;
        internal readonly List<Cell> Cells = new List<Cell>();
        internal RowInfo(Grid grid) { _Grid = grid; }
        public int Index { get { return _Grid.RowList.IndexOf(this); } }
    }

    public class ColumnInfo
    {
        private readonly Grid _Grid;
        private int _Width = 80;
        internal ColumnInfo(Grid grid) { _Grid = grid; }
        public int Width { get { return _Width; } set { _Width = value; _Grid.LayoutCells(); } }
    }

    public class RowInfoCollection
    {
        private readonly Grid _Grid;
        internal RowInfoCollection(Grid grid) { _Grid = grid; }
        /// <summary>Adds an empty row at the index; rows from there on move down one.</summary>
        public void Insert(int index)
        {
            _Grid.RowList.Insert(index, new RowInfo(_Grid));
            _Grid.LayoutCells();
        }
    }

    public class ColumnInfoCollection
    {
        private readonly List<ColumnInfo> _Columns = new List<ColumnInfo>();
        public int Count { get { return _Columns.Count; } }
        public ColumnInfo this[int index] { get { return _Columns[index]; } }
        internal List<ColumnInfo> List { get { return _Columns; } }
    }

    /// <summary>The selected rows; a click on a cell below the fixed rows selects its row.</summary>
    public class Selection
    {
        internal readonly List<RowInfo> Rows = new List<RowInfo>();
        public int Count { get { return Rows.Count; } }
        public RowInfo[] SelectedRows { get { return Rows.ToArray(); } }
    }

    public class Grid : Panel
    {
        /// <summary>
        /// Every row has this fixed height, and no row height can be set, unlike SourceGrid2, where
        /// each row keeps its own height. Hit-testing in OnMouseDown and the scroll size in
        /// LayoutCells both depend on it.
        /// </summary>
        private const int RowHeight = 20;
        internal readonly List<RowInfo> RowList = new List<RowInfo>();

        public Grid()
        {
            Rows = new RowInfoCollection(this);
            Columns = new ColumnInfoCollection();
            Selection = new Selection();
            AutoScroll = true;
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = SystemColors.Window;
        }

        public RowInfoCollection Rows { get; private set; }
        public ColumnInfoCollection Columns { get; private set; }
        public Selection Selection { get; private set; }
        public int FixedRows { get; set; }
        /// <summary>
        /// These settings, and the ones down to SpecialKeys, are only stored and never read here,
        /// whereas SourceGrid2 acts on them (auto-sizing, stretching, context menu, sorting, focus,
        /// tooltips, keys).
        /// </summary>
        public int AutoSizeMinHeight { get; set; }
        public int AutoSizeMinWidth { get; set; }
        public bool AutoStretchColumnsToFitWidth { get; set; }
        public bool AutoStretchRowsToFitHeight { get; set; }
        public ContextMenuStyle ContextMenuStyle { get; set; }
        public bool CustomSort { get; set; }
        public FocusStyle FocusStyle { get; set; }
        public bool GridToolTipActive { get; set; }
        public GridSpecialKeys SpecialKeys { get; set; }

        public int ColumnsCount
        {
            get { return Columns.Count; }
            set
            {
                while (Columns.List.Count < value) Columns.List.Add(new ColumnInfo(this));
                if (Columns.List.Count > value) Columns.List.RemoveRange(value, Columns.List.Count - value);
                LayoutCells();
            }
        }

        /// <summary>Setting a smaller count drops the rows past it (and their selection).</summary>
        public int RowsCount
        {
            get { return RowList.Count; }
            set
            {
                while (RowList.Count < value) RowList.Add(new RowInfo(this));
                while (RowList.Count > value)
                {
                    Selection.Rows.Remove(RowList[RowList.Count - 1]);
                    RowList.RemoveAt(RowList.Count - 1);
                }
                LayoutCells();
            }
        }

        public Cell this[int row, int column]
        {
            get
            {
                List<Cell> cells = RowList[row].Cells;
                return column < cells.Count ? cells[column] : null;
            }
            set
            {
                List<Cell> cells = RowList[row].Cells;
                while (cells.Count <= column) cells.Add(null);
                cells[column] = value;
                if (value != null) value.Grid = this;
                Invalidate();
            }
        }

        public void RemoveCell(int row, int column)
        {
            this[row, column] = null;
        }

        internal void LayoutCells()
        {
            int width = 0;
            foreach (ColumnInfo column in Columns.List) width += column.Width;
            AutoScrollMinSize = new Size(width, RowList.Count * RowHeight);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The row under the pointer is worked out from the scroll offset and the fixed row
            // height. For example, when scrolled down 40 pixels, a click at Y=10 gives (10+40)/20
            // = row 2.
            int row = (e.Y - AutoScrollPosition.Y) / RowHeight;
            if (e.Button == MouseButtons.Left && row >= FixedRows && row < RowList.Count)
            {
                Selection.Rows.Clear();
                Selection.Rows.Add(RowList[row]);
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            for (int r = 0; r < RowList.Count; r++)
            {
                int x = AutoScrollPosition.X;
                int y = AutoScrollPosition.Y + r * RowHeight;
                bool selected = Selection.Rows.Contains(RowList[r]);
                for (int c = 0; c < Columns.Count; c++)
                {
                    Rectangle box = new Rectangle(x, y, Columns[c].Width, RowHeight);
                    x += Columns[c].Width;
                    if (!box.IntersectsWith(e.ClipRectangle)) continue;
                    Cell cell = this[r, c];
                    bool header = r < FixedRows || cell is SourceGrid2.Cells.Real.ColumnHeader;
                    Color back = header ? SystemColors.Control : selected ? SystemColors.Highlight
                        : cell != null && !cell.BackColor.IsEmpty ? cell.BackColor : BackColor;
                    using (SolidBrush brush = new SolidBrush(back)) g.FillRectangle(brush, box);
                    if (header) ControlPaint.DrawBorder3D(g, box, Border3DStyle.RaisedInner);
                    else g.DrawRectangle(SystemPens.ControlLight, box.X, box.Y, box.Width - 1, box.Height - 1);
                    if (cell != null && cell.Value != null)
                        TextRenderer.DrawText(g, cell.Value.ToString(), Font, Rectangle.Inflate(box, -2, 0),
                            selected && !header ? SystemColors.HighlightText : ForeColor, cell.TextFormat);
                }
            }
        }
    }
}

namespace SourceGrid2.Cells.Real
{
    /// <summary>A cell showing its value as text.</summary>
    public class Cell
    {
        private object _Value;
        private Color _BackColor = Color.Empty;
        private ContentAlignment _TextAlignment = ContentAlignment.MiddleLeft;

        public Cell(object value) { _Value = value; }

        internal Grid Grid { get; set; }

        /// <summary>
        /// Here a cell's value is internal and read-only, whereas SourceGrid2 lets callers read and
        /// set Value.
        /// </summary>
        internal object Value { get { return _Value; } }
        public Color BackColor { get { return _BackColor; } set { _BackColor = value; Redraw(); } }
        public ContentAlignment TextAlignment { get { return _TextAlignment; } set { _TextAlignment = value; Redraw(); } }

        internal TextFormatFlags TextFormat
        {
            get
            {
                string a = _TextAlignment.ToString();
                TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
                flags |= a.StartsWith("Top") ? TextFormatFlags.Top : a.StartsWith("Bottom") ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter;
                flags |= a.EndsWith("Center") ? TextFormatFlags.HorizontalCenter : a.EndsWith("Right") ? TextFormatFlags.Right : TextFormatFlags.Left;
                return flags;
            }
        }

        private void Redraw() { if (Grid != null) Grid.Invalidate(); }
    }

    /// <summary>A header cell, drawn raised with its text centred.</summary>
    public class ColumnHeader : Cell
    {
        /// <summary>
        /// Clicking it does not sort the grid, as SourceGrid2's ColumnHeader can.
        /// </summary>
        public ColumnHeader(object value) : base(value) { TextAlignment = ContentAlignment.MiddleCenter; }
    }
}
