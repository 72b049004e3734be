/*
 * Provides a left-docked side panel whose width is pinned to FixedWidth, 64 pixels by default, so
 * any resize snaps back to that width.
 */
namespace Solvator.Controls.ZeroCode
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FlatSidePanel : FlatPanel {
        public FlatSidePanel() {
            this.SuspendLayout();

            this.BackColor = Color.FromArgb(0, 33, 44);
            this.Dock = DockStyle.Left;

            this.ResumeLayout();
            this.SizeChanged += FlatSidePanel_SizeChanged;
        }
        private int _fixedWidth=64;
        [Category("Solvator")]
        public int FixedWidth {
            get => _fixedWidth;
            set {
                _fixedWidth = value;
                // Raising SizeChanged runs the handler below, so a new FixedWidth takes effect at
                // once.
                this.OnSizeChanged(null);
            }
        }

        private void FlatSidePanel_SizeChanged(object sender, EventArgs e) {
            // The early return ends the recursion when setting Width raises SizeChanged again.
            if (this.Width == this.FixedWidth) return;
            this.Width = this.FixedWidth;
        }
    }
}
