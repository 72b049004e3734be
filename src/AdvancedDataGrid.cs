/*
 * Draws a DataTable as a grid entirely in its own paint code, with a header band, alternating row
 * colours, value-based colour maps, mouse-wheel scrolling, column resizing by dragging header
 * borders and a hover outline on rows. Two tables are held: the displayed one supplies text, and a
 * second one, read by the same row index, supplies values for colour matching and the row passed
 * to the double-click event. Column widths start from header text, are widened by a background
 * pass that measures every cell, and are then handed back to the UI thread. The mouse handlers set
 * up in the constructor share captured locals to track drags. Each paint also records row
 * rectangles, and the hover and double-click handlers later search them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Drawing.Design;

using System.Threading.Tasks;

using System.Linq;

using Solvator.Controls.Design;
using LotusAPI;

namespace Solvator.Controls
{
    /// <summary>
    /// Keeps its own widths, scroll offset and hover state, and redraws through Invalidate after
    /// any change that affects the picture.
    /// </summary>
    public class AdvancedDataGrid : UserControl
    {

        private const int _scroll_size = 24;
        /// <summary>
        /// Smallest width a dragged column can shrink to, and the width an Alt+double-click on a
        /// border collapses a column to.
        /// </summary>
        private const int MIN_COL_WIDTH = 8;

        private SolidBrush _headerBackBrush = new SolidBrush(SolarizedColorPalette.Base02);
        private Color _headerForeColor = SolarizedColorPalette.Blue;

        private Color _itemForeColorOdd = SolarizedColorPalette.Base2;
        private SolidBrush _itemBackBrushOdd = new SolidBrush(SolarizedColorPalette.Base03);

        private Color _itemForeColorEven = SolarizedColorPalette.Base2;
        private SolidBrush _itemBackBrushEven = new SolidBrush(SolarizedColorPalette.Base02);

        /// <summary>
        /// Displayed table; paint reads cell text and column order from it.
        /// </summary>
        private DataTable _dt = null;
        /// <summary>
        /// Companion table read at the same row index as the displayed one, so it needs at least as
        /// many rows. Colour maps and the double-click event use it.
        /// </summary>
        private DataTable _full_dt = null;

        /// <summary>
        /// Index of the hovered row, or -1 when no row is under the pointer.
        /// </summary>
        private int _selectedRow = -1;

        /// <summary>
        /// Whether the table assigned before was null or had no rows; the setters read it before
        /// updating it.
        /// </summary>
        private bool _empty_table = true;

        private List<ColorMap> _colorMap = new List<ColorMap>();

        [Category("Solvator")]
        public DataTable DataSource {
            get => _dt; set {
                _full_dt = _dt = value;
                _rowOffset = 0;
                // Existing widths are kept only when the previous table had rows and the new one
                // has the same column count. For example, going from 3 columns to 3 only repaints,
                // while going from 3 to 4 recomputes all widths.
                if (_dt != null && !(_colWidths != null && !_empty_table && _colWidths.Length == _dt.Columns.Count)) { AutoResizeColumns(); }
                else Invalidate();
                // Set after the check above, so that check sees the previous table's state.
                _empty_table = _dt == null || _dt.Rows.Count == 0;
            }
        }

        /// <summary>
        /// Shows one table while colour matching and row events use another, aligned by row index
        /// and column order.
        /// </summary>
        public void SetDataSource(DataTable full_dt, DataTable display_dt)
        {
            _dt = display_dt;
            _full_dt = full_dt;
            _rowOffset = 0;
            if (_dt != null && !(_colWidths != null && !_empty_table && _colWidths.Length == _dt.Columns.Count)) { AutoResizeColumns(); }
            else Invalidate();
            _empty_table = _dt == null || _dt.Rows.Count == 0;
        }

        public void SetDataSource(DataTable dt) => SetDataSource(dt, dt);

        [Category("Solvator")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public List<ColorMap> ColorMaps
        {
            get => _colorMap; 
            
            // A null list is replaced with an empty one, so paint can loop over the maps without a
            // check.
            set { _colorMap = value ?? new List<ColorMap>();   Invalidate(); }
        }

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color BackColor { get => base.BackColor; set => base.BackColor = value; }

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color ForeColor { get => base.ForeColor; set => base.ForeColor = value; }

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color SelectionColor { get; set; } = SolarizedColorPalette.Base3;

        [Category("Solvator")]
        public bool ShowSelection { get; set; } = false;

        [Category("Solvator")]
        public int CellTextPadding { get; set; } = 3;

        [Category("Solvator")]
        public bool StretchRows { get; set; } = false;

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color CellBorderColor { get; set; } = SolarizedColorPalette.Base03;

        [Category("Solvator")]
        public string NumberFormat { get; set; } = "F3";

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color HeaderBackColor { get => _headerBackBrush.Color; set { _headerBackBrush.Color = value; Invalidate(); } }

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color HeaderForeColor { get => _headerForeColor; set { _headerForeColor = value; Invalidate(); } }

        [Category("Solvator")]
        public Font HeaderFont { get; set; } = new Font("Segoe UI", 12, FontStyle.Bold);

        private bool _showHeader = true;
        [Category("Solvator")]
        public bool ShowHeader { get => _showHeader; set { _showHeader = value; Invalidate(); } }

        [Category("Solvator")]
        public bool ExpandLastColumn { get; set; } = true;

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ItemBackColorOdd { get => _itemBackBrushOdd.Color; set { _itemBackBrushOdd.Color = value; Invalidate(); } }

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ItemForeColorOdd { get => _itemForeColorOdd; set { _itemForeColorOdd = value; Invalidate(); } }

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ItemBackColorEven { get => _itemBackBrushEven.Color; set { _itemBackBrushEven.Color = value; Invalidate(); } }

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ItemForeColorEven { get => _itemForeColorEven; set { _itemForeColorEven = value; Invalidate(); } }

        [Category("Solvator")]
        public bool UniformColumnSize { get; set; } = false;

        [Category("Solvator")]
        public bool ColumnBorderOnly { get; set; }

        [Category("Solvator")]
        public bool CellColorMode { get; set; } = false;

        /// <summary>
        /// Rows that fit below the header, rounded down. For example, with Height 231, a header
        /// font 22 high and a cell font 21 high, (231 - 23) / 21 gives 9.
        /// </summary>
        int VisibleRowCount => (Height - (ShowHeader ? HeaderFont.Height + 1 : 0)) / Font.Height;

        bool Scrollable => _dt != null && _dt.Rows.Count > VisibleRowCount;

        /// <summary>
        /// Largest scroll offset, so the last row still ends up at the bottom. For example, 30 rows
        /// with 9 visible gives 21; never negative.
        /// </summary>
        int MaxRowOffset => _dt == null?0:Math.Max(0, _dt.Rows.Count - VisibleRowCount);

        int _rowOffset = 0;

        /// <summary>
        /// One width per displayed column, or null before any table is set; paint draws nothing
        /// while it is null.
        /// </summary>
        int[] _colWidths = null;
        
        /// <summary>
        /// Returns the map for an exact column/value pair. When none exists and add_entry is true,
        /// a new entry with the control's back colour and the odd-row text colour is created and
        /// added to ColorMaps; otherwise null is returned.
        /// </summary>
        public ColorMap GetColorMap(string column_name, string value,bool add_entry = true)
        {
            if (ColorMaps == null) ColorMaps = new List<ColorMap>();
            var e = ColorMaps.Find(x => x.ColumnName == column_name && x.Value == value);
            if (e == null&&add_entry)
            {
                e = new ColorMap() { ColumnName = column_name, Value = value, BackColor = BackColor, ForeColor = ItemForeColorOdd };
                ColorMaps.Add(e);
            }
            return e;
        }

        /// <summary>
        /// Screen rectangle of one painted row together with that row's table index.
        /// </summary>
        class ItemBound
        {
            public Rectangle Bounds { get; set; } = new Rectangle();
            public int RowID { get; set; } = 0;
        }

        /// <summary>
        /// Cleared and refilled on every paint, so hit tests always match the last drawn picture.
        /// </summary>
        List<ItemBound> _itemBounds = new List<ItemBound>();

        /// <summary>
        /// Doubles and floats use NumberFormat, so with "F3" the value 1.5 becomes "1.500"; every
        /// other type uses its own ToString.
        /// </summary>
        string GetString(object obj)
        {
            var type = obj.GetType();
            if (type == typeof(double)) return ((double)obj).ToString(NumberFormat);
            if (type == typeof(float)) return ((float)obj).ToString(NumberFormat);
            return obj.ToString();
        }

        /// <summary>
        /// Decides right alignment in cells: double, float, int, uint and bool count as numbers,
        /// and any other type is drawn left-aligned.
        /// </summary>
        bool IsNumberType(object obj)
        {
            var type = obj.GetType();
            if (type == typeof(double) || type == typeof(float) ||
                type == typeof(int) || type == typeof(uint) ||
                type == typeof(bool))
                return true;
            return false;
        }

        public AdvancedDataGrid()
        {

            InitializeComponent();
            
            // User painting with all drawing in WM_PAINT and double buffering means OnPaint draws
            // the whole grid off-screen, with no separate background erase.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            
            // State shared by the handlers below: lmx is the last pointer X, col_resize marks a
            // drag in progress, col_idx is the column whose right border is under the pointer, and
            // mouse_pos_resize says the pointer is on such a border.
            int lmx = 0;
            bool col_resize = false;
            int col_idx = 0;
            bool mouse_pos_resize = false;
            // A drag can start only within the header band. The column to resize is not chosen
            // here; it comes from col_idx, which MouseMove set while hovering the border.
            MouseDown += (_o, _e) =>
            {
                try
                {
                    if (!ShowHeader) return;
                    if (_colWidths == null || _colWidths.Length < 1) return;
                    if (_e.Y > HeaderFont.Height) return;
                    col_resize = false;
                    lmx = _e.X;
                    if (_e.Button == MouseButtons.Left)
                    {
                        int _x = 0;
                        for (int i = 0; i < _colWidths.Length; i++)
                        {
                            _x += _colWidths[i];
                            // A press counts as hitting a border when it lands within 5 px of a
                            // column's right edge. For example, with widths 80 and 60 the edges
                            // are at 80 and 140, so X = 83 starts a drag.
                            if (Math.Abs(_x - _e.X) < 5)
                            {
                                col_resize = true;
                                return;
                            }
                        }
                    }
                }
                catch
                {

                }
            };

            // Releasing any button ends a drag.
            MouseUp += (_o, _e) =>
            {
                col_resize = false;
            };

            // Acts only when the last move left the pointer on a header border. Alt sets that
            // column to the minimum width, and otherwise the column is fitted to its cell content.
            DoubleClick += (_o, _e) =>
            {
                try
                {
                    if (!ShowHeader) return;
                    if (mouse_pos_resize)
                    {
                        if (ModifierKeys == Keys.Alt)
                        {
                            _colWidths[col_idx] = MIN_COL_WIDTH;
                            Invalidate();
                        }
                        else
                            AutoFitContent(col_idx);
                    }
                }
                catch
                {

                }
            };

            MouseMove += (_o, _e) =>
            {
                try
                {
                    // Cursor and border flag are reset on every move and set again only when the
                    // pointer is on a border.
                    Cursor = Cursors.Default;
                    mouse_pos_resize = false;

                    // Below the header band, or anywhere while the header is hidden, the pointer
                    // drives row hover, and the resize logic is skipped.
                    if (_e.Y > HeaderFont.Height || !ShowHeader)
                    {
                        if (!ShowSelection) return;
                        // Hover follows the row rectangles recorded by the last paint; a pointer
                        // over no row clears the hover to -1.
                        var _f = _itemBounds.Find(x => x.Bounds.Contains(_e.Location));
                        _selectedRow = _f == null ? -1 : _f.RowID;
                        Invalidate();
                        return;
                    }

                    if (_colWidths == null || _colWidths.Length < 1) return;
                    if (col_resize)
                    {
                        // Adds the movement since the previous event, because lmx is updated after
                        // every move. For example, width 80 with lmx 100 and X 110 gives 90.
                        _colWidths[col_idx] += (_e.X - lmx);
                        if (_colWidths[col_idx] < MIN_COL_WIDTH) _colWidths[col_idx] = MIN_COL_WIDTH;
                        Invalidate();
                    }
                    else
                    {
                        int _x = 0;
                        for (int i = 0; i < _colWidths.Length; i++)
                        {
                            _x += _colWidths[i];
                            if (Math.Abs(_x - _e.X) < 5)
                            {
                                Cursor = Cursors.VSplit;
                                mouse_pos_resize = true;
                                col_idx = i;
                                return;
                            }
                        }
                    }
                    // Reached after a drag step or when no border is near, so the next drag delta
                    // is measured from here.
                    lmx = _e.X;
                }
                catch
                {

                }
            };

        }

        /// <summary>
        /// Rebuilds the width array from scratch. Uniform mode splits Width evenly, with integer
        /// division dropping the remainder (245 over 4 columns gives 61 each). Header mode measures
        /// each ColumnName plus padding on both sides. With neither, every width stays 0 until
        /// cells are measured.
        /// </summary>
        void CalcColumnWidths()
        {
            _colWidths = null;
            if (_dt == null) return;
            int col_ctr = 0;

            _colWidths = new int[_dt.Columns.Count];
            if(UniformColumnSize && _dt.Columns.Count > 0)
            {
                var _w = Width / _dt.Columns.Count;
                foreach (DataColumn _col in _dt.Columns)
                {
                    _colWidths[col_ctr++] = _w;
                }
            }
            else if (ShowHeader)
            {
                foreach (DataColumn _col in _dt.Columns)
                {
                    _colWidths[col_ctr++] = TextRenderer.MeasureText(_col.ColumnName, HeaderFont).Width + CellTextPadding * 2;
                }
            }
        }

        /// <summary>
        /// Runs the action on the UI thread, queuing it when called from another thread; any
        /// exception is swallowed.
        /// </summary>
        void BInvoke(Action action)
        {
            try
            {
                if (InvokeRequired)
                    BeginInvoke(action);
                else
                    action();
            }
            catch
            { 
            }
        }

        /// <summary>
        /// In uniform mode the even split is final: no cells are measured and the last column is
        /// not stretched.
        /// </summary>
        public void AutoResizeColumns()
        {
            CalcColumnWidths();
            if (UniformColumnSize) return;
            // Measuring every cell runs off the UI thread and writes in place into the width array
            // of this call's table. A table assigned meanwhile gets an array and a measurement of
            // its own, and the older measurement no longer touches what is shown.
            var dt = _dt;
            var widths = _colWidths;
            Task.Run(() =>
            {
                if (dt != null)
                {
                    try
                    {
                        int col_c = dt.Columns.Count;
                        foreach (DataRow _row in dt.Rows)
                        {
                            for (int i = 0; i < col_c; i++)
                            {
                                var _s = TextRenderer.MeasureText(GetString(_row[i]), this.Font);
                                // Widths only grow from their header-based start, so each column
                                // ends up as wide as its widest header or cell.
                                widths[i] = Math.Max(widths[i], _s.Width + CellTextPadding * 2);
                            }
                        }
                        // Applied only if the array measured is still the current one, so a newer
                        // table's widths are never stretched or repainted by an older pass.
                        BInvoke(() => { if (widths != _colWidths) return; AdjustColumnWidths(); Invalidate(); });
                    }
                    catch
                    {

                    }
                }
            });
        }

        /// <summary>
        /// Unlike the background pass, this resets the column to 0 and measures only cells, so the
        /// header text does not count. An empty table returns before any change or repaint.
        /// </summary>
        public void AutoFitContent(int col_id)
        {
            if (_dt != null)
            {
                try
                {
                    if (_dt.Rows.Count == 0) return;
                    _colWidths[col_id] = 0;
                    foreach (DataRow _row in _dt.Rows)
                    {
                        var _s = TextRenderer.MeasureText(GetString(_row[col_id]), this.Font);
                            _colWidths[col_id] = Math.Max(_colWidths[col_id], _s.Width + CellTextPadding * 2);
                    }
                }
                catch
                {

                }
            }
            AdjustColumnWidths();
            Invalidate();
        }

        /// <summary>
        /// Gives the last column whatever width remains, never less than 0. For example, with Width
        /// 245 and earlier widths 80 and 60, the last column gets 245 - 140 + 1 = 106. Since
        /// drawing starts at x = -1, its right edge then lands on 245.
        /// </summary>
        void AdjustColumnWidths()
        {
            if (!ExpandLastColumn) return;
            if (_dt == null || _dt.Columns.Count == 0) return;
            var w = _colWidths.Sum() - _colWidths[_colWidths.Length - 1];
            _colWidths[_colWidths.Length - 1] = Math.Max(0, Width - w + 1);
        }

        /// <summary>
        /// Keeps the last column reaching the right edge whenever the control is resized.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            AdjustColumnWidths();
            Invalidate();
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Each wheel notch moves three rows, upward for a positive Delta, clamped to
        /// 0..MaxRowOffset. For example, offset 20 with a maximum of 21 scrolled down ends at 21.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (!Scrollable) return;
            _rowOffset += e.Delta > 0 ? -3 : 3;
            if (_rowOffset < 0) _rowOffset = 0;
            if (_rowOffset > MaxRowOffset) _rowOffset = MaxRowOffset;
            Invalidate();
        }

        /// <summary>
        /// Recheck the ColorMap and update all items.
        /// </summary>
        public void UpdateColor()
        {
            // Asks each map to run its Init again, then repaints so the maps are matched anew.
            ColorMaps?.ForEach(x => x.Init());
            Invalidate();
        }

        private IContainer components = null;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The border pen is created for each paint and disposed when the paint ends.
            using (Pen _border_pen = new Pen(CellBorderColor, 1))
                try
                {

                    var graphics = e.Graphics;
                    if (_dt == null || _colWidths == null) return;
                    // Drawing starts at x = -1 so the first column's left border falls just
                    // outside the control.
                    int x = -1, y = 0;
                    TextFormatFlags flagsHeader = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    TextFormatFlags flags = TextFormatFlags.VerticalCenter;
                    TextFormatFlags number_flags = TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    int col_count = _dt.Columns.Count;

                    int header_height = HeaderFont.Height;
                    // With StretchRows, the header absorbs the remainder so the rows fill the rest
                    // exactly. For example, Height 231, header 22 and 5 rows give 209 / 5 = 41, a
                    // remainder of 4, and a header 26 high.
                    if (StretchRows && _dt.Rows.Count > 0)
                        header_height = header_height + (Height - header_height) - ((Height - header_height) / _dt.Rows.Count * _dt.Rows.Count);

                    if (ShowHeader)
                    {
                        int col_id = 0;
                        foreach (DataColumn column in _dt.Columns)
                        {
                            var r = new Rectangle(x, y, _colWidths[col_id], header_height);
                            graphics.FillRectangle(_headerBackBrush, r);
                            TextRenderer.DrawText(graphics, column.Caption, HeaderFont, r, HeaderForeColor, flagsHeader);
                            graphics.DrawRectangle(_border_pen, r);
                            x = x + _colWidths[col_id]; col_id++;
                            // Columns that start past the right edge are not drawn.
                            if (x >= Width) { break; }
                        }
                        // One pixel of space separates the header from the first row.
                        y += header_height + 1;
                    }

                    // Drawing starts at the scrolled-to row; rows above it are skipped.
                    int row_id = _rowOffset;
                    _itemBounds.Clear();

                    Rectangle selection_rect = new Rectangle();

                    var _cell_height = Font.Height;
                    if (StretchRows && _dt.Rows.Count > 0)
                        _cell_height = (Height - header_height) / _dt.Rows.Count;

                    while (Height - y > 0 && row_id < _dt.Rows.Count)
                    {
                        DataRow rowValues = _dt.Rows[row_id];
                        DataRow full_rowValues = _full_dt.Rows[row_id];

                        // Parity uses the absolute row index, so a row keeps its stripe colour
                        // while scrolling.
                        var back_brush = row_id % 2 > 0 ? _itemBackBrushOdd : _itemBackBrushEven;
                        var fore_color = row_id % 2 > 0 ? _itemForeColorOdd : _itemForeColorEven;

                        // Row mode checks every map whose column exists in the companion table. A
                        // later match overrides an earlier one, so the last matching map colours
                        // the whole row.
                        if (!CellColorMode) { 
                            foreach (var _map in ColorMaps)
                            {
                                if (!_full_dt.Columns.Contains(_map.ColumnName)) { continue; }
                                
                                var _obj = full_rowValues[_map.ColumnName];
                                if (_map.Match(_obj.ToString()))
                                {
                                    back_brush = _map.BackBrush; fore_color = _map.ForeColor;
                                }
                            }
                        }


                        x = -1;
                        if (_selectedRow == row_id)
                        {
                            // Outline spans all columns' widths and reaches one pixel above and
                            // below the row.
                            selection_rect = new Rectangle(0, y-1, _colWidths.Sum(), _cell_height + 2);
                        }
                        // Hit rectangle covers the full control width, whatever the column widths
                        // are.
                        _itemBounds.Add(new ItemBound() { RowID = row_id, Bounds = new Rectangle(0, y, Width, _cell_height) });

                        for (int col_id = 0; col_id < col_count; col_id++)
                        {
                            var r = new Rectangle(x, y, _colWidths[col_id], _cell_height);
                            x = x + _colWidths[col_id];
                            
                            // Clipping keeps long text from spilling into the neighbouring cell.
                            graphics.SetClip(r);

                            var col_name = _dt.Columns[col_id].ColumnName;

                            // Cell mode restarts from the stripe colours for each cell and applies
                            // only maps naming this column. The value is read from the companion
                            // row by this column's index, so both tables are expected to share
                            // column order.
                            if (CellColorMode) {
                                back_brush = row_id % 2 > 0 ? _itemBackBrushOdd : _itemBackBrushEven;
                                fore_color = row_id % 2 > 0 ? _itemForeColorOdd : _itemForeColorEven;
                                foreach (var _map in ColorMaps)
                                {
                                    if (col_name != _map.ColumnName) { continue; }
                                    
                                    var _obj = full_rowValues[col_id];
                                    if (_map.Match(_obj.ToString()))
                                    {
                                        back_brush = _map.BackBrush; fore_color = _map.ForeColor;
                                    }
                                }
                            }

                            graphics.FillRectangle(back_brush, r);

                            TextRenderer.DrawText(graphics, GetString(rowValues[col_id]),this.Font, r, fore_color, IsNumberType(rowValues[col_id])?number_flags:flags);


                            // The clip is removed before borders are drawn so lines on the cell
                            // edges are not cut off.
                            graphics.ResetClip();

                            if (ColumnBorderOnly)
                            {
                                graphics.DrawLine(_border_pen, r.Left, r.Top, r.Left, r.Bottom);
                                graphics.DrawLine(_border_pen, r.Right, r.Top, r.Right, r.Bottom);
                            }
                            else
                                graphics.DrawRectangle(_border_pen, r);
                            if (x >= Width) { break; }
                        }
                        y += _cell_height;
                        row_id++;
                    }

                    // Drawn after all rows so no later row paints over the outline.
                    if (ShowSelection && _selectedRow >= 0)
                    {
                        using (var _pen = new Pen(SelectionColor))
                        {
                            graphics.DrawRectangle(_pen, selection_rect);
                        }
                    }

                }
                catch (Exception exc)
                {
                    // Logged, not shown: a modal box here would be painted over and throw again.
                    Logger.Error(exc.Message + "\n" + exc.StackTrace);
                }
        }

        [Category("Solvator")]
        public event DataRowDoubleClickEventHandler DataRowDoubleClickEvent = null;

        /// <summary>
        /// Raises the event with the companion table's row for the row under the pointer; a click
        /// below the last drawn row raises nothing.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            var _f = _itemBounds.Find(x => x.Bounds.Contains(e.Location));
            if (_f == null) return;
            DataRowDoubleClickEvent?.Invoke(this, _full_dt.Rows[_f.RowID]);
        }

        /// <summary>
        /// Leaving the control clears the hover outline.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            _selectedRow = -1;
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            // The three brushes created in field initialisers are released together with any
            // designer components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                _headerBackBrush.Dispose(); _itemBackBrushOdd.Dispose(); _itemBackBrushEven.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default font that row height and cell measuring depend on, plus a transparent
        /// background and the default size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AdvancedDataGrid
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(231)))), ((int)(((byte)(212)))));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "AdvancedDataGrid";
            this.Size = new System.Drawing.Size(245, 231);
            this.ResumeLayout(false);
        }
    }
}
