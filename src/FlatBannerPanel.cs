/*
 * Paints a panel that, while stripe motion is on, fills itself with slanted stripes that a timer
 * slides one pixel per tick, and can also run an animated image along the bottom edge. Tmr_Tick
 * advances both offsets and invalidates, and OnPaint reads them along with the cached stripe
 * brush. StripeMotionEnable switches the timer, the Opaque style and the painting mode together,
 * so turning it off hands painting back to the ordinary Panel path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Solvator.Controls.Design;
using Solvator.Controls.Properties;

namespace Solvator.Controls
{
    [Designer(typeof(FlatContainerDesigner))]
    public class FlatBannerPanel : Panel
    {
        /// <summary>
        /// Overridden only to list it under Solvator with the palette editor; the value stays in
        /// the base control.
        /// </summary>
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

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color StripeBackColor
        {
            get { return _colorStripeBG; }
            set { _colorStripeBG = value; }
        }

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color StripeForeColor
        {
            get { return _colorStripeFG; }
            // OnPaint fills with the cached brush, so the setter swaps in a new one and disposes
            // the old one.
            set
            {
                _colorStripeFG = value;
                _brushFG?.Dispose();
                _brushFG = new SolidBrush(_colorStripeFG);
            }
        }

        /// <summary>
        /// This is both the stripe width and the gap between stripes, so the pattern repeats every
        /// 2·StripeWidth pixels. It is a divisor in Tmr_Tick and the loop step in OnPaint, so it is
        /// expected to be positive.
        /// </summary>
        [Category("Solvator")]
        public int StripeWidth { get; set; } = 8;

        [Category("Solvator")]
        public int StripeInterval
        {
            get { return _tmr.Interval; }
            set { _tmr.Interval = value; }
        }

        [Category("Solvator")]
        public bool StripeMotionEnable
        {
            get { return _tmr.Enabled; }
            // Opaque goes with motion because OnPaint then clears the whole surface itself, so the
            // separate background erase is skipped.
            set
            {
                _tmr.Enabled = value;
                SetStyle(ControlStyles.Opaque, value);
                Invalidate();
            }
        }

        [Category("Solvator")]
        public bool ShowRunningGirl { get; set; } = false;

        private const int WS_EX_COMPOSITED = 0x02000000;

        private Color _colorStripeBG = NiceColor.GreenSea;
        private Color _colorStripeFG = NiceColor.Emerald;
        private SolidBrush _brushFG = new SolidBrush(NiceColor.Emerald);
        private int _offset = 0;
        private Timer _tmr = new Timer();

        private Bitmap _img = null;
        private int _girlOffset = 0;

        public FlatBannerPanel()
        {
            InitializeComponent();

            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // Registering the image with ImageAnimator lets UpdateFrames in Tmr_Tick step through
            // its frames; Dispose unregisters it.
            _img = Resources.running_24;
            ImageAnimator.Animate(_img, null);

            _tmr.Interval = 100;
            _tmr.Tick += Tmr_Tick;
        }

        private void Tmr_Tick(object sender, EventArgs e)
        {
            // In the designer the timer stops, though this tick still finishes.
            if (DesignMode)
            {
                _tmr.Stop();
            }
            _offset--;
            // C#'s % keeps the dividend's sign, so with StripeWidth 8 the offset runs 0, −1 … −15,
            // then −16 % 16 = 0. That is one full period, so the slide never visibly jumps.
            _offset %= 2 * StripeWidth;

            if (ShowRunningGirl)
            {
                ImageAnimator.UpdateFrames(_img);

                // The image moves two pixels per tick and wraps: on a 300-pixel panel, 298 steps
                // to 300 % 300 = 0.
                _girlOffset += 2;
                // A panel with no width has no track to run along.
                if (Width > 0) _girlOffset %= Width;
            }
            Invalidate();
        }

        /// <summary>
        /// Adds WS_EX_COMPOSITED, the Win32 extended style that paints the window and its children
        /// in one double-buffered pass, to curb flicker from the per-tick repaints.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= WS_EX_COMPOSITED;
                return cp;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!StripeMotionEnable)
            {
                base.OnPaint(e);
                return;
            }

            Graphics g = e.Graphics;

            g.Clear(StripeBackColor);

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // h is how far each stripe's bottom sits to the left of its top. For Height 40, h =
            // (int)(40·0.707) = 28, and stripes run from x = −28 to Width + 42, so stripes leaning
            // in from beyond either side are drawn too.
            int h = (int)(Height * Math.Sin(Math.PI / 4));
            int left = -h;
            int right = (int)(Width + h * 1.5);

            int w = StripeWidth;
            for (int i = left; i < right; i += w * 2)
            {
                g.FillPolygon(_brushFG, new PointF[] {
                    new PointF(i + _offset, 0),
                    new PointF(i + _offset+w, 0),
                    new PointF(i + _offset-h, Height),
                    new PointF(i + _offset-h-w, Height)
                });
            }

            if (ShowRunningGirl)
            {
                g.DrawImage(_img, _girlOffset, Height - _img.Height);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The timer would otherwise tick on, keeping the panel alive.
                _tmr.Dispose();
                _brushFG.Dispose();
                ImageAnimator.StopAnimate(_img, null);
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            SuspendLayout();
            BackColor = Color.Transparent;
            Font = new Font("Segoe UI", 12F);
            ForeColor = Color.FromArgb(98, 123, 131);
            ResumeLayout(false);
        }
    }
}
