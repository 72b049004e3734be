/*
 * A grid that, by default, is read-only. When it is bound to a DataTable it paints every data cell
 * itself: selected cells take the selection colors, other cells take the value-matching ColorMaps,
 * and anything left takes the alternating row styles. Numeric columns are right-aligned. Header
 * captions and colors come from ColumnHeaderMap, matched by column name when DataSource or the map
 * is assigned. ColumnGroups add a banded header: the Paint handler fills the top half of the
 * header over runs of adjacent columns, and CellPainting moves each column's own caption into the
 * bottom half. Double-clicks on data rows are reported through three events that carry the
 * DataRow.
 */
using Solvator.Controls.Design;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Solvator.Controls
{
    public class FlatDataGridView : DataGridView
    {
        /// <summary>
        /// Color rules for unselected data cells. Each rule names a DataTable column and is tested
        /// against the row's value in that column.
        /// </summary>
        private List<ColorMap> _colorMap = new List<ColorMap>();

        [Category("Solvator")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<ColorMap> ColorMaps
        {
            get
            {
                return (_colorMap);
            }
            set
            {
                // A null assignment becomes an empty list, so the painting loop never needs a null
                // check. Each map's Init runs here, before painting uses its brushes or Match.
                _colorMap = value ?? new List<ColorMap>();
                _colorMap.ForEach(x => x.Init());
                this.Invalidate();
            }
        }

        // Caption columns different
        public class ColumnHeaderStyle
        {
            /// <summary>
            /// Name is compared with the grid column's Name, not its header text. An empty Text
            /// makes SetupColumnHeaders show the column name as the caption.
            /// </summary>
            public string Name { get; set; } = "";
            public string Text { get; set; } = "";
            public Color ForeColor { get; set; } = SolarizedColorPalette.Blue;
            public Color BackColor { get; set; } = SolarizedColorPalette.Base02;

            public ColumnHeaderStyle()
            {

            }

            public ColumnHeaderStyle(string name, string text, Color back, Color fore)
            {
                Name = name;
                Text = text;
                ForeColor = fore;
                BackColor = back;
            }

            public ColumnHeaderStyle(string name, Color back, Color fore)
            {
                Name = name;
                Text = name;
                ForeColor = fore;
                BackColor = back;
            }

            /// <summary>
            /// The enum overloads use the member's ToString, so the member name must equal the grid
            /// column name exactly, case included.
            /// </summary>
            public ColumnHeaderStyle(Enum name, string text, Color back, Color fore)
            {
                Name = name.ToString();
                Text = text;
                ForeColor = fore;
                BackColor = back;
            }

            public ColumnHeaderStyle(Enum name, Color back, Color fore)
            {
                Name = name.ToString();
                Text = name.ToString();
                ForeColor = fore;
                BackColor = back;
            }
        }

        private List<ColumnHeaderStyle> _colHeaderStyles = new List<ColumnHeaderStyle>();

        [Category("Solvator")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<ColumnHeaderStyle> ColumnHeaderMap
        {
            get
            {
                return (_colHeaderStyles);
            }
            set
            {
                // Headers are restyled at once for the columns that already exist. Columns created
                // later are styled when DataSource is assigned, because that setter calls
                // SetupColumnHeaders again.
                _colHeaderStyles = value ?? new List<ColumnHeaderStyle>();
                SetupColumnHeaders();
                this.Invalidate();
            }
        }

        /// <summary>
        /// List.Find returns the first style whose Name equals the column name, so later duplicates
        /// are ignored. Columns without a style keep their current header text and colors.
        /// </summary>
        private void SetupColumnHeaders()
        {
            foreach (DataGridViewColumn col in this.Columns)
            {
                ColumnHeaderStyle c = _colHeaderStyles.Find(x => x.Name == col.Name);
                if (c == null)
                {
                    continue;
                }

                col.HeaderText = (c.Text == "" ? col.Name : c.Text);
                col.HeaderCell.Style.BackColor = c.BackColor;
                col.HeaderCell.Style.ForeColor = c.ForeColor;
            }
        }

        /// <summary>
        /// Data columns different with Caption
        /// </summary>
        public class ColumnGroup
        {
            public string Text { get; set; } = "";
            /// <summary>
            /// The number of consecutive grid columns, by column index, that this band covers in
            /// FlatDataGridView_Paint. A value of 1 or less covers just one column.
            /// </summary>
            public int ColumnSpan { get; set; } = 1;
            public Color ForeColor { get; set; } = SolarizedColorPalette.Blue;
            public Color BackColor { get; set; } = SolarizedColorPalette.Base02;

            public ColumnGroup()
            {

            }

            public ColumnGroup(string text, int col_span, Color back, Color fore)
            {
                Text = text;
                ColumnSpan = col_span;
                BackColor = back;
                ForeColor = fore;
            }

            public ColumnGroup(int col_span, Color back, Color fore)
            {
                Text = "";
                ColumnSpan = col_span;
                BackColor = back;
                ForeColor = fore;
            }
        }

        private List<ColumnGroup> _colGroup = new List<ColumnGroup>();

        [Category("Solvator")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<ColumnGroup> ColumnGroups
        {
            get { return (_colGroup); }
            set
            {
                _colGroup = value ?? new List<ColumnGroup>();
                // The header height is recomputed only in this setter. With any groups it is two
                // text lines: a font height of 25 gives (25 + 4) * 2 = 58 pixels, top half for
                // bands and bottom half for captions. Without groups it is one line of 29. Groups
                // added through the getter's list leave the height unchanged.
                if (_colGroup.Count > 0)
                {
                    ColumnHeadersHeight = (this.ColumnHeadersDefaultCellStyle.Font.Height + 4) * 2;
                }
                else
                    ColumnHeadersHeight = this.ColumnHeadersDefaultCellStyle.Font.Height + 4;

                this.Invalidate();
            }
        }

        /// <summary>
        /// This hides the base property, so only assignments made through a FlatDataGridView-typed
        /// reference run the extra column setup.
        /// </summary>
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                base.DataSource = value;
                // The columns exist once the base setter has bound the source. Each column is made
                // unsortable, so header clicks cannot reorder rows away from the DataTable order
                // that painting and double-click handling rely on. If the source is not a
                // DataTable, dt is null, t is null, and every format is cleared.
                var dt = (value as DataTable);
                foreach (DataGridViewColumn col in this.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    Type t = dt?.Columns[col.Name]?.DataType;
                    // Only float and double columns get NumericFormat; decimal and integer columns
                    // get the empty format. Both format strings are read here, so changing them
                    // later affects only the next DataSource assignment.
                    if (t == typeof(float) || t == typeof(double))
                        col.DefaultCellStyle.Format = NumericFormat;
                    else if (t == typeof(DateTime))
                        col.DefaultCellStyle.Format = DateTimeFormat;
                    else
                        col.DefaultCellStyle.Format = "";
                }

                // This must run after binding because the base DataSource setter creates the
                // columns it styles.
                SetupColumnHeaders();
            }
        }

        [Category("Solvator")]
        public string NumericFormat { get; set; } = "F3";

        [Category("Solvator")]
        public string DateTimeFormat { get; set; } = "yyyy/MM/dd HH:mm:ss";

        /// <summary>
        /// When true, a color map colors only the cells in its own column. When false, a matching
        /// map colors every cell of the row.
        /// </summary>
        [Category("Solvator")]
        public bool CellColorMode { get; set; } = true;

        /// <summary>
        /// Used instead of the cell styles' own selection colors when a selected data cell is
        /// painted.
        /// </summary>
        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color SelectionBackColor { get; set; } = SolarizedColorPalette.Blue;

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color SelectionForeColor { get; set; } = SolarizedColorPalette.Base03;

        [Category("Solvator")]
        public event DataRowDoubleClickEventHandler DataRowDoubleClickEvent = null;

        [Category("Solvator")]
        public event DataRowDoubleClickEventHandlerEx DataRowDoubleClickEventEx = null;

        [Category("Solvator")]
        public event DataCellDoubleClickEventHandler DataCellDoubleClickEvent = null;

        private IContainer components = null;

        public FlatDataGridView()
        {
            InitializeComponent();
            // Double buffering composes the custom cell painting and the separate header band pass
            // off-screen before showing them.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true); // <- must-have
                                                                      //
            this.CellPainting += FlatDataGridView_CellPainting;
            this.Scroll += FlatDataGridView_Scroll;
        }

        /// <summary>
        /// Invalidates only the header strip, the top ColumnHeadersHeight pixels of
        /// DisplayRectangle, so the group bands from FlatDataGridView_Paint are redrawn at the
        /// scrolled column positions.
        /// </summary>
        private void FlatDataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            // scroll to clear only ColumnHeader. <- weird UI issue
            var rc = this.DisplayRectangle;
            rc.Height = this.ColumnHeadersHeight;
            this.Invalidate(rc);
        }

        /// <summary>
        /// It is declared without override, so it replaces the base AutoResizeColumns() only for
        /// calls made through a FlatDataGridView reference. The first pass lets the grid measure
        /// every column under AllCells. The second pass reads each measured width and switches the
        /// column to None, so the width stays fixed and user-resizable instead of tracking later
        /// content.
        /// </summary>
        public void AutoResizeColumns()
        {
            foreach (DataGridViewColumn col in Columns)
            {
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }

            foreach (DataGridViewColumn col in Columns)
            {
                int width = col.Width;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                col.Width = width;
            }
        }

        /// <summary>
        /// The result decides right alignment in cell painting. Type.GetTypeCode maps an enum to
        /// its underlying integer code, so enum columns count as numeric. It returns Empty for
        /// null, so a null type gives false. Char, bool, string and DateTime columns are not
        /// numeric.
        /// </summary>
        private static bool IsNumericType(Type t)
        {
            TypeCode tc = Type.GetTypeCode(t); // Magic: @ https://stackoverflow.com/questions/250461/most-elegant-way-to-check-if-the-object-is-a-number
            switch (tc)
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.Decimal:
                case TypeCode.Double:
                case TypeCode.Single:
                    return (true);
                default:
                    return (false);
            }
        }

        /// <summary>
        /// Grid column index is used as the DataTable column index, so grid columns must keep the
        /// table's column order. Header cells (index -1) are painted by the base; with ColumnGroups
        /// their captions are drawn here, in the bottom half under the bands.
        /// </summary>
        private void FlatDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 && e.ColumnIndex >= 0 && ColumnGroups.Count > 0)
            {
                // ContentForeground is masked out, so the base draws the header background and
                // border but no text. The caption is then centered in the lower half and cut with
                // an ellipsis if it is too wide. Because the row index is negative, the check
                // below returns right after this.
                e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.ContentForeground);
                var rc = new Rectangle(e.CellBounds.X, e.CellBounds.Y + e.CellBounds.Height / 2, e.CellBounds.Width, e.CellBounds.Height / 2);
                TextRenderer.DrawText(e.Graphics, e.FormattedValue?.ToString(), e.CellStyle.Font, rc, e.CellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                e.Handled = true;
            }
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            // Without a DataTable source the method returns with Handled unset, so the base paints
            // the cell using its normal styles.
            var dt = this.DataSource as DataTable;
            if (dt == null)
                return;

            // In every branch below, numeric columns use StringAlignment.Far, whatever the cell
            // style's own Alignment says.
            Type t = dt.Columns[e.ColumnIndex].DataType;
            bool isNumeric = IsNumericType(t);

            // really ugly...I have to hard-coded it.
            var isCellSelectMode = (this.SelectionMode == DataGridViewSelectionMode.CellSelect);
            var isFullRowSelectMode = this.SelectionMode == DataGridViewSelectionMode.FullRowSelect;
            var isFullColSelectMode = this.SelectionMode == DataGridViewSelectionMode.FullColumnSelect;

            // selection override
            using (var selBack = new SolidBrush(this.SelectionBackColor))
            {
                using (var selFore = new SolidBrush(this.SelectionForeColor))
                {
                    using (var pen = new Pen(this.GridColor, 1))
                    {
                        // Each selection mode tests a different object: the row, the single cell,
                        // or the whole column. Other modes, such as RowHeaderSelect, never match
                        // here, so their cells take the color-map or alternating colors.
                        if ((isFullRowSelectMode && Rows[e.RowIndex].Selected) ||
                            (isCellSelectMode && Rows[e.RowIndex].Cells[e.ColumnIndex].Selected) ||
                            (isFullColSelectMode && Columns[e.ColumnIndex].Selected))
                        {
                            StringFormat format = new StringFormat();
                            format.Alignment = (isNumeric ? StringAlignment.Far : StringAlignment.Near);
                            format.LineAlignment = StringAlignment.Center;
                            // Text uses DefaultCellStyle.Font, not the cell's own style font. The
                            // border starts one pixel left of the cell, so it lands on the
                            // previous cell's last pixel column and neighbouring cells share one
                            // line.
                            e.Graphics.FillRectangle(selBack, e.CellBounds);
                            e.Graphics.DrawString(e.FormattedValue.ToString(), DefaultCellStyle.Font,
                                selFore, e.CellBounds, format);
                            format.Dispose();
                            e.Graphics.DrawRectangle(pen,
                                e.CellBounds.X - 1,
                                e.CellBounds.Y,
                                e.CellBounds.Width,
                                e.CellBounds.Height);
                        }
                        else
                        {
                            // color mapping
                            StringFormat format = new StringFormat();
                            format.Alignment = (isNumeric ? StringAlignment.Far : StringAlignment.Near);
                            format.LineAlignment = StringAlignment.Center;
                            bool checkBack = false;
                            // Every map is tried, and each match repaints the cell, so when
                            // several maps match, the last one in ColorMaps wins. For example,
                            // with CellColorMode true a map for column Status is skipped in every
                            // other column. With it false, the map is tested for every cell,
                            // coloring the whole row when that row's Status value matches.
                            foreach (var map in _colorMap)
                            {
                                // Maps naming a column that the bound table lacks are skipped, so
                                // the DataRow lookup below never gets an unknown column name.
                                if (dt.Columns.Contains(map.ColumnName) == false)
                                    continue;

                                if (CellColorMode && (dt.Columns.IndexOf(map.ColumnName) != e.ColumnIndex))
                                    continue;

                                // Match receives the raw DataTable value's ToString, not the
                                // formatted text on screen, so NumericFormat and DateTimeFormat
                                // play no part in matching.
                                var v = dt.Rows[e.RowIndex][map.ColumnName];
                                if (map.Match(v.ToString()))
                                {
                                    e.Graphics.FillRectangle(map.BackBrush, e.CellBounds);
                                    e.Graphics.DrawString(e.FormattedValue.ToString(), DefaultCellStyle.Font,
                                        map.ForeBrush, e.CellBounds, format);
                                    e.Graphics.DrawRectangle(pen,
                                        e.CellBounds.X - 1,
                                        e.CellBounds.Y,
                                        e.CellBounds.Width,
                                        e.CellBounds.Height);
                                    checkBack = true;
                                    // Don't break; trying to overrding
                                }
                            }

                            if (!checkBack)
                            {
                                // Row 0 takes RowsDefaultCellStyle, row 1 takes
                                // AlternatingRowsDefaultCellStyle, and so on. These styles are
                                // applied here because the base painting that would use them is
                                // suppressed.
                                bool isEvenRow = (e.RowIndex % 2 == 0);
                                using (var defBack = new SolidBrush(isEvenRow ? RowsDefaultCellStyle.BackColor : AlternatingRowsDefaultCellStyle.BackColor))
                                {
                                    using (var defFore = new SolidBrush(isEvenRow ? RowsDefaultCellStyle.ForeColor : AlternatingRowsDefaultCellStyle.ForeColor))
                                    {
                                        e.Graphics.FillRectangle(defBack, e.CellBounds);
                                        e.Graphics.DrawString(e.FormattedValue.ToString(), DefaultCellStyle.Font,
                                            defFore, e.CellBounds, format);
                                        e.Graphics.DrawRectangle(pen,
                                            e.CellBounds.X - 1,
                                            e.CellBounds.Y,
                                            e.CellBounds.Width,
                                            e.CellBounds.Height);
                                    }
                                }
                            }
                            format.Dispose();
                        }
                    }
                }
            }

            // Every data cell that reaches this point has been fully painted above, so the base
            // painter is skipped.
            e.Handled = true; // I know u r handling.
        }

        /// <summary>
        /// Header double-clicks are ignored, as are all double-clicks when the source is not a
        /// DataTable. The three events fire in this order and all receive the DataRow at the grid
        /// row index.
        /// </summary>
        private void FlatDataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var dt = this.DataSource as DataTable;
            if (e.RowIndex < 0 || dt == null)
                return;

            // The column-aware events pass e.ColumnIndex as a grid column index, which matches the
            // DataTable index only while the columns keep the table's order.
            this.DataRowDoubleClickEvent?.Invoke(this, dt.Rows[e.RowIndex]);
            this.DataRowDoubleClickEventEx?.Invoke(this, dt.Rows[e.RowIndex], e.ColumnIndex);
            this.DataCellDoubleClickEvent?.Invoke(this, dt.Rows[e.RowIndex], e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// Runs after the base painting and draws the group bands over the top half of the header.
        /// Groups consume columns left to right by column index. With spans 2 and 3 over six
        /// columns, the first band covers columns 0-1, the second covers 2-4, and column 5 keeps
        /// its plain header.
        /// </summary>
        private void FlatDataGridView_Paint(object sender, PaintEventArgs e)
        {
            if (this.ColumnGroups == null)
                return;

            if (this.ColumnGroups.Count == 0)
                return;

            if (this.ColumnCount == 0)
                return;

            int col_idx = 0;
            using (var fTopPen = new Pen(this.GridColor, 1))
            {
                using (var sf = new StringFormat())
                {
                    sf.LineAlignment = StringAlignment.Center;
                    sf.Alignment = StringAlignment.Center;
                    foreach (var cg in ColumnGroups)
                    {
                        // Groups past the last column have nothing to cover.
                        if (col_idx >= ColumnCount)
                            break;
                        // With cutOverflow set to true, a column scrolled out of view gives an
                        // empty rectangle. Hidden columns therefore add no width, and a band whose
                        // columns are all hidden has width 0 and is skipped below.
                        Rectangle rc = GetCellDisplayRectangle(col_idx, -1, true);
                        col_idx++;
                        for (int k = 1; k < cg.ColumnSpan; k++)
                        {
                            if (col_idx >= ColumnCount)
                                break;

                            Rectangle rc2 = GetCellDisplayRectangle(col_idx, -1, true);
                            rc.Width += rc2.Width;
                            // The tallest header among the spanned columns sets the band height
                            // before it is halved.
                            rc.Height = Math.Max(rc.Height, rc2.Height);
                            col_idx++;
                        }

                        // The band fills only the top half; the bottom half holds the captions
                        // drawn in FlatDataGridView_CellPainting.
                        rc.Height /= 2;

                        if (rc.Width == 0)
                            continue;

                        rc.X--; // eliminate double border
                        using (var hBack = new SolidBrush(cg.BackColor))
                        {
                            using (var hFore = new SolidBrush(cg.ForeColor))
                            {
                                e.Graphics.FillRectangle(hBack, rc);
                                e.Graphics.DrawRectangle(fTopPen, rc);
                                e.Graphics.DrawString(cg.Text, ColumnHeadersDefaultCellStyle.Font, hFore, rc, sf);
                            }
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default look and behavior: read-only, no user row add or delete, single
        /// full-row selection, no row headers, and VirtualMode. Header visual styles are off, so
        /// the header style colors take effect. The fixed header height of 24 is replaced whenever
        /// ColumnGroups is assigned. The double-click and Paint handlers are attached here, while
        /// CellPainting and Scroll are attached in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // FlatDataGridView
            // 
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(44)))), ((int)(((byte)(55)))));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(231)))), ((int)(((byte)(212)))));
            dataGridViewCellStyle1.NullValue = null;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(141)))), ((int)(((byte)(212)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(22)))), ((int)(((byte)(33)))));
            this.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(22)))), ((int)(((byte)(33)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(88)))), ((int)(((byte)(99)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(231)))), ((int)(((byte)(212)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ColumnHeadersHeight = 24;
            this.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(44)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(231)))), ((int)(((byte)(212)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(141)))), ((int)(((byte)(212)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(22)))), ((int)(((byte)(33)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DefaultCellStyle = dataGridViewCellStyle3;
            this.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.EnableHeadersVisualStyles = false;
            this.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(44)))));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MultiSelect = false;
            this.ReadOnly = true;
            this.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.RowHeadersVisible = false;
            this.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(55)))), ((int)(((byte)(66)))));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(231)))), ((int)(((byte)(212)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(141)))), ((int)(((byte)(212)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(22)))), ((int)(((byte)(33)))));
            this.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.RowTemplate.ReadOnly = true;
            this.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ShowCellErrors = false;
            this.ShowCellToolTips = false;
            this.ShowEditingIcon = false;
            this.ShowRowErrors = false;
            this.TabStop = false;
            this.VirtualMode = true;
            this.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.FlatDataGridView_CellMouseDoubleClick);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FlatDataGridView_Paint);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
