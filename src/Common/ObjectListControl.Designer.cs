namespace Solvator.Controls.Common
{
    partial class ObjectListControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectListControl));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.list = new FlatListBox();
            this.pgrid = new FlatPropertyGrid();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bt_Clone = new Solvator.Controls.Roundable.RoundButton();
            this.roundButton1 = new Solvator.Controls.Roundable.RoundButton();
            this.roundButton2 = new Solvator.Controls.Roundable.RoundButton();
            this.roundButton3 = new Solvator.Controls.Roundable.RoundButton();
            this.panelButtons = new FlatPanel();
            this.bt_Reload = new Solvator.Controls.Roundable.RoundButton();
            this.lbl = new FlatLabel();
            this.btSave = new Solvator.Controls.Roundable.RoundButton();
            this.btLoad = new Solvator.Controls.Roundable.RoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 32);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.list);
            this.splitContainer1.Panel2.Controls.Add(this.pgrid);
            this.splitContainer1.Size = new System.Drawing.Size(502, 289);
            this.splitContainer1.SplitterDistance = 159;
            this.splitContainer1.SplitterWidth = 6;
            this.splitContainer1.TabIndex = 0;
            // 
            // list
            // 
            this.list.BackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.list.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.list.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.list.FormattingEnabled = true;
            this.list.IntegralHeight = false;
            this.list.ItemHeight = 21;
            this.list.Location = new System.Drawing.Point(0, 0);
            this.list.Name = "list";
            this.list.Size = new System.Drawing.Size(159, 289);
            this.list.TabIndex = 0;
            this.list.SelectedIndexChanged += new System.EventHandler(this.lbItems_SelectedIndexChanged);
            this.list.DoubleClick += new System.EventHandler(this.lbItems_DoubleClick);
            // 
            // pgrid
            // 
            this.pgrid.BackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.pgrid.CategoryForeColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.pgrid.CategorySplitterColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.pgrid.CommandsActiveLinkColor = System.Drawing.Color.FromArgb(229, 59, 39);
            this.pgrid.CommandsBorderColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.pgrid.CommandsForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.pgrid.CommandsLinkColor = System.Drawing.Color.FromArgb(0, 142, 212);
            this.pgrid.DisabledItemForeColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.pgrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgrid.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.pgrid.HelpBackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.pgrid.HelpBorderColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.pgrid.HelpForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.pgrid.LineColor = System.Drawing.Color.FromArgb(0, 54, 66);
            this.pgrid.Location = new System.Drawing.Point(0, 0);
            this.pgrid.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pgrid.Name = "pgrid";
            this.pgrid.SelectedItemWithFocusBackColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.pgrid.SelectedItemWithFocusForeColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.pgrid.Size = new System.Drawing.Size(337, 289);
            this.pgrid.TabIndex = 0;
            this.pgrid.ToolbarVisible = false;
            this.pgrid.ViewBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.pgrid.ViewBorderColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.pgrid.ViewForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.pgrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgrid_PropertyValueChanged);
            // 
            // bt_Clone
            // 
            this.bt_Clone.BackColor = System.Drawing.Color.Transparent;
            this.bt_Clone.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.bt_Clone.BorderCorners = Solvator.Controls.Roundable.Corners.None;
            this.bt_Clone.BorderRadius = 0;
            this.bt_Clone.BorderThickness = 0;
            this.bt_Clone.Checked = false;
            this.bt_Clone.CheckEnable = false;
            this.bt_Clone.ContentBackColor = System.Drawing.Color.Transparent;
            this.bt_Clone.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 77, 88);
            this.bt_Clone.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.bt_Clone.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 99, 110);
            this.bt_Clone.ControlToBringToFront = null;
            this.bt_Clone.DebugMode = false;
            this.bt_Clone.Dock = System.Windows.Forms.DockStyle.Right;
            this.bt_Clone.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.bt_Clone.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.bt_Clone.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.bt_Clone.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.bt_Clone.ForeColorMouseOver = System.Drawing.Color.FromArgb(0, 33, 44);
            this.bt_Clone.Icon = ((System.Drawing.Image)(resources.GetObject("bt_Clone.Icon")));
            this.bt_Clone.IconPortion = 1F;
            this.bt_Clone.IconSize = 24;
            this.bt_Clone.IconVisible = true;
            this.bt_Clone.Image = null;
            this.bt_Clone.ImageSizeMode = Solvator.Controls.Roundable.SizeMode.Stretch;
            this.bt_Clone.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.bt_Clone.IsExclusive = false;
            this.bt_Clone.Location = new System.Drawing.Point(374, 0);
            this.bt_Clone.Margin = new System.Windows.Forms.Padding(0);
            this.bt_Clone.Name = "bt_Clone";
            this.bt_Clone.Size = new System.Drawing.Size(32, 32);
            this.bt_Clone.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.bt_Clone.TabIndex = 5;
            this.bt_Clone.TagColor = System.Drawing.Color.FromArgb(218, 66, 129);
            this.bt_Clone.TagLocation = Solvator.Controls.Roundable.TagLocation.Left;
            this.bt_Clone.TagOffset = 5;
            this.bt_Clone.TagVisible = false;
            this.bt_Clone.TagWidth = 5;
            this.bt_Clone.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.bt_Clone.TextIconRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolTip1.SetToolTip(this.bt_Clone, "Duplicate selected item");
            this.bt_Clone.Click += new System.EventHandler(this.bt_Clone_Click);
            // 
            // roundButton1
            // 
            this.roundButton1.BackColor = System.Drawing.Color.Transparent;
            this.roundButton1.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.roundButton1.BorderCorners = Solvator.Controls.Roundable.Corners.None;
            this.roundButton1.BorderRadius = 0;
            this.roundButton1.BorderThickness = 0;
            this.roundButton1.Checked = false;
            this.roundButton1.CheckEnable = false;
            this.roundButton1.ContentBackColor = System.Drawing.Color.Transparent;
            this.roundButton1.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 77, 88);
            this.roundButton1.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.roundButton1.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 99, 110);
            this.roundButton1.ControlToBringToFront = null;
            this.roundButton1.DebugMode = false;
            this.roundButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.roundButton1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.roundButton1.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.roundButton1.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.roundButton1.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.roundButton1.ForeColorMouseOver = System.Drawing.Color.FromArgb(0, 33, 44);
            this.roundButton1.Icon = ((System.Drawing.Image)(resources.GetObject("roundButton1.Icon")));
            this.roundButton1.IconPortion = 1F;
            this.roundButton1.IconSize = 24;
            this.roundButton1.IconVisible = true;
            this.roundButton1.Image = null;
            this.roundButton1.ImageSizeMode = Solvator.Controls.Roundable.SizeMode.Stretch;
            this.roundButton1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.roundButton1.IsExclusive = false;
            this.roundButton1.Location = new System.Drawing.Point(406, 0);
            this.roundButton1.Margin = new System.Windows.Forms.Padding(0);
            this.roundButton1.Name = "roundButton1";
            this.roundButton1.Size = new System.Drawing.Size(32, 32);
            this.roundButton1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.roundButton1.TabIndex = 0;
            this.roundButton1.TagColor = System.Drawing.Color.FromArgb(218, 66, 129);
            this.roundButton1.TagLocation = Solvator.Controls.Roundable.TagLocation.Left;
            this.roundButton1.TagOffset = 5;
            this.roundButton1.TagVisible = false;
            this.roundButton1.TagWidth = 5;
            this.roundButton1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.roundButton1.TextIconRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolTip1.SetToolTip(this.roundButton1, "Add an item");
            this.roundButton1.Click += new System.EventHandler(this.roundButton1_Click);
            // 
            // roundButton2
            // 
            this.roundButton2.BackColor = System.Drawing.Color.Transparent;
            this.roundButton2.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.roundButton2.BorderCorners = Solvator.Controls.Roundable.Corners.None;
            this.roundButton2.BorderRadius = 0;
            this.roundButton2.BorderThickness = 0;
            this.roundButton2.Checked = false;
            this.roundButton2.CheckEnable = false;
            this.roundButton2.ContentBackColor = System.Drawing.Color.Transparent;
            this.roundButton2.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 77, 88);
            this.roundButton2.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.roundButton2.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 99, 110);
            this.roundButton2.ControlToBringToFront = null;
            this.roundButton2.DebugMode = false;
            this.roundButton2.Dock = System.Windows.Forms.DockStyle.Right;
            this.roundButton2.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.roundButton2.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.roundButton2.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.roundButton2.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.roundButton2.ForeColorMouseOver = System.Drawing.Color.FromArgb(0, 33, 44);
            this.roundButton2.Icon = ((System.Drawing.Image)(resources.GetObject("roundButton2.Icon")));
            this.roundButton2.IconPortion = 1F;
            this.roundButton2.IconSize = 24;
            this.roundButton2.IconVisible = true;
            this.roundButton2.Image = null;
            this.roundButton2.ImageSizeMode = Solvator.Controls.Roundable.SizeMode.Stretch;
            this.roundButton2.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.roundButton2.IsExclusive = false;
            this.roundButton2.Location = new System.Drawing.Point(438, 0);
            this.roundButton2.Margin = new System.Windows.Forms.Padding(0);
            this.roundButton2.Name = "roundButton2";
            this.roundButton2.Size = new System.Drawing.Size(32, 32);
            this.roundButton2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.roundButton2.TabIndex = 0;
            this.roundButton2.TagColor = System.Drawing.Color.FromArgb(218, 66, 129);
            this.roundButton2.TagLocation = Solvator.Controls.Roundable.TagLocation.Left;
            this.roundButton2.TagOffset = 5;
            this.roundButton2.TagVisible = false;
            this.roundButton2.TagWidth = 5;
            this.roundButton2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.roundButton2.TextIconRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolTip1.SetToolTip(this.roundButton2, "Remove selected item");
            this.roundButton2.Click += new System.EventHandler(this.roundButton2_Click);
            // 
            // roundButton3
            // 
            this.roundButton3.BackColor = System.Drawing.Color.Transparent;
            this.roundButton3.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.roundButton3.BorderCorners = Solvator.Controls.Roundable.Corners.None;
            this.roundButton3.BorderRadius = 0;
            this.roundButton3.BorderThickness = 0;
            this.roundButton3.Checked = false;
            this.roundButton3.CheckEnable = false;
            this.roundButton3.ContentBackColor = System.Drawing.Color.Transparent;
            this.roundButton3.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 77, 88);
            this.roundButton3.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.roundButton3.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 99, 110);
            this.roundButton3.ControlToBringToFront = null;
            this.roundButton3.DebugMode = false;
            this.roundButton3.Dock = System.Windows.Forms.DockStyle.Right;
            this.roundButton3.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.roundButton3.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.roundButton3.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.roundButton3.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.roundButton3.ForeColorMouseOver = System.Drawing.Color.FromArgb(0, 33, 44);
            this.roundButton3.Icon = ((System.Drawing.Image)(resources.GetObject("roundButton3.Icon")));
            this.roundButton3.IconPortion = 1F;
            this.roundButton3.IconSize = 24;
            this.roundButton3.IconVisible = true;
            this.roundButton3.Image = null;
            this.roundButton3.ImageSizeMode = Solvator.Controls.Roundable.SizeMode.Stretch;
            this.roundButton3.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.roundButton3.IsExclusive = false;
            this.roundButton3.Location = new System.Drawing.Point(470, 0);
            this.roundButton3.Margin = new System.Windows.Forms.Padding(0);
            this.roundButton3.Name = "roundButton3";
            this.roundButton3.Size = new System.Drawing.Size(32, 32);
            this.roundButton3.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.roundButton3.TabIndex = 0;
            this.roundButton3.TagColor = System.Drawing.Color.FromArgb(218, 66, 129);
            this.roundButton3.TagLocation = Solvator.Controls.Roundable.TagLocation.Left;
            this.roundButton3.TagOffset = 5;
            this.roundButton3.TagVisible = false;
            this.roundButton3.TagWidth = 5;
            this.roundButton3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.roundButton3.TextIconRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolTip1.SetToolTip(this.roundButton3, "Remove all items");
            this.roundButton3.Click += new System.EventHandler(this.roundButton3_Click);
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.panelButtons.Controls.Add(this.bt_Reload);
            this.panelButtons.Controls.Add(this.lbl);
            this.panelButtons.Controls.Add(this.bt_Clone);
            this.panelButtons.Controls.Add(this.roundButton1);
            this.panelButtons.Controls.Add(this.btSave);
            this.panelButtons.Controls.Add(this.btLoad);
            this.panelButtons.Controls.Add(this.roundButton2);
            this.panelButtons.Controls.Add(this.roundButton3);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.panelButtons.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.panelButtons.Location = new System.Drawing.Point(0, 0);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(502, 32);
            this.panelButtons.TabIndex = 0;
            // 
            // bt_Reload
            // 
            this.bt_Reload.BackColor = System.Drawing.Color.Transparent;
            this.bt_Reload.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.bt_Reload.BorderCorners = Solvator.Controls.Roundable.Corners.None;
            this.bt_Reload.BorderRadius = 0;
            this.bt_Reload.BorderThickness = 0;
            this.bt_Reload.Checked = false;
            this.bt_Reload.CheckEnable = false;
            this.bt_Reload.ContentBackColor = System.Drawing.Color.Transparent;
            this.bt_Reload.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 77, 88);
            this.bt_Reload.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.bt_Reload.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 99, 110);
            this.bt_Reload.ControlToBringToFront = null;
            this.bt_Reload.DebugMode = false;
            this.bt_Reload.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_Reload.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.bt_Reload.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.bt_Reload.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.bt_Reload.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.bt_Reload.ForeColorMouseOver = System.Drawing.Color.FromArgb(0, 33, 44);
            this.bt_Reload.Icon = ((System.Drawing.Image)(resources.GetObject("bt_Reload.Icon")));
            this.bt_Reload.IconPortion = 1F;
            this.bt_Reload.IconSize = 24;
            this.bt_Reload.IconVisible = true;
            this.bt_Reload.Image = null;
            this.bt_Reload.ImageSizeMode = Solvator.Controls.Roundable.SizeMode.Stretch;
            this.bt_Reload.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.bt_Reload.IsExclusive = false;
            this.bt_Reload.Location = new System.Drawing.Point(64, 0);
            this.bt_Reload.Margin = new System.Windows.Forms.Padding(0);
            this.bt_Reload.Name = "bt_Reload";
            this.bt_Reload.Size = new System.Drawing.Size(32, 32);
            this.bt_Reload.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.bt_Reload.TabIndex = 6;
            this.bt_Reload.TagColor = System.Drawing.Color.FromArgb(218, 66, 129);
            this.bt_Reload.TagLocation = Solvator.Controls.Roundable.TagLocation.Left;
            this.bt_Reload.TagOffset = 5;
            this.bt_Reload.TagVisible = false;
            this.bt_Reload.TagWidth = 5;
            this.bt_Reload.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.bt_Reload.TextIconRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolTip1.SetToolTip(this.bt_Reload, "Reload");
            this.bt_Reload.Visible = false;
            this.bt_Reload.Click += new System.EventHandler(this.bt_Reload_Click);
            // 
            // lbl
            // 
            this.lbl.BackColor = System.Drawing.Color.Transparent;
            this.lbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lbl.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.lbl.Location = new System.Drawing.Point(64, 0);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(310, 32);
            this.lbl.TabIndex = 4;
            this.lbl.Text = "Title";
            this.lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btSave
            // 
            this.btSave.BackColor = System.Drawing.Color.Transparent;
            this.btSave.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.btSave.BorderCorners = Solvator.Controls.Roundable.Corners.None;
            this.btSave.BorderRadius = 0;
            this.btSave.BorderThickness = 0;
            this.btSave.Checked = false;
            this.btSave.CheckEnable = false;
            this.btSave.ContentBackColor = System.Drawing.Color.Transparent;
            this.btSave.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 77, 88);
            this.btSave.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btSave.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 99, 110);
            this.btSave.ControlToBringToFront = null;
            this.btSave.DebugMode = false;
            this.btSave.Dock = System.Windows.Forms.DockStyle.Left;
            this.btSave.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btSave.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btSave.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btSave.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btSave.ForeColorMouseOver = System.Drawing.Color.FromArgb(0, 33, 44);
            this.btSave.Icon = ((System.Drawing.Image)(resources.GetObject("btSave.Icon")));
            this.btSave.IconPortion = 1F;
            this.btSave.IconSize = 24;
            this.btSave.IconVisible = true;
            this.btSave.Image = null;
            this.btSave.ImageSizeMode = Solvator.Controls.Roundable.SizeMode.Stretch;
            this.btSave.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.btSave.IsExclusive = false;
            this.btSave.Location = new System.Drawing.Point(32, 0);
            this.btSave.Margin = new System.Windows.Forms.Padding(0);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(32, 32);
            this.btSave.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.btSave.TabIndex = 2;
            this.btSave.TagColor = System.Drawing.Color.FromArgb(218, 66, 129);
            this.btSave.TagLocation = Solvator.Controls.Roundable.TagLocation.Left;
            this.btSave.TagOffset = 5;
            this.btSave.TagVisible = false;
            this.btSave.TagWidth = 5;
            this.btSave.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btSave.TextIconRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolTip1.SetToolTip(this.btSave, "Save");
            this.btSave.Click += new System.EventHandler(this.roundButton5_Click);
            // 
            // btLoad
            // 
            this.btLoad.BackColor = System.Drawing.Color.Transparent;
            this.btLoad.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.btLoad.BorderCorners = Solvator.Controls.Roundable.Corners.None;
            this.btLoad.BorderRadius = 0;
            this.btLoad.BorderThickness = 0;
            this.btLoad.Checked = false;
            this.btLoad.CheckEnable = false;
            this.btLoad.ContentBackColor = System.Drawing.Color.Transparent;
            this.btLoad.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 77, 88);
            this.btLoad.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btLoad.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 99, 110);
            this.btLoad.ControlToBringToFront = null;
            this.btLoad.DebugMode = false;
            this.btLoad.Dock = System.Windows.Forms.DockStyle.Left;
            this.btLoad.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btLoad.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btLoad.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.btLoad.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.btLoad.ForeColorMouseOver = System.Drawing.Color.FromArgb(0, 33, 44);
            this.btLoad.Icon = ((System.Drawing.Image)(resources.GetObject("btLoad.Icon")));
            this.btLoad.IconPortion = 1F;
            this.btLoad.IconSize = 24;
            this.btLoad.IconVisible = true;
            this.btLoad.Image = null;
            this.btLoad.ImageSizeMode = Solvator.Controls.Roundable.SizeMode.Stretch;
            this.btLoad.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.btLoad.IsExclusive = false;
            this.btLoad.Location = new System.Drawing.Point(0, 0);
            this.btLoad.Margin = new System.Windows.Forms.Padding(0);
            this.btLoad.Name = "btLoad";
            this.btLoad.Size = new System.Drawing.Size(32, 32);
            this.btLoad.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.btLoad.TabIndex = 1;
            this.btLoad.TagColor = System.Drawing.Color.FromArgb(218, 66, 129);
            this.btLoad.TagLocation = Solvator.Controls.Roundable.TagLocation.Left;
            this.btLoad.TagOffset = 5;
            this.btLoad.TagVisible = false;
            this.btLoad.TagWidth = 5;
            this.btLoad.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btLoad.TextIconRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolTip1.SetToolTip(this.btLoad, "Open");
            this.btLoad.Click += new System.EventHandler(this.roundButton4_Click);
            // 
            // ObjectListControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelButtons);
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "ObjectListControl";
            this.Size = new System.Drawing.Size(502, 321);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private FlatPanel panelButtons;
        private Solvator.Controls.Roundable.RoundButton roundButton1;
        private Solvator.Controls.Roundable.RoundButton roundButton3;
        private Solvator.Controls.Roundable.RoundButton roundButton2;
        private FlatListBox list;
        private FlatPropertyGrid pgrid;
        private Solvator.Controls.Roundable.RoundButton btSave;
        private Solvator.Controls.Roundable.RoundButton btLoad;
        private FlatLabel lbl;
        private Solvator.Controls.Roundable.RoundButton bt_Clone;
        private System.Windows.Forms.ToolTip toolTip1;
        private Solvator.Controls.Roundable.RoundButton bt_Reload;
    }
}
