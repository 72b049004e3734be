namespace Solvator.Controls.ZeroCode {
    partial class FlatStatusBar {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            if (disposing) {
                // The stripe timer would otherwise tick on, keeping the bar alive.
                _tmr.Dispose();
                _brushFG?.Dispose();
                System.Drawing.ImageAnimator.StopAnimate(_img, null);
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlatStatusBar));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.rm = new SystemResourceMonitor();
            this.rtc = new RtcView();
            this.topMostChecker1 = new TopMostChecker();
            this.flatWindowResizer1 = new FlatWindowResizer();
            this.statusItems = new StatusItemPanel();
            this.lblver = new FlatLabel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(60, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1, 24);
            this.panel1.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(572, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1, 24);
            this.panel2.TabIndex = 4;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(829, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1, 24);
            this.panel3.TabIndex = 4;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(854, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1, 24);
            this.panel4.TabIndex = 7;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(59, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1, 24);
            this.panel5.TabIndex = 9;
            // 
            // tooltip
            // 
            this.tooltip.BackColor = System.Drawing.Color.FromArgb(239, 231, 212);
            this.tooltip.ForeColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.tooltip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.tooltip.ToolTipTitle = "Up time";
            this.tooltip.Popup += new System.Windows.Forms.PopupEventHandler(this.tooltip_Popup);
            // 
            // rm
            // 
            this.rm.BackColor = System.Drawing.Color.Transparent;
            this.rm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rm.Font = new System.Drawing.Font("Consolas", 10F);
            this.rm.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.rm.FreeColor = System.Drawing.Color.FromArgb(0, 54, 66);
            this.rm.HighUseColor = System.Drawing.Color.FromArgb(229, 59, 39);
            this.rm.Location = new System.Drawing.Point(61, 0);
            this.rm.LowUsedColor = System.Drawing.Color.FromArgb(134, 150, 0);
            this.rm.MediumUseColor = System.Drawing.Color.FromArgb(186, 135, 0);
            this.rm.MeterHeigh = 18;
            this.rm.MeterHeightDisk = 20;
            this.rm.MeterSpacing = 8;
            this.rm.MeterWidth = 50;
            this.rm.MeterWidthDisk = 8;
            this.rm.Name = "rm";
            this.rm.RefreshInterval = 1000;
            this.rm.Size = new System.Drawing.Size(511, 24);
            this.rm.TabIndex = 1;
            // 
            // rtc
            // 
            this.rtc.BackColor = System.Drawing.Color.Transparent;
            this.rtc.Dock = System.Windows.Forms.DockStyle.Right;
            this.rtc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rtc.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.rtc.ForeColor = System.Drawing.Color.FromArgb(0, 141, 211);
            this.rtc.Format = "yyyy/MM/dd hh:mm:ss tt";
            this.rtc.Location = new System.Drawing.Point(573, 0);
            this.rtc.Name = "rtc";
            this.rtc.RuntimeEditable = false;
            this.rtc.Size = new System.Drawing.Size(256, 24);
            this.rtc.TabIndex = 2;
            this.rtc.Text = "2020/06/19 09:48:22 AM";
            this.rtc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tooltip.SetToolTip(this.rtc, "Up time");
            // 
            // topMostChecker1
            // 
            this.topMostChecker1.Appearance = System.Windows.Forms.Appearance.Button;
            this.topMostChecker1.BackColor = System.Drawing.Color.Transparent;
            this.topMostChecker1.BorderColor = System.Drawing.Color.Empty;
            this.topMostChecker1.BorderSize = 0;
            this.topMostChecker1.CheckedBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
            this.topMostChecker1.CheckedForeColor = System.Drawing.Color.FromArgb(0, 43, 55);
            this.topMostChecker1.Dock = System.Windows.Forms.DockStyle.Right;
            this.topMostChecker1.FlatAppearance.BorderSize = 0;
            this.topMostChecker1.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(0, 66, 77);
            this.topMostChecker1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.topMostChecker1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.topMostChecker1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.topMostChecker1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.topMostChecker1.ForeColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.topMostChecker1.Image = Solvator.Controls.Properties.Resources.topmost_24;
            this.topMostChecker1.Location = new System.Drawing.Point(830, 0);
            this.topMostChecker1.Margin = new System.Windows.Forms.Padding(0);
            this.topMostChecker1.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.topMostChecker1.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.topMostChecker1.Name = "topMostChecker1";
            this.topMostChecker1.Size = new System.Drawing.Size(24, 24);
            this.topMostChecker1.TabIndex = 5;
            this.topMostChecker1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.topMostChecker1.UseVisualStyleBackColor = false;
            // 
            // flatWindowResizer1
            // 
            this.flatWindowResizer1.BackColor = System.Drawing.Color.Transparent;
            this.flatWindowResizer1.Dock = System.Windows.Forms.DockStyle.Right;
            this.flatWindowResizer1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flatWindowResizer1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatWindowResizer1.ForeColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.flatWindowResizer1.Image = ((System.Drawing.Image)(resources.GetObject("flatWindowResizer1.Image")));
            this.flatWindowResizer1.Location = new System.Drawing.Point(855, 0);
            this.flatWindowResizer1.Name = "flatWindowResizer1";
            this.flatWindowResizer1.RuntimeEditable = true;
            this.flatWindowResizer1.Size = new System.Drawing.Size(24, 24);
            this.flatWindowResizer1.TabIndex = 6;
            this.flatWindowResizer1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusItems
            // 
            this.statusItems.BackColor = System.Drawing.Color.Transparent;
            this.statusItems.BackColorOFF = System.Drawing.Color.FromArgb(0, 22, 33);
            this.statusItems.BackColorON = System.Drawing.Color.FromArgb(134, 150, 0);
            this.statusItems.BorderColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.statusItems.Dock = System.Windows.Forms.DockStyle.Left;
            this.statusItems.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.statusItems.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.statusItems.ForeColorOFF = System.Drawing.Color.FromArgb(147, 161, 161);
            this.statusItems.ForeColorON = System.Drawing.Color.FromArgb(0, 22, 33);
            this.statusItems.Items = "";
            this.statusItems.ItemWidth = 0;
            this.statusItems.Location = new System.Drawing.Point(60, 0);
            this.statusItems.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.statusItems.Name = "statusItems";
            this.statusItems.ShowBorder = true;
            this.statusItems.Size = new System.Drawing.Size(0, 24);
            this.statusItems.Style = StatusItemPanel.StyleEnum.Flat;
            this.statusItems.TabIndex = 8;
            // 
            // lblver
            // 
            this.lblver.BackColor = System.Drawing.Color.Transparent;
            this.lblver.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblver.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblver.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblver.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
            this.lblver.Location = new System.Drawing.Point(0, 0);
            this.lblver.Name = "lblver";
            this.lblver.RuntimeEditable = false;
            this.lblver.Size = new System.Drawing.Size(59, 24);
            this.lblver.TabIndex = 0;
            this.lblver.Text = "ver: xxxx";
            this.lblver.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FlatStatusBar
            // 
            this.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
            this.Controls.Add(this.rm);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.rtc);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.topMostChecker1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.flatWindowResizer1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusItems);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.lblver);
            this.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FlatStatusBar";
            this.Size = new System.Drawing.Size(879, 24);
            this.ResumeLayout(false);
        }

        #endregion

        private FlatLabel lblver;
        private SystemResourceMonitor rm;
        private RtcView rtc;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private TopMostChecker topMostChecker1;
        private FlatWindowResizer flatWindowResizer1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private StatusItemPanel statusItems;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ToolTip tooltip;
    }
}
