/*
 * A panel that tiles all its child controls into an equal-sized grid filling the area inside its
 * padding, with ItemSpacing pixels between cells. DoLayout chooses a grid shape whose cells are
 * close to square. It then places the controls in Controls order, row by row, stretching the last
 * column and the last row to absorb rounding. The layout reruns on every size change and whenever
 * ItemSpacing or Padding is set. Adding, removing or moving a child relays out only in design
 * mode, where each child's Move event is watched so a dragged control returns to its grid cell.
 */
using Solvator.Controls.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

// The idea comes from https://docs.microsoft.com/en-us/dotnet/framework/winforms/advanced/how-to-create-a-resizing-container-control-with-auto-scaling-child-controls
namespace Solvator.Controls
{
    [Designer(typeof(Solvator.Controls.Design.FlatContainerDesigner))]
    public class FlatFlowPanel : Panel
    {
        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color BackColor
        {
            get => base.BackColor;
            set => base.BackColor = value;
        }

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color ForeColor
        {
            get => base.ForeColor;
            set => base.ForeColor = value;
        }

        /// <summary>
        /// The gap in pixels between neighbouring cells, both across and down.
        /// </summary>
        int _itemSpacing = 5;

        [Category("Solvator")]
        public int ItemSpacing
        {
            get { return (_itemSpacing); }
            set
            {
                _itemSpacing = value;
                DoLayout();
            }
        }

        /// <summary>
        /// This hides Panel.Padding so that setting it also relays out the children.
        /// </summary>
        [Category("Solvator")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new Padding Padding
        {
            get { return (base.Padding); }
            set
            {
                base.Padding = value;
                DoLayout();
            }
        }

        private IContainer components = null;

        public FlatFlowPanel()
        {
            InitializeComponent();
            this.SizeChanged += new System.EventHandler(this.FlatFlowPanel_SizeChanged);
            this.ControlAdded += FlatFlowPanel_ControlAdded;
            this.ControlRemoved += FlatFlowPanel_ControlRemoved;
        }

        /// <summary>
        /// Outside design mode, changing Controls does not relay out by itself, so DoLayout must be
        /// called after adding or removing children at run time.
        /// </summary>
        private void FlatFlowPanel_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (this.DesignMode)
                DoLayout();
        }

        private void FlatFlowPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            if (this.DesignMode)
                DoLayout();
        }

        private void Control_Move(object sender, System.EventArgs e)
        {
            if (this.DesignMode)
                DoLayout();
        }

        private void FlatFlowPanel_SizeChanged(object sender, System.EventArgs e)
        {
            DoLayout();
        }

        /// <summary>
        /// Each control gets an equal share of the inner area, and the side of a square with that
        /// area sets the column count. For example, with the default 678 x 421 size, padding 5 and
        /// six controls: the inner area is 668 x 411, the share is 45758, and the side is 213. That
        /// gives round(668 / 213) = 3 columns and 2 rows, with cells (668 - 10) / 3 = 219 wide and
        /// (411 - 5) / 2 = 203 high.
        /// </summary>
        public void DoLayout()
        {
            try
            {
                int n = this.Controls.Count;
                // Nothing to place, or no room inside the padding to place it in.
                if (n == 0 || Width <= Padding.Horizontal || Height <= Padding.Vertical)
                    return;

                this.SuspendLayout();

                // Move handlers are detached while controls are repositioned, so the design-mode
                // Control_Move does not call DoLayout again. Detaching first also leaves each
                // control with exactly one subscription after the reattach below.
                foreach (Control ctrl in Controls)
                {
                    ctrl.Move -= Control_Move;
                    ctrl.SuspendLayout();
                }

                int W = this.Width - Padding.Horizontal;
                int H = this.Height - Padding.Vertical;

                int area = H * W;
                int element_area = area / n;
                // find the square root to set the number of columns
                int side = (int)System.Math.Sqrt(element_area);

                // find the number of columns; a panel narrower than half a cell still has one
                int column_count = System.Math.Max(1, (int)System.Math.Round((float)W / side));
                // find the number of rows
                int row_count = (int)System.Math.Ceiling((float)n / column_count);

                // Sometimes, there will be one empty row, so you can shorten the number of columns a bit.
                // compute proper wide
                var emptyCount = column_count * row_count - n;
                // For example, four controls in 600 x 300 give side 212 and 3 columns. Two rows
                // then leave 2 empty cells, and since 2 >= 2 rows, the grid drops to 2 columns by
                // 2 rows.
                if (emptyCount >= row_count)
                {
                    column_count--;
                    row_count = (int)System.Math.Ceiling((float)n / column_count);
                }

                // rebuild a new grid
                int cell_width = (W - ((column_count - 1) * _itemSpacing)) / column_count;

                int cell_height = (H - ((row_count - 1) * _itemSpacing)) / row_count;
                int left = Padding.Left;
                int top = Padding.Top;
                foreach (Control ctrl in Controls)
                {
                    ctrl.Location = new Point(left, top);
                    ctrl.Width = cell_width;
                    ctrl.Height = cell_height;
                    left += cell_width + _itemSpacing;

                    // A control whose bottom lands within half its height of the inner bottom edge
                    // is in the last row. It is stretched to that edge, absorbing the remainder of
                    // the height division.
                    if (ctrl.Bottom >= this.Height - Padding.Bottom - ctrl.Height / 2)
                    {
                        ctrl.Height += (this.Height - Padding.Bottom) - ctrl.Bottom;
                    }

                    // When the next cell would cross the inner right edge, this control ends its
                    // row: it is widened to the edge and placement wraps. In the six-control
                    // example, the third control ends at 672, so it gains 1 pixel to reach 673.
                    if (left + cell_width > this.Width - Padding.Right)
                    {
                        ctrl.Width += (this.Width - Padding.Right) - ctrl.Right;

                        left = Padding.Left;
                        top += cell_height + _itemSpacing;
                    }
                }

                foreach (Control ctrl in Controls)
                {
                    ctrl.ResumeLayout();
                    ctrl.Move += Control_Move;
                }

                this.ResumeLayout();
            }
            catch
            {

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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FlatFlowPanel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(44)))));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(678, 421);
            this.ResumeLayout(false);
        }
    }
}
