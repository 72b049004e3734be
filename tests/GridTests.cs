/*
 * Tests AdvancedDataGrid, FlatDataGridView, FlatListView and ColorMap. The grids are painted into
 * bitmaps and checked pixel by pixel, driven through raised mouse events, and inspected through
 * the grid's private _colWidths field. The AdvancedDataGrid checks take the header band to be
 * HeaderFont.Height + 1 pixels high and each row to be Font.Height high. Some tests pump the
 * message loop so deferred or background work can finish. A theory table checks each ColorMap
 * condition against text cell values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Solvator.Controls.Tests.TestUtil;

namespace Solvator.Controls.Tests
{
    public class GridTests
    {
        /// <summary>
        /// The Value column holds 10, 9 and 100, which sort differently as text than as numbers;
        /// only 100 falls in the 50 to 200 range.
        /// </summary>
        static DataTable Table()
        {
            var dt = new DataTable();
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Value", typeof(int));
            dt.Rows.Add("a", 10);
            dt.Rows.Add("b", 9);
            dt.Rows.Add("c", 100);
            return dt;
        }

        [Fact]
        public void AdvancedDataGrid_draws_rows_with_stripes_and_color_maps_and_raises_the_full_row()
        {
            var grid = new AdvancedDataGrid { Dock = DockStyle.Fill, UniformColumnSize = true };
            var dt = Table();
            // Between 50;200 matches only the third row, whose Value is 100.
            grid.ColorMaps.Add(new ColorMap("Value", "50;200", ColorMap.ConditionType.Between, Color.Red, Color.White));
            using (var f = Host(grid, 300, 200))
            {
                grid.DataSource = dt;
                // Pixels are sampled two pixels inside each band: row 0 shows the even colour, row
                // 1 the odd colour, and row 2 the colour map's red.
                int header = grid.HeaderFont.Height + 1, row = grid.Font.Height;
                using (var bmp = Draw(grid))
                {
                    Assert.True(Same(grid.HeaderBackColor, bmp.GetPixel(2, 2)));
                    Assert.True(Same(grid.ItemBackColorEven, bmp.GetPixel(3, header + 2)));
                    Assert.True(Same(grid.ItemBackColorOdd, bmp.GetPixel(3, header + row + 2)));
                    Assert.True(Same(Color.Red, bmp.GetPixel(3, header + 2 * row + 2)));
                }
                DataRow hit = null;
                grid.DataRowDoubleClickEvent += (o, r) => hit = r;
                // y = header + row + 3 falls inside the second row, so the event carries
                // dt.Rows[1].
                Raise(grid, "OnMouseDoubleClick", Mouse(MouseButtons.Left, 5, header + row + 3, 2));
                Assert.Same(dt.Rows[1], hit);

                bool sized = false;
                grid.SizeChanged += (o, e) => sized = true;
                // Widening the host form resizes the docked grid and raises SizeChanged.
                f.Width += 20;
                Assert.True(sized);

                // A paint that fails (here a full table shorter than the shown one) opens no box.
                bool boxed = false;
                using (var tmr = new Timer { Interval = 100 })
                {
                    // The timer closes any modal form that opens, so a message box cannot stall
                    // the test, and records that one appeared.
                    tmr.Tick += (o, e) => { foreach (var m in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList()) { boxed = true; m.Close(); } };
                    tmr.Start();
                    var full = dt.Clone();
                    full.Rows.Add("a", 1);
                    grid.SetDataSource(full, dt);
                    Draw(grid).Dispose();
                }
                Assert.False(boxed);
            }
        }

        [Fact]
        public void AdvancedDataGrid_measures_a_new_table_while_the_previous_one_is_being_measured()
        {
            // The grid is never shown, so its measuring is not driven by painting.
            var grid = new AdvancedDataGrid { Size = new Size(300, 200), ExpandLastColumn = false };
            var big = new DataTable();
            foreach (var c in new[] { "A", "B", "C" }) big.Columns.Add(c);
            // A thousand rows keep the big table's measurement running while the small table is
            // assigned.
            for (int i = 0; i < 1000; i++) big.Rows.Add("x" + i, "y", "z");
            var small = new DataTable();
            small.Columns.Add("N");
            small.Rows.Add(new string('W', 30));
            var field = typeof(AdvancedDataGrid).GetField("_colWidths", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // Expected width is the text width plus padding on both sides, for the single column.
            int expected = TextRenderer.MeasureText(new string('W', 30), grid.Font).Width + 2 * grid.CellTextPadding;
            grid.DataSource = big;
            System.Threading.Thread.Sleep(20);
            grid.DataSource = small;
            // Waits up to 5000 ms for the widths to match the small table; the assertion then
            // confirms that the big table's result did not replace them.
            Pump(5000, () => ((int[])field.GetValue(grid)).SequenceEqual(new[] { expected }));
            Assert.Equal(new[] { expected }, (int[])field.GetValue(grid));
            // Lets the big table's measurement finish before the next test draws.
            System.Threading.Thread.Sleep(500);
        }

        [Fact]
        public void AdvancedDataGrid_scrolls_by_wheel_within_its_rows()
        {
            var grid = new AdvancedDataGrid { Dock = DockStyle.Fill, UniformColumnSize = true };
            var dt = new DataTable();
            dt.Columns.Add("N", typeof(int));
            for (int i = 0; i < 50; i++) dt.Rows.Add(i);
            using (var f = Host(grid, 200, 150))
            {
                grid.DataSource = dt;
                DataRow hit = null;
                grid.DataRowDoubleClickEvent += (o, r) => hit = r;
                // y of the first row under the header band, one pixel inside it.
                int first = grid.HeaderFont.Height + 2;
                // One wheel notch of -120 scrolls down three rows, so the top row becomes N = 3.
                Raise(grid, "OnMouseWheel", Mouse(MouseButtons.None, 5, 50, 0, -120));
                Draw(grid).Dispose();
                Raise(grid, "OnMouseDoubleClick", Mouse(MouseButtons.Left, 5, first, 2));
                Assert.Equal(3, hit["N"]);
                // Thirty more notches would pass the end, but scrolling stops with the last row at
                // the bottom, so the top row is 50 minus the number of rows that fit.
                for (int i = 0; i < 30; i++) Raise(grid, "OnMouseWheel", Mouse(MouseButtons.None, 5, 50, 0, -120));
                Draw(grid).Dispose();
                Raise(grid, "OnMouseDoubleClick", Mouse(MouseButtons.Left, 5, first, 2));
                // Counts only whole rows that fit below the header band.
                int visible = (grid.Height - (grid.HeaderFont.Height + 1)) / grid.Font.Height;
                Assert.Equal(50 - visible, hit["N"]);
            }
        }

        [Fact]
        public void AdvancedDataGrid_resizes_and_fits_columns_from_the_header_borders()
        {
            // Uniform widths keep the sizing on this thread (the measuring task would race it).
            var grid = new AdvancedDataGrid { Dock = DockStyle.Fill, UniformColumnSize = true };
            var dt = new DataTable();
            dt.Columns.Add("A", typeof(string));
            dt.Columns.Add("B", typeof(string));
            dt.Rows.Add(new string('W', 20), "x");
            using (var f = Host(grid, 600, 100))
            {
                grid.DataSource = dt;
                var field = typeof(AdvancedDataGrid).GetField("_colWidths", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                // A 600 pixel grid with two uniform columns gives each column 300.
                Assert.Equal(new[] { 300, 300 }, (int[])field.GetValue(grid));
                // Hovering two pixels past the 300 border, pressing, dragging 20 pixels and
                // releasing widens the first column to 320.
                Raise(grid, "OnMouseMove", Mouse(MouseButtons.None, 302, 5));
                Raise(grid, "OnMouseDown", Mouse(MouseButtons.Left, 302, 5));
                Raise(grid, "OnMouseMove", Mouse(MouseButtons.Left, 322, 5));
                Raise(grid, "OnMouseUp", Mouse(MouseButtons.Left, 322, 5));
                Assert.Equal(320, ((int[])field.GetValue(grid))[0]);
                // Hovering near the new border and double-clicking fits the first column to its
                // widest text plus padding.
                Raise(grid, "OnMouseMove", Mouse(MouseButtons.None, 319, 5));
                Raise(grid, "OnDoubleClick", System.EventArgs.Empty);
                var widths = (int[])field.GetValue(grid);
                Assert.Equal(TextRenderer.MeasureText(new string('W', 20), grid.Font).Width + 2 * grid.CellTextPadding, widths[0]);
                // The second column takes the remaining space, so the widths sum to one pixel more
                // than the grid's width.
                Assert.Equal(grid.Width + 1, widths.Sum());
            }
        }

        [Fact]
        public void FlatDataGridView_formats_maps_headers_and_raises_double_click_events()
        {
            var grid = new FlatDataGridView { Dock = DockStyle.Fill };
            var dt = new DataTable();
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Value", typeof(double));
            dt.Rows.Add("a", 1.5);
            dt.Rows.Add("b", 7.0);
            using (var f = Host(grid, 400, 200))
            {
                // The header map renames Value to Measured and sets its header colours.
                grid.ColumnHeaderMap = new List<FlatDataGridView.ColumnHeaderStyle> { new FlatDataGridView.ColumnHeaderStyle("Value", "Measured", Color.Olive, Color.White) };
                grid.DataSource = dt;
                // Greater than 5 colours only the 7.0 cell, which is row 1, column 1.
                grid.ColorMaps = new List<ColorMap> { new ColorMap("Value", "5", ColorMap.ConditionType.Greater, Color.Red, Color.White) };
                // A group band stacks over the captions, so the header is two lines of font height
                // plus 4 high.
                grid.ColumnGroups = new List<FlatDataGridView.ColumnGroup> { new FlatDataGridView.ColumnGroup("Group", 2, Color.Navy, Color.White) };
                grid.ClearSelection();
                // Pumping lets the grid apply its deferred formatting and layout before the
                // checks.
                Pump(50);
                Assert.Equal("Measured", grid.Columns["Value"].HeaderText);
                // Doubles are shown with three decimals.
                Assert.Equal("1.500", grid.Rows[0].Cells[1].FormattedValue);
                Assert.Equal((grid.ColumnHeadersDefaultCellStyle.Font.Height + 4) * 2, grid.ColumnHeadersHeight);
                using (var bmp = Draw(grid))
                {
                    var cell = grid.GetCellDisplayRectangle(1, 1, false);
                    Assert.True(Same(Color.Red, bmp.GetPixel(cell.X + 3, cell.Y + 3)));
                    var other = grid.GetCellDisplayRectangle(0, 1, false);
                    Assert.False(Same(Color.Red, bmp.GetPixel(other.X + 3, other.Y + 3)));
                    // Pixel (3, 3) lies in the group band, which is painted Navy.
                    Assert.True(Same(Color.Navy, bmp.GetPixel(3, 3)));
                    // The captions sit whole in the bottom half, under the band.
                    var head = grid.GetCellDisplayRectangle(0, -1, false);
                    // A pixel with red above 200 is taken to be caption text, which is white; lit
                    // scans a header line two pixels in from each side.
                    Func<int, bool> lit = y => Enumerable.Range(head.X + 2, head.Width - 4).Any(x => bmp.GetPixel(x, y).R > 200);
                    // No text on the two lines just below the middle means the captions begin
                    // lower, clear of the band.
                    Assert.False(lit(head.Height / 2 + 1) || lit(head.Height / 2 + 2));
                    Assert.Contains(Enumerable.Range(head.Height / 2, head.Height / 2), y => lit(y));
                }
                var got = new List<string>();
                grid.DataRowDoubleClickEvent += (o, r) => got.Add("row " + r["Name"]);
                grid.DataRowDoubleClickEventEx += (o, r, c) => got.Add("rowex " + r["Name"] + " " + c);
                grid.DataCellDoubleClickEvent += (o, r, ri, c) => got.Add("cell " + ri + " " + c);
                // A double click on row 1, column 1 raises all three events in order: the row,
                // then the row with its column index, then the row index with the column.
                Raise(grid, "OnCellMouseDoubleClick", new DataGridViewCellMouseEventArgs(1, 1, 2, 2, Mouse(MouseButtons.Left, 2, 2, 2)));
                Assert.Equal(new[] { "row b", "rowex b 1", "cell 1 1" }, got);

                // Groups reaching past the last column, and a source that is not a DataTable.
                grid.ColumnGroups = new List<FlatDataGridView.ColumnGroup> { new FlatDataGridView.ColumnGroup("G", 2, Color.Navy, Color.White), new FlatDataGridView.ColumnGroup("H", 1, Color.Navy, Color.White) };
                Draw(grid).Dispose();
                // With a DataView as source, no double-click events are raised, so the count stays
                // at 3.
                grid.DataSource = dt.DefaultView;
                Raise(grid, "OnCellMouseDoubleClick", new DataGridViewCellMouseEventArgs(1, 1, 2, 2, Mouse(MouseButtons.Left, 2, 2, 2)));
                Assert.Equal(3, got.Count);
            }
        }

        [Fact]
        public void FlatListView_fills_from_a_table_mirrors_added_rows_and_raises_double_click()
        {
            // The name map sets the header text of Value to V.
            var lv = new FlatListView { Dock = DockStyle.Fill, ColumnNameMap = new Dictionary<string, string> { { "Value", "V" } } };
            // Without a condition, the map matches cell text b, colouring the second item.
            lv.ColorMaps.Add(new ColorMap("Name", "b", Color.Red, Color.White));
            var dt = Table();
            using (var f = Host(lv))
            {
                lv.DataSource = dt;
                Assert.Equal("V", lv.Columns["Value"].Text);
                Assert.Equal(3, lv.Items.Count);
                Assert.Equal(lv.RowColorEven, lv.Items[0].BackColor);
                Assert.Equal(Color.Red, lv.Items[1].BackColor);
                // A row added to the bound table appears as a new item, striped as odd at index 3.
                dt.Rows.Add("d", 1);
                Assert.Equal("d", lv.Items[3].Text);
                Assert.Equal(lv.RowColorOdd, lv.Items[3].BackColor);
                // UpdateColor applies the map added later to existing items; Less than 5 matches
                // d's value 1.
                lv.ColorMaps.Add(new ColorMap("Value", "5", ColorMap.ConditionType.Less, Color.Blue, Color.White));
                lv.UpdateColor();
                Assert.Equal(Color.Blue, lv.Items[3].BackColor);

                FlatListView.ItemDoubleClickEventArgs got = null;
                lv.ItemDoubleClickEvent += (o, e) => got = e;
                var r = lv.Items[2].Bounds;
                // Double-clicking inside the third item's bounds returns its row, with values as
                // text such as "100".
                Raise(lv, "OnMouseDoubleClick", Mouse(MouseButtons.Left, r.X + 5, r.Y + 2, 2));
                Assert.Equal("c", got.SelectedRow["Name"]);
                Assert.Equal("100", got.SelectedRow["Value"]);
            }
        }

        [Fact]
        public void FlatListView_sorts_by_a_clicked_column_and_flips_on_a_second_click()
        {
            var lv = new FlatListView { Dock = DockStyle.Fill };
            using (var f = Host(lv))
            {
                lv.DataSource = Table();
                // The first click on column 1 sorts numerically ascending; text order would give
                // 10, 100, 9.
                Raise(lv, "OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal(new[] { "9", "10", "100" }, lv.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text));
                Raise(lv, "OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal(new[] { "100", "10", "9" }, lv.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text));
                // Clicking another column sorts that column ascending.
                Raise(lv, "OnColumnClick", new ColumnClickEventArgs(0));
                Assert.Equal(new[] { "a", "b", "c" }, lv.Items.Cast<ListViewItem>().Select(x => x.Text));
                // A missing value sorts before the numbers.
                lv.DataSource.Rows.Add("d", DBNull.Value);
                // Clicking column 1 after column 0 sorts ascending again, with the empty value
                // placed first.
                Raise(lv, "OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal(new[] { "", "9", "10", "100" }, lv.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text));
            }
        }

        [Theory]
        [InlineData(ColorMap.ConditionType.Equal, "5", "5", true)]
        [InlineData(ColorMap.ConditionType.Equal, "5", "5.0", false)]
        [InlineData(ColorMap.ConditionType.NotEqual, "5", "6", true)]
        [InlineData(ColorMap.ConditionType.Greater, "5", "5", false)]
        [InlineData(ColorMap.ConditionType.Greater, "5", "5.5", true)]
        [InlineData(ColorMap.ConditionType.GreaterEqual, "5", "5", true)]
        [InlineData(ColorMap.ConditionType.Less, "5", "-1", true)]
        [InlineData(ColorMap.ConditionType.LessEqual, "5", "5.01", false)]
        [InlineData(ColorMap.ConditionType.Between, "1;3", "3", true)]
        [InlineData(ColorMap.ConditionType.Between, "1;3", "0.9", false)]
        [InlineData(ColorMap.ConditionType.In, "a;b;c", "b", true)]
        [InlineData(ColorMap.ConditionType.In, "a;b;c", "a;b", false)]
        public void ColorMap_conditions(ColorMap.ConditionType condition, string value, string cell, bool match)
        {
            // Equal compares text, so "5.0" is not equal to "5"; Between includes its bounds; In
            // splits the value at ';' and tests the whole cell, so "a;b" is not a member.
            Assert.Equal(match, new ColorMap("c", value, condition, Color.Red, Color.White).Match(cell));
        }

        [Fact]
        public void ColorMap_parses_its_value_again_when_the_condition_changes()
        {
            // Without a condition, "2;4" is not read as a range, so 3 does not match until the
            // condition becomes Between and the value is parsed again.
            var m = new ColorMap("c", "2;4", Color.Red, Color.White);
            Assert.False(m.Match("3"));
            m.Condition = ColorMap.ConditionType.Between;
            Assert.True(m.Match("3"));
            // A lower bound that is not a number still lets 0 match, so only the upper bound of 4
            // limits the range.
            m.Value = "x;4";
            Assert.True(m.Match("0"));
            m.Condition = ColorMap.ConditionType.Greater;
            // Text that is not a number, as a null cell gives, meets no numeric condition.
            Assert.False(m.Match("abc"));
        }
    }
}
