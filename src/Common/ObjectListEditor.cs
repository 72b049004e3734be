/*
 * A WinForms user control for building a list of objects of one runtime type. The list box on the
 * left holds the items, the property grid on the right edits the selected item, and a top button
 * bar adds, removes, clears, loads and saves. ObjectType must be set before the buttons are
 * enabled, and new items are built from that type. Load and Save either hand off to
 * LoadEvent/SaveEvent subscribers or read and write a JSON file at Path, asking with a file dialog
 * when Path is empty. Every button and list handler catches its exceptions and logs them instead
 * of throwing.
 */
using Solvator.Controls.Roundable;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

using LotusAPI;
using System.Collections.Generic;

namespace Solvator.Controls.Common
{
    public class ObjectListEditor : UserControl
    {
        public delegate void ItemAddedEventHandler(ObjectListEditor sender, object obj);
        /// <summary>
        /// Raised after the add button appends a new instance, with that instance as obj.
        /// </summary>
        public event ItemAddedEventHandler ItemAddedEvent;

        public delegate void ItemDoubleClickEventHandler(ObjectListEditor sender, object obj);
        public event ItemDoubleClickEventHandler ItemDoubleClickEvent;

        public delegate void ItemRemovedEventHandler(ObjectListEditor sender, object obj);
        /// <summary>
        /// Raised after a confirmed single removal, with the removed item; clearing all items does
        /// not raise it.
        /// </summary>
        public event ItemRemovedEventHandler ItemRemovedEvent;

        public delegate void ItemSelectedEventHandler(ObjectListEditor sender, object obj);
        public event ItemSelectedEventHandler ItemSelectedEvent;

        public event EventHandler SaveEvent;
        public event EventHandler LoadEvent;

        /// <summary>
        /// Null until ObjectType is assigned; the constructor and the ObjectType setter keep the
        /// button states in step with it.
        /// </summary>
        private Type _objType;

        private IContainer components;
        private SplitContainer splitContainer1;
        private FlatPanel panelButtons;
        private RoundButton roundButton1;
        private RoundButton roundButton3;
        private RoundButton roundButton2;
        private FlatListBox lbItems;
        private FlatPropertyGrid pgrid;
        private RoundButton btSave;
        private RoundButton btLoad;

        /// <summary>
        /// Indicate if the Save button of editor visible or not, default = TRUE
        /// </summary>
        [Category("Solvator")]
        public bool SaveButtonVisible
        {
            get => btSave.Visible;
            set => btSave.Visible = value;
        }

        /// <summary>
        /// Indicate if the Load button of editor visible or not, default = TRUE
        /// </summary>
        [Category("Solvator")]
        public bool LoadButtonVisible
        {
            get => btLoad.Visible;
            set => btLoad.Visible = value;
        }

        /// <summary>
        /// Indicate if the Property Grid visible or not, default = TRUE
        /// </summary>
        [Category("Solvator")]
        public bool PropertyVisible
        {
            get => pgrid.Visible;
            set
            {
                pgrid.Visible = value;
                // Collapsing Panel2 as well as hiding the grid lets the list box take the full
                // width instead of leaving an empty right pane.
                splitContainer1.Panel2Collapsed = !value;
            }
        }

        public Type ObjectType
        {
            get => _objType;
            set
            {
                _objType = value;

                // Chained assignment gives all five buttons the same value, so assigning null
                // disables add, remove, clear, load and save together; items already in the list
                // are left untouched.
                roundButton2.Enabled =
                roundButton1.Enabled =
                roundButton3.Enabled =
                btLoad.Enabled =
                btSave.Enabled = (value != null);
            }
        }

        /// <summary>
        /// Returns the list box items cast to T, in display order. It throws if ObjectType is
        /// unset, or if T is neither ObjectType nor one of its base types or interfaces. For
        /// example, ObjectType Circle with T Shape passes, while T string throws.
        /// </summary>
        public List<T> GetObjectList<T>()
        {
            AssertObjectType();

            if (!typeof(T).IsAssignableFrom(ObjectType))
            {
                throw new Exception($"Cant cast type '{ObjectType}' to type {typeof(T)}");
            }

            var ret = new List<T>();
            foreach (var item in lbItems.Items)
            {
                ret.Add((T)item);
            }

            return ret;
        }

        /// <summary>
        /// The path used when the Load or Save button is pressed
        /// </summary>
        public string Path { get; set; } = "";

        public ObjectListEditor()
        {
            InitializeComponent();

            // Starts in the same state as assigning ObjectType = null: no type and all buttons
            // disabled.
            _objType = null;
            roundButton2.Enabled =
            roundButton1.Enabled =
            roundButton3.Enabled =
            btLoad.Enabled =
            btSave.Enabled = false;
        }

        /// <summary>
        /// Creates a new ObjectType instance through its public parameterless constructor. A type
        /// without one throws, the error is logged and nothing is added. Selecting the new item
        /// fires SelectedIndexChanged, so the grid shows it before ItemAddedEvent is raised.
        /// </summary>
        private void roundButton1_Click(object sender, EventArgs e)
        {
            try
            {
                AssertObjectType();

                var obj = Activator.CreateInstance(ObjectType);
                lbItems.Items.Add(obj);
                lbItems.SelectedItem = obj;

                ItemAddedEvent?.Invoke(this, obj);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void roundButton2_Click(object sender, EventArgs e)
        {
            try
            {
                if (lbItems.SelectedItem == null)
                {
                    return;
                }

                // A declined confirmation leaves the list unchanged and raises no event.
                if (!DialogUtils.AskForConfirmation("Do you want to remove selected item?"))
                {
                    return;
                }

                var item = lbItems.SelectedItem;
                lbItems.Items.Remove(item);
                ItemRemovedEvent?.Invoke(this, item);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void roundButton3_Click(object sender, EventArgs e)
        {
            try
            {
                if (lbItems.Items.Count == 0)
                {
                    return;
                }

                if (!DialogUtils.AskForConfirmation("Do you want to remove ALL items???"))
                {
                    return;
                }

                // Removes every item at once without raising ItemRemovedEvent for any of them.
                lbItems.Items.Clear();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void lbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is only retargeted while visible, so turning PropertyVisible on later
                // shows the previous object until the selection changes again.
                if (pgrid.Visible)
                {
                    pgrid.SelectedObject = lbItems.SelectedItem;
                }

                // SelectedItem can be null here, for example after the selected item is removed,
                // so subscribers must accept null.
                ItemSelectedEvent?.Invoke(this, lbItems.SelectedItem);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void lbItems_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (lbItems.SelectedItem == null)
                {
                    return;
                }

                ItemDoubleClickEvent?.Invoke(this, lbItems.SelectedItem);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Guard shared by the add handler, the load handler and GetObjectList; its exception is
        /// logged by the handlers but reaches callers of GetObjectList.
        /// </summary>
        private void AssertObjectType()
        {
            if (ObjectType == null)
            {
                throw new Exception("Unspecified object type");
            }
        }

        private void roundButton4_Click(object sender, EventArgs e)
        {
            try
            {
                // Any LoadEvent subscriber replaces the built-in file loading entirely and
                // receives null EventArgs.
                if (LoadEvent != null)
                {
                    LoadEvent(this, null);
                    return;
                }

                var path = Path;
                if (path == "")
                {
                    path = DialogUtils.ShowOpenJsonFileDialog("ObjectListEditor.OpenJsonFile");
                }
                // Still empty after the dialog means no file was chosen, so loading stops with the
                // list unchanged.
                if (path == "")
                {
                    return;
                }

                AssertObjectType();

                var json = Json.ReadFromFile(path);
                // JsonUtils.Read is generic, but the element type is only known at run time.
                // Reflection builds List<ObjectType> and calls Read<List<ObjectType>>(json, public
                // instance flags). With ObjectType Foo, this invokes Read<List<Foo>>.
                var listType = typeof(List<>).MakeGenericType(ObjectType);

                var list = (System.Collections.IList)typeof(JsonUtils)
                    .GetMethod("Read", BindingFlags.Static | BindingFlags.Public)
                    .MakeGenericMethod(listType)
                    .Invoke(null, new object[] { json, BindingFlags.Instance | BindingFlags.Public });

                // Clearing happens only after the read has succeeded, so a failing file leaves the
                // current items in place.
                lbItems.Items.Clear();
                foreach (var item in list)
                {
                    lbItems.Items.Add(item);
                }

                if (lbItems.Items.Count > 0)
                {
                    // Selecting the first loaded item fills the property grid through
                    // SelectedIndexChanged.
                    lbItems.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void roundButton5_Click(object sender, EventArgs e)
        {
            try
            {
                // As with loading, a SaveEvent subscriber takes over saving completely, and the
                // built-in JSON write is skipped.
                if (SaveEvent != null)
                {
                    SaveEvent(this, null);
                    return;
                }

                var path = Path;
                if (path == "")
                {
                    path = DialogUtils.ShowSaveJsonFileDialog("ObjectListEditor.SaveJsonFile");
                }
                if (path == "")
                {
                    return;
                }

                var json = new Json();
                // Each item's public instance properties are written under index i of a fresh Json
                // object, following list box order. Items 0..2 go to json[0]..json[2].
                for (var i = 0; i < lbItems.Items.Count; i++)
                {
                    JsonUtils.Write(json[i], lbItems.Items[i], BindingFlags.Instance | BindingFlags.Public);
                }

                json.Save(path);

                // The confirmation message appears only after Save returns without an exception.
                DialogUtils.ShowInfoMsg($"Json file saved!\n{path}");
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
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
        /// Gives every toolbar button the same flat 32x32 look and wires its Click to the given
        /// handler, so the buttons differ only in name, glyph, dock side, location and tab order.
        /// </summary>
        private static void SetupButton(RoundButton button, string name, string text, DockStyle dock, Point location, int tabIndex, EventHandler onClick)
        {
            button.BackColor = Color.Transparent;
            button.BorderColor = Color.FromArgb(85, 110, 118);
            button.BorderCorners = Corners.None;
            button.BorderRadius = 0;
            button.BorderThickness = 0;
            button.Checked = false;
            button.CheckEnable = false;
            button.ContentBackColor = Color.FromArgb(0, 44, 55);
            button.ContentBackColorChecked = Color.FromArgb(0, 142, 212);
            button.ContentBackColorMouseDown = Color.FromArgb(0, 44, 55);
            button.ContentBackColorMouseOver = Color.FromArgb(0, 142, 212);
            button.DebugMode = false;
            button.Dock = dock;
            button.Font = new Font("Segoe UI", 12f);
            button.ForeColor = Color.FromArgb(145, 161, 161);
            button.ForeColorChecked = Color.FromArgb(0, 44, 55);
            button.ForeColorMouseDown = Color.FromArgb(145, 161, 161);
            button.ForeColorMouseOver = Color.FromArgb(0, 33, 44);
            button.Icon = null;
            button.IconPortion = 0.3f;
            button.IconSize = 24;
            button.IconVisible = false;
            button.Image = null;
            button.ImageSizeMode = SizeMode.Stretch;
            button.InterpolationMode = InterpolationMode.High;
            button.Location = location;
            button.Margin = new Padding(0);
            button.Name = name;
            // 32 pixels matches the height of panelButtons, so docked buttons fill the bar
            // vertically.
            button.Size = new Size(32, 32);
            button.SmoothingMode = SmoothingMode.HighQuality;
            button.TabIndex = tabIndex;
            button.TagColor = Color.FromArgb(218, 66, 129);
            button.TagLocation = TagLocation.Left;
            button.TagOffset = 5;
            button.TagVisible = false;
            button.TagWidth = 5;
            button.Text = text;
            button.TextAlignment = ContentAlignment.MiddleCenter;
            button.TextIconRelation = TextImageRelation.ImageBeforeText;
            button.Theme = null;
            button.Click += onClick;
        }

        /// <summary>
        /// Builds the layout. The split container is added before the top button panel, and
        /// WinForms docks later-added controls first, so the panel claims the top 32 pixels and the
        /// split container fills the rest. The add, remove and clear buttons dock to the right,
        /// while load and save dock to the left.
        /// </summary>
        private void InitializeComponent()
        {
            splitContainer1 = new SplitContainer();
            lbItems = new FlatListBox();
            pgrid = new FlatPropertyGrid();
            panelButtons = new FlatPanel();
            roundButton1 = new RoundButton();
            roundButton2 = new RoundButton();
            btSave = new RoundButton();
            btLoad = new RoundButton();
            roundButton3 = new RoundButton();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            panelButtons.SuspendLayout();
            SuspendLayout();

            // splitContainer1
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 32);
            splitContainer1.Margin = new Padding(4, 5, 4, 5);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(lbItems);
            splitContainer1.Panel1.Padding = new Padding(3);
            splitContainer1.Panel2.Controls.Add(pgrid);
            splitContainer1.Size = new Size(502, 289);
            splitContainer1.SplitterDistance = 179;
            splitContainer1.SplitterWidth = 6;
            splitContainer1.TabIndex = 0;

            // lbItems
            lbItems.BackColor = Color.FromArgb(0, 33, 44);
            lbItems.BorderStyle = BorderStyle.None;
            lbItems.Dock = DockStyle.Fill;
            lbItems.Font = new Font("Segoe UI", 12f);
            lbItems.ForeColor = Color.FromArgb(145, 161, 161);
            lbItems.FormattingEnabled = true;
            lbItems.ItemHeight = 21;
            lbItems.Location = new Point(3, 3);
            lbItems.Name = "lbItems";
            lbItems.Size = new Size(173, 283);
            lbItems.TabIndex = 0;
            lbItems.SelectedIndexChanged += lbItems_SelectedIndexChanged;
            lbItems.DoubleClick += lbItems_DoubleClick;

            // pgrid
            pgrid.BackColor = Color.FromArgb(0, 33, 44);
            pgrid.CategoryForeColor = Color.FromArgb(0, 142, 212);
            pgrid.CategorySplitterColor = Color.FromArgb(0, 44, 55);
            pgrid.CommandsActiveLinkColor = Color.FromArgb(229, 59, 39);
            pgrid.CommandsBorderColor = Color.FromArgb(0, 33, 44);
            pgrid.CommandsForeColor = Color.FromArgb(239, 231, 212);
            pgrid.CommandsLinkColor = Color.FromArgb(0, 142, 212);
            pgrid.DisabledItemForeColor = Color.FromArgb(85, 110, 118);
            pgrid.Dock = DockStyle.Fill;
            pgrid.Font = new Font("Segoe UI", 12f);
            pgrid.HelpBackColor = Color.FromArgb(0, 44, 55);
            pgrid.HelpBorderColor = Color.FromArgb(0, 44, 55);
            pgrid.HelpForeColor = Color.FromArgb(145, 161, 161);
            pgrid.HelpVisible = false;
            pgrid.LineColor = Color.FromArgb(0, 54, 66);
            pgrid.Location = new Point(0, 0);
            pgrid.Margin = new Padding(4, 5, 4, 5);
            pgrid.Name = "pgrid";
            pgrid.SelectedItemWithFocusBackColor = Color.FromArgb(85, 110, 118);
            pgrid.SelectedItemWithFocusForeColor = Color.FromArgb(0, 33, 44);
            pgrid.Size = new Size(317, 289);
            pgrid.TabIndex = 0;
            pgrid.ToolbarVisible = false;
            pgrid.ViewBackColor = Color.FromArgb(0, 33, 44);
            pgrid.ViewBorderColor = Color.FromArgb(0, 33, 44);
            pgrid.ViewForeColor = Color.FromArgb(239, 231, 212);

            // panelButtons
            panelButtons.BackColor = Color.FromArgb(0, 44, 55);
            panelButtons.Controls.Add(roundButton1);
            panelButtons.Controls.Add(roundButton2);
            panelButtons.Controls.Add(btSave);
            panelButtons.Controls.Add(btLoad);
            panelButtons.Controls.Add(roundButton3);
            panelButtons.Dock = DockStyle.Top;
            panelButtons.Font = new Font("Segoe UI", 12f);
            panelButtons.ForeColor = Color.FromArgb(98, 123, 131);
            panelButtons.Location = new Point(0, 0);
            panelButtons.Margin = new Padding(4, 5, 4, 5);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new Size(502, 32);
            panelButtons.TabIndex = 0;
            panelButtons.Theme = null;

            // buttons
            SetupButton(roundButton1, "roundButton1", "➕", DockStyle.Right, new Point(406, 0), 0, roundButton1_Click);
            SetupButton(roundButton2, "roundButton2", "➖", DockStyle.Right, new Point(438, 0), 0, roundButton2_Click);
            SetupButton(btSave, "btSave", "💾", DockStyle.Left, new Point(32, 0), 2, roundButton5_Click);
            SetupButton(btLoad, "btLoad", "📂", DockStyle.Left, new Point(0, 0), 1, roundButton4_Click);
            SetupButton(roundButton3, "roundButton3", "✖", DockStyle.Right, new Point(470, 0), 0, roundButton3_Click);

            // ObjectListEditor
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(0, 33, 44);
            Controls.Add(splitContainer1);
            Controls.Add(panelButtons);
            Font = new Font("Segoe UI", 12f);
            ForeColor = Color.FromArgb(239, 231, 212);
            Margin = new Padding(4, 5, 4, 5);
            Name = "ObjectListEditor";
            Size = new Size(502, 321);

            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            panelButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
