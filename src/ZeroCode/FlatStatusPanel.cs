/*
 * Provides a panel whose height is pinned to FixedHeight, 64 pixels by default, by resetting
 * Height on every resize.
 */
namespace Solvator.Controls.ZeroCode
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class FlatStatusPanel : FlatPanel {
        private int _fixedHeight = 64;
        [Category("Solvator")]
        public int FixedHeight {
            get => _fixedHeight;
            set {
                _fixedHeight = value;
                // The setter only repaints, so a new value takes effect at the next SizeChanged.
                this.Invalidate();
            }
        }
        public FlatStatusPanel() {
            this.SizeChanged += FlatStatusPanel_SizeChanged;
        }

        private void FlatStatusPanel_SizeChanged(object sender, EventArgs e) {
            if (this.Height == this.FixedHeight) return;
            this.Height = this.FixedHeight;
        }
    }
}
