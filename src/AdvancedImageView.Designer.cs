namespace Solvator.Controls
{
    partial class AdvancedImageView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resetViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.enableZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showColorInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctxMenu
            // 
            this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetViewToolStripMenuItem,
            this.toolStripSeparator1,
            this.enableZoomToolStripMenuItem,
            this.showColorInfoToolStripMenuItem});
            this.ctxMenu.Name = "ctxMenu";
            this.ctxMenu.Size = new System.Drawing.Size(168, 76);
            // 
            // resetViewToolStripMenuItem
            // 
            this.resetViewToolStripMenuItem.Name = "resetViewToolStripMenuItem";
            this.resetViewToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.resetViewToolStripMenuItem.Text = "Reset view";
            this.resetViewToolStripMenuItem.Click += new System.EventHandler(this.resetViewToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(164, 6);
            // 
            // enableZoomToolStripMenuItem
            // 
            this.enableZoomToolStripMenuItem.Checked = true;
            this.enableZoomToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.enableZoomToolStripMenuItem.Name = "enableZoomToolStripMenuItem";
            this.enableZoomToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.enableZoomToolStripMenuItem.Text = "Enable zoom/pan";
            this.enableZoomToolStripMenuItem.Click += new System.EventHandler(this.enableZoomToolStripMenuItem_Click);
            // 
            // showColorInfoToolStripMenuItem
            // 
            this.showColorInfoToolStripMenuItem.Checked = true;
            this.showColorInfoToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showColorInfoToolStripMenuItem.Name = "showColorInfoToolStripMenuItem";
            this.showColorInfoToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.showColorInfoToolStripMenuItem.Text = "Show pixel color";
            this.showColorInfoToolStripMenuItem.Click += new System.EventHandler(this.showColorInfoToolStripMenuItem_Click);
            // 
            // AdvancedImageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(22)))), ((int)(((byte)(33)))));
            this.ContextMenuStrip = this.ctxMenu;
            this.Font = new System.Drawing.Font("Consolas", 9F);
            this.ForeColor = System.Drawing.Color.Lime;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "AdvancedImageView";
            this.Size = new System.Drawing.Size(534, 350);
            this.ctxMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip ctxMenu;
        private System.Windows.Forms.ToolStripMenuItem resetViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem enableZoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showColorInfoToolStripMenuItem;
    }
}
