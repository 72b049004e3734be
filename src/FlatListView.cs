/*
 * Shows a DataTable in a details-view list. PopulateView builds the columns and one item per row
 * through AddRow, which names each cell after its table column and stores the row index in the
 * item's Tag. A RowChanged handler appends rows added later. Row colours alternate and are
 * overridden by ColorMaps entries whose column and text match. Column clicks sort through
 * ListViewColumnSorter, which reads values back from the table via each Tag. Headers are
 * owner-drawn in the header colours, while items use default drawing.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Collections.Generic;
using Solvator.Controls.Design;

namespace Solvator.Controls
{
    public class FlatListView : ListView
    {
        /// <summary>
        /// Stored as the colour of the pen OnDrawItem uses for item borders.
        /// </summary>
        [Category("Solvator")]
        public Color ItemBorderColor
        {
            get { return _pen_itemborder.Color; }
            set { _pen_itemborder.Color = value; }
        }

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        [Category("Solvator")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue(null)]
        public List<ColorMap> ColorMaps { get; set; } = new List<ColorMap>();

        /// <summary>
        /// This, RowColorEven and ItemForeColor only apply to items built or recoloured later by
        /// AddRow or UpdateColor; setting them does not repaint.
        /// </summary>
        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color RowColorOdd
        {
            get { return m_colorOddRow; }
            set
            {
                m_colorOddRow = value;
            }
        }

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color RowColorEven
        {
            get { return m_colorEvenRow; }
            set
            {
                m_colorEvenRow = value;
            }
        }

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color ItemForeColor
        {
            get { return m_itemForeColor; }
            set
            {
                m_itemForeColor = value;
            }
        }

        /// <summary>
        /// The header colours are read by the DrawColumnHeader handler, so changing them
        /// invalidates the control.
        /// </summary>
        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color HeaderBackColor
        {
            get { return m_headerBackColor; }
            set
            {
                m_headerBackColor = value;
                this.Invalidate();
            }
        }
        
        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color HeaderForeColor
        {
            get { return m_headerForeColor; }
            set
            {
                m_headerForeColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Format string for float and double cells, applied when items are built: with F3, 1.5
        /// shows as 1.500.
        /// </summary>
        [Category("Solvator")]
        public string RealNumberFormat { get; set; } = "F3";

        [Category("Solvator")]
        public bool EnableSelection { get; set; } = false;

        [Category("Solvator")]
        public bool ShowItemBorder { get; set; } = false;

        private Pen _pen_itemborder = new Pen(Color.FromArgb(0, 22, 33), 2);
        private Color m_colorOddRow = Color.FromArgb(0, 36, 47);
        private Color m_colorEvenRow = Color.FromArgb(0, 44, 55);
        private Color m_itemForeColor = Color.FromArgb(239, 231, 212);
        private Color m_headerBackColor = Color.FromArgb(0, 54, 66);
        private Color m_headerForeColor = Color.FromArgb(0, 141, 212);

        private DataTable dt = null;
        /// <summary>
        /// Maps table column names to header captions. It is consulted only when PopulateView
        /// rebuilds the columns, and a column's Name stays the table name either way.
        /// </summary>
        public Dictionary<string, string> ColumnNameMap { get; set; } = null;

        /// <summary>
        /// Unhooks the old table before switching. A non-null table is loaded at once and watched
        /// for added rows; removing the handler before adding it keeps a single subscription when
        /// the same table is set again. Setting null only detaches and leaves the current items in
        /// place.
        /// </summary>
        public DataTable DataSource
        {
            get { return dt; }
            set
            {
                if (dt != null)
                    dt.RowChanged -= Dt_RowChanged;
                dt = value;
                if (dt != null)
                {
                    PopulateView();
                    dt.RowChanged -= Dt_RowChanged;
                    dt.RowChanged += Dt_RowChanged;
                }
            }
        }

        private void Dt_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Only added rows reach the view; the new item takes the row's table index, which also
            // decides its colour parity.
            if (e.Action == DataRowAction.Add)
            {
                AddRow(dt.Rows.IndexOf(e.Row));
            }
        }

        /// <summary>
        /// Looks up the entry for an exact column and value pair. On a miss with add_entry true, it
        /// appends a new entry that starts from the control's BackColor and ItemForeColor, ready
        /// for the caller to edit. With add_entry false, a miss returns null.
        /// </summary>
        public ColorMap GetColorMap(string column_name, string value, bool add_entry = true)
        {
            // ColorMaps can be set to null through its setter, so it is recreated before use.
            if (ColorMaps == null) ColorMaps = new List<ColorMap>();
            ColorMap entry = ColorMaps.Find(x => x.ColumnName == column_name && x.Value == value);
            if (entry == null & add_entry)
            {
                entry = new ColorMap()
                {
                    ColumnName = column_name,
                    Value = value,
                    BackColor = this.BackColor,
                    ForeColor = this.ItemForeColor
                };
                ColorMaps.Add(entry);
            }
            return entry;
        }

        private string ConvertToString(object o)
        {
            if (o is float)
                return ((float)o).ToString(RealNumberFormat);
            else if (o is double)
                return ((double)o).ToString(RealNumberFormat);
            else
                return o.ToString();
        }

        /// <summary>
        /// Builds one item from row row_id. Naming the cells lets colour maps find them by column
        /// name. The Tag keeps the row index for the sorter, since item positions change when
        /// sorting. Row 0 gets RowColorEven, row 1 RowColorOdd, and so on.
        /// </summary>
        private void AddRow(int row_id)
        {
            ListViewItem item =
                new ListViewItem(Array.ConvertAll(dt.Rows[row_id].ItemArray, x => ConvertToString(x)));

            for (int j = 0; j < dt.Columns.Count; j++)
            {
                item.SubItems[j].Name = dt.Columns[j].ColumnName;
            }
            item.Tag = row_id;
            // With the item style applied to all cells, the item colours set below colour the
            // whole row.
            item.UseItemStyleForSubItems = true;
            item.BackColor = row_id % 2 == 0 ? RowColorEven : RowColorOdd;
            item.ForeColor = ItemForeColor;

            // lookup color map, set item colors
            foreach (ColorMap m in ColorMaps)
            {
                // Maps are applied in list order and each match overwrites the colours, so the
                // last matching map wins. Here the cell text must equal Value exactly, whereas
                // UpdateColor uses Init and Match.
                if (!item.SubItems.ContainsKey(m.ColumnName))
                {
                    continue;
                }

                ListViewItem.ListViewSubItem subitem = item.SubItems[m.ColumnName];
                if (subitem.Text == m.Value)
                {
                    item.BackColor = m.BackColor;
                    item.ForeColor = m.ForeColor;
                }
            }

            Items.Add(item);
        }

        /// <summary>
        /// Existing columns are kept when they already carry the table's column names in the same
        /// order, and then only the items are cleared. Otherwise Clear drops both columns and
        /// items, and the columns are rebuilt. For view columns A, B and table columns A, B, only
        /// the items go; for A, C, everything is rebuilt.
        /// </summary>
        private void PopulateView()
        {
            BeginUpdate();

            bool shouldClear = (dt.Columns.Count != Columns.Count);
            if (!shouldClear)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (Columns[i].Name != dt.Columns[i].ColumnName)
                    {
                        shouldClear = true;
                        break;
                    }
                }
            }

            if (shouldClear)
                Clear();
            else
                Items.Clear();
            // Headers are hidden while filling and made clickable again at the end, which
            // ColumnClick needs. An exception while filling is shown in a message box, and
            // EndUpdate is still reached.
            HeaderStyle = ColumnHeaderStyle.None;
            try
            {
                if (dt == null)
                {
                    return;
                }

                if (shouldClear)
                {
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string col_name = dt.Columns[j].ColumnName;
                        // Name and caption both start as the table column name; ColumnNameMap may
                        // then replace only the caption.
                        Columns.Add(col_name, col_name);

                        // try name mapping
                        if (ColumnNameMap?.ContainsKey(col_name) == true)
                        {
                            Columns[col_name].Text = ColumnNameMap[col_name];
                        }
                    }
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    AddRow(i);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            HeaderStyle = ColumnHeaderStyle.Clickable;
            EndUpdate();
        }

        /// <summary>
        /// Sizes every column to its header and then to its content, so the content pass sets the
        /// final width.
        /// </summary>
        public void AutoResizeColumns()
        {
            base.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            base.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        private void BInvoke(Action action)
        {
            try
            {
                if (InvokeRequired)
                    BeginInvoke(action);
                else
                    action();
            }
            catch { }
        }

        /// <summary>
        /// Recolours every item present, for example after ColorMaps or the row colours were
        /// edited. It calls Init on each map first and matches cells through Match. Unlike AddRow,
        /// it stripes by display position, so after a sort the alternation follows the on-screen
        /// order.
        /// </summary>
        public void UpdateColor()
        {
            BeginUpdate();
            try
            {
                // EndUpdate is called here because the return skips the one after the catch.
                if (dt == null)
                {
                    EndUpdate();
                    return;
                }

                ColorMaps.ForEach(x => x.Init());

                for (int i = 0; i < Items.Count; i++)
                {
                    ListViewItem item = Items[i];

                    item.UseItemStyleForSubItems = true;

                    item.BackColor = i % 2 == 0 ? RowColorEven : RowColorOdd;
                    item.ForeColor = ItemForeColor;

                    foreach (ColorMap m in ColorMaps)
                    {
                        if (!item.SubItems.ContainsKey(m.ColumnName))
                        {
                            continue;
                        }

                        ListViewItem.ListViewSubItem subitem = item.SubItems[m.ColumnName];
                        if (m.Match(subitem.Text))
                        {
                            item.BackColor = m.BackColor;
                            item.ForeColor = m.ForeColor;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            EndUpdate();
        }

        public FlatListView()
        {
            InitializeComponent();

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            View = View.Details;
            GridLines = false;
            FullRowSelect = true;

            // Headers are painted by the handler below. Items and their cells use default drawing,
            // with only the optional border added in OnDrawItem.
            OwnerDraw = true;
            Scrollable = true;
            // Fills the header cell in HeaderBackColor and writes its text in HeaderForeColor with
            // the control's Font; both brushes are created per header and disposed.
            DrawColumnHeader += (object o, DrawListViewColumnHeaderEventArgs e) =>
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                using (SolidBrush bgbrush = new SolidBrush(HeaderBackColor),
                    fgbrush = new SolidBrush(HeaderForeColor))
                {
                    g.FillRectangle(bgbrush, e.Bounds);
                    g.DrawString(e.Header.Text, this.Font, fgbrush, e.Bounds);
                }
            };
            DrawItem += (object o, DrawListViewItemEventArgs e) =>
            {
                e.DrawDefault = true;
            };
            DrawSubItem += (object o, DrawListViewSubItemEventArgs e) =>
            {
                e.DrawDefault = true;
            };

            this.MouseDoubleClick += FlatListView_MouseDoubleClick;
            ItemSelectionChanged += FlatListView_ItemSelectionChanged;
            ColumnClick += FlatListView_ColumnClick;
        }

        /// <summary>
        /// Kept across clicks so it remembers the last column and sort order.
        /// </summary>
        private readonly ListViewColumnSorter _sorter = new ListViewColumnSorter();

        /// <summary>
        /// Sorts by the clicked column, ascending; a second click on the same column flips the
        /// order.
        /// </summary>
        private void FlatListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (dt == null) return;
            // The order is descending only when the same column is clicked while ascending.
            // Clicking column 2 sorts ascending, again descending, again ascending; clicking
            // column 0 after that starts at ascending.
            _sorter.Order = e.Column == _sorter.SortColumn && _sorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            _sorter.SortColumn = e.Column;
            // The table must be set before Sort, since Compare reads the cell values from it.
            _sorter.Table = dt;
            ListViewItemSorter = _sorter;
            Sort();
            // Cleared afterwards so the sort stays a one-off and is not applied to later changes
            // to the list.
            ListViewItemSorter = null;
        }

        /// <summary>
        /// Default drawing runs first, then the optional 2-pixel border is drawn over the item
        /// bounds, so the border stays on top.
        /// </summary>
        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (ShowItemBorder)
                e.Graphics.DrawRectangle(_pen_itemborder, e.Bounds);
        }

        public delegate void ItemDoubleClickEventHandler(FlatListView sender, ItemDoubleClickEventArgs e);
        [Category("Solvator")]
        public event ItemDoubleClickEventHandler ItemDoubleClickEvent = null;

        /// <summary>
        /// Only a double-click on an item raises the event. The row is passed as column Name to
        /// cell text, keyed by the table column names even when ColumnNameMap changed the captions.
        /// </summary>
        private void FlatListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewItem o = this.HitTest(e.Location).Item;
            if (o != null && ItemDoubleClickEvent != null)
            {
                var output = new ItemDoubleClickEventArgs();
                for (int i = 0; i < Columns.Count; i++)
                    output.SelectedRow.Add(Columns[i].Name, o.SubItems[i].Text);
                ItemDoubleClickEvent?.Invoke(this, output);
            }
        }

        public class ItemDoubleClickEventArgs : EventArgs
        {
            public Dictionary<string, string> SelectedRow { get; set; } = new Dictionary<string, string>();

            public ItemDoubleClickEventArgs()
            {

            }
        }

        private void FlatListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // With selection disabled, every item is deselected as soon as it is selected, so the
            // list never shows a selection.
            if (!EnableSelection)
            {
                foreach (ListViewItem item in SelectedItems)
                {
                    item.Selected = false;
                }
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            BackColor = Color.FromArgb(0, 44, 55);
            BorderStyle = BorderStyle.None;
            Font = new Font("Segoe UI", 12);
            ForeColor = Color.FromArgb(145, 161, 161);
            View = View.Details;
            ResumeLayout(false);
        }


    }
}
