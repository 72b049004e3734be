using System.Drawing;

namespace Solvator.Controls.Roundable
{
    partial class RoundCheckBox
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        private RoundButton cb;
        private RoundLabel lbl;
        private System.Windows.Forms.Panel panel1;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.cb = new RoundButton();
            this.lbl = new RoundLabel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cb);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(32, 30);
            this.panel1.TabIndex = 2;
            // 
            // cb
            // 
            this.cb.BackColor = System.Drawing.Color.Transparent;
            this.cb.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.cb.BorderCorners = Corners.All;
            this.cb.BorderRadius = 3;
            this.cb.BorderThickness = 2;
            this.cb.Checked = false;
            this.cb.CheckEnable = true;
            this.cb.ContentBackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.cb.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 66, 77);
            this.cb.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 22, 33);
            this.cb.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.cb.ControlToBringToFront = null;
            this.cb.DebugMode = false;
            this.cb.Dock = System.Windows.Forms.DockStyle.Top;
            this.cb.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.cb.ForeColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.cb.ForeColorChecked = System.Drawing.Color.FromArgb(0, 141, 212);
            this.cb.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.cb.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.cb.Icon = null;
            this.cb.IconPortion = 0.3F;
            this.cb.IconSize = 24;
            this.cb.IconVisible = false;
            this.cb.Image = null;
            this.cb.ImageSizeMode = Solvator.Controls.Roundable.SizeMode.Stretch;
            this.cb.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.cb.IsExclusive = false;
            this.cb.Location = new System.Drawing.Point(0, 0);
            this.cb.Name = "cb";
            this.cb.Size = new System.Drawing.Size(32, 32);
            this.cb.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.cb.TabIndex = 0;
            this.cb.TagColor = System.Drawing.Color.FromArgb(218, 66, 129);
            this.cb.TagLocation = Solvator.Controls.Roundable.TagLocation.Left;
            this.cb.TagOffset = 5;
            this.cb.TagVisible = false;
            this.cb.TagWidth = 5;
            this.cb.Text = "✔";
            this.cb.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb.TextIconRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // lbl
            // 
            this.lbl.BackColor = System.Drawing.Color.Transparent;
            this.lbl.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.lbl.BorderCorners = Corners.All;
            this.lbl.BorderRadius = 3;
            this.lbl.BorderThickness = 0;
            this.lbl.ContentBackColor = System.Drawing.Color.Transparent;
            this.lbl.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 142, 212);
            this.lbl.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 44, 55);
            this.lbl.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 66, 77);
            this.lbl.DebugMode = false;
            this.lbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lbl.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.lbl.ForeColorChecked = System.Drawing.Color.FromArgb(0, 44, 55);
            this.lbl.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.lbl.ForeColorMouseOver = System.Drawing.Color.FromArgb(145, 161, 161);
            this.lbl.Icon = null;
            this.lbl.IconPortion = 0.3F;
            this.lbl.IconSize = 24;
            this.lbl.IconVisible = false;
            this.lbl.Image = null;
            this.lbl.ImageSizeMode = Solvator.Controls.Roundable.SizeMode.Stretch;
            this.lbl.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.lbl.Location = new System.Drawing.Point(32, 0);
            this.lbl.Margin = new System.Windows.Forms.Padding(0, 6, 0, 3);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(122, 30);
            this.lbl.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            this.lbl.TabIndex = 1;
            this.lbl.TagColor = System.Drawing.Color.FromArgb(218, 66, 129);
            this.lbl.TagLocation = Solvator.Controls.Roundable.TagLocation.Left;
            this.lbl.TagOffset = 5;
            this.lbl.TagVisible = false;
            this.lbl.TagWidth = 5;
            this.lbl.Text = "Checkbox";
            this.lbl.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lbl.TextIconRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // RoundCheckBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.panel1);
            this.Name = "RoundCheckBox";
            this.Size = new System.Drawing.Size(154, 30);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }



}
