/*
 * Fills a strip from the left in ForeColor over a BackColor background, its width proportional to
 * Value within Minimum…Maximum. With EnableManualMouse, clicks and left-button drags map the
 * pointer's x back to a value, assign it and raise ValueChangedEvent. Assigning Value in code
 * repaints but raises nothing.
 */
using Solvator.Controls.Design;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Solvator.Controls
{
    [Designer(typeof(FlatControlDesigner))]
    [DefaultEvent("ValueChangedEvent")]
    public class FlatProgressBar : UserControl
    {
        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        /// <summary>
        /// Minimum, Maximum and Value only store the value and repaint; none of them clamps, checks
        /// the order of the range or raises ValueChangedEvent.
        /// </summary>
        [Category("Solvator")]
        public decimal Minimum
        {
            get { return m_min; }
            set
            {
                m_min = value;
                Invalidate();
            }
        }

        [Category("Solvator")]
        public decimal Maximum
        {
            get { return m_max; }
            set
            {
                m_max = value;
                Invalidate();
            }
        }

        [Category("Solvator")]
        public decimal Value
        {
            get { return m_value; }
            set
            {
                m_value = value;
                Invalidate();
            }
        }

        [Category("Solvator")]
        public bool EnableManualMouse { get; set; } = false;

        public delegate void ValueChangedEventHandler(decimal new_value);
        public event ValueChangedEventHandler ValueChangedEvent = null;
        /// <summary>
        /// Lets outside code raise the event; the mouse path calls it after each update.
        /// </summary>
        public void FireValueChangedEvent(decimal new_value)
        {
            ValueChangedEvent?.Invoke(new_value);
        }

        /// <summary>
        /// These start as range 0–100 with Value 50, which draws a half-filled bar.
        /// </summary>
        private decimal m_min = 0, m_max = 100, m_value = 50;

        public FlatProgressBar()
        {
            InitializeComponent();
            this.AutoSize = false;
            this.BorderStyle = BorderStyle.None;
            // The control draws itself double-buffered with no separate background erase, since
            // OnPaint clears and fills the whole area.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            // Width·(Value−Minimum)/(Maximum−Minimum). For Width 462, range 0–100 and Value 50,
            // the bar is 231 pixels. Value is not clamped to the range. An empty range draws no bar.
            RectangleF bar = new RectangleF(
                0, 0,
                Maximum == Minimum ? 0 : (float)(this.Width * (Value - Minimum) / (Maximum - Minimum)),
                this.Height);

            using (var brush = new SolidBrush(ForeColor))
            {
                g.FillRectangle(brush, bar);
            }
        }

        /// <summary>
        /// Inverse of the paint mapping: x 231 on a 462-pixel bar with range 0–100 gives 50. Value
        /// is kept within the range, assigned and repainted before the event fires with it.
        /// </summary>
        private void _updateValue(int x)
        {
            // A pointer outside the control is clamped: x −20 gives Minimum, and any x past Width
            // gives Maximum.
            Value = System.Math.Max(Minimum, System.Math.Min(Maximum, (decimal)x * (Maximum - Minimum) / Width + Minimum));
            FireValueChangedEvent(Value);
        }

        /// <summary>
        /// The value is updated before the base call, so it is already current when MouseClick
        /// subscribers run.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (EnableManualMouse)
                _updateValue(e.X);
            base.OnMouseClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (EnableManualMouse)
            {
                // Dragging only follows the left button; moving the mouse without it leaves Value
                // alone.
                if (e.Button == MouseButtons.Left)
                    _updateValue(e.X);
            }
            base.OnMouseMove(e);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            BackColor = Color.FromArgb(0, 33, 44);
            Font = new Font("Segoe UI", 12F);
            ForeColor = Color.FromArgb(134, 150, 0);
            Name = "FlatProgressBar";
            Size = new Size(462, 12);
            ResumeLayout(false);
        }
    }
}
