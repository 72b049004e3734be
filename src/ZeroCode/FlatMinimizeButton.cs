/*
 * Gives a borderless form a flat 24-pixel minimize button. Clicking it finds the hosting form and
 * sets that form's WindowState to Minimized.
 */
namespace Solvator.Controls.ZeroCode {
    using Solvator.Controls.Roundable;
    using Solvator.Controls.ZeroCode;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    public class FlatMinimizeButton : RoundButton {
        [ReadOnly(true)]
        public override string Text { get; set; } = "🗕";
        public FlatMinimizeButton() {
            InitializeComponent();

            this.Click += (object o, EventArgs e) => {
                // The form is looked up on the first click and cached. A button that is not yet on
                // a form does nothing.
                if (_parentForm == null) _parentForm = this.FindForm();
                if (_parentForm == null) return;
                _parentForm.WindowState = FormWindowState.Minimized;
            };
        }

        private Form _parentForm = null;

        private void InitializeComponent() {
            this.SuspendLayout();
            this.TextAlignment = ContentAlignment.MiddleCenter;
            this.BackColor = Color.Transparent;
            this.BorderCorners = Corners.None;
            this.Padding = new Padding(0, 0, 0, 0);
            this.Margin = new Padding(0, 0, 0, 0);
            this.BorderThickness = 0;
            this.ContentBackColor = Color.Transparent;
            this.ContentBackColorMouseDown = Color.FromArgb(0, 33, 44);
            this.ContentBackColorMouseOver = Color.FromArgb(0, 55, 66);
            this.Font = new Font("Segoe UI", 12F);
            this.ForeColor = Color.FromArgb(85, 110, 118);
            this.Size = new Size(24, 24);
            this.ResumeLayout(false);
        }
    }
}
