/*
 * Provides a 24-pixel grip that resizes the hosting form. A left press records the cursor's screen
 * position and the form's size, and each later move with the button held sets the form's size to
 * that original size plus the distance the cursor has moved.
 */
namespace Solvator.Controls.ZeroCode {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FlatWindowResizer : FlatLabel {
        Point pressPoint;
        Size orgSize;
        private Form _targetForm = null;
        [ReadOnly(true)]
        public override bool AutoSize { get => false; set => base.AutoSize = false; }
        [ReadOnly(true)]
        public override string Text { get; set; } = "";

        public FlatWindowResizer() {
            InitializeComponent();

            this.MouseEnter += (object o, EventArgs e) => {
                this.Cursor = Cursors.SizeNWSE;
            };
            this.MouseLeave += (object o, EventArgs e) => {
                this.Cursor = Cursors.Default;
            };
            this.MouseDown += (object o, MouseEventArgs e) => {
                if (e.Button == MouseButtons.Left) {
                    if (_targetForm == null) _targetForm = this.FindForm();
                    if (_targetForm == null) return;
                    this.pressPoint = Cursor.Position;
                    this.orgSize = _targetForm.Size;
                }
            };

            this.MouseMove += (object o, MouseEventArgs e) => {
                if (e.Button == MouseButtons.Left) {
                    if (_targetForm == null) _targetForm = this.FindForm();
                    if (_targetForm == null) return;
                    // Screen coordinates keep the delta correct even as the grip moves with the
                    // growing form. For example, pressing at (500,400) on an 800x600 form and
                    // moving to (520,390) gives a size of 820x590.
                    var dx = Cursor.Position.X - this.pressPoint.X;
                    var dy = Cursor.Position.Y - this.pressPoint.Y;
                    _targetForm.Size = new Size(orgSize.Width + dx, orgSize.Height + dy);
                    _targetForm.Refresh();
                }
            };
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            this.BackColor = Color.Transparent;
            this.ForeColor = Color.FromArgb(85, 110, 118);
            this.Image = Solvator.Controls.Properties.Resources.win_resize_24;
            this.Size = new Size(24, 24);
            this.ResumeLayout(false);
        }
    }
}
