/*
 * A bar-shaped UserControl whose width is held at FixedWidth. Every resize and every paint forces
 * it back, so the 16-pixel width from InitializeComponent becomes 8 by the first resize or paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Solvator.Controls
{
    public class FlatVerticalScrollBar : UserControl
    {
        [Category("Solvator")]
        public int FixedWidth { get; set; } = 8;

        [Category("Solvator")]
        public int MinValue { get; set; } = 0;

        [Category("Solvator")]
        public int MaxValue { get; set; } = 100;

        [Category("Solvator")]
        public event ScrollValueChangedEventHandler ScrollValueChangedEvent = null;

        private System.ComponentModel.IContainer components = null;

        public FlatVerticalScrollBar()
        {
            InitializeComponent();
        }

        protected override void OnResize(EventArgs e)
        {
            // Setting Width here re-enters OnResize once; the second pass finds the width equal
            // and stops.
            if (this.Width != FixedWidth)
                this.Width = FixedWidth;
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Also checked on paint, which catches a FixedWidth changed after the last resize.
            if (this.Width != FixedWidth)
                this.Width = FixedWidth;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(0, 22, 33);
            Font = new Font("Segoe UI", 12F);
            Name = "FlatVerticalScrollBar";
            Size = new Size(16, 200);
            ResumeLayout(false);
        }
    }
}
