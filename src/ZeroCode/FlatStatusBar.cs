/*
 * Implements a bottom-docked status bar with a pinned height, which exposes its child controls'
 * fonts, colours and widths as designer properties and can draw animated diagonal stripes. A
 * Windows Forms timer drives the animation: each tick shifts the stripe phase, optionally moves
 * the running image, and invalidates, and OnPaint then redraws the whole surface. The version text
 * is filled in later from the entry assembly, and the clock's tooltip shows the time elapsed since
 * construction.
 */
namespace Solvator.Controls.ZeroCode {
    using Solvator.Controls.Roundable;
    using Solvator.Controls.ZeroCode;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;


    public partial class FlatStatusBar : UserControl {
        /// <summary>
        /// This is the construction time; tooltip_Popup subtracts it from the current time to get
        /// the uptime.
        /// </summary>
        private DateTime _t0 = DateTime.Now;

        /// <summary>
        /// Content serialization makes the designer write the inner panel's own properties into the
        /// hosting form's code.
        /// </summary>
        [Category("Solvator"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
             TypeConverter(typeof(ExpandableObjectConverter))]
        public StatusItemPanel StatusItems { get => this.statusItems; }
        private int _fixedHeight = 24;
        [Category("Solvator")]
        public int FixedHeight {
            get => _fixedHeight;
            set {
                topMostChecker1.Width = // we need to alter width because orientation is vertical
                flatWindowResizer1.Width =
                _fixedHeight = value;
                this.OnSizeChanged(null);
            }
        }
        [Category("Solvator"), Editor(typeof(Solvator.Controls.Design.NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public override Color BackColor {
            get => base.BackColor;
            set => base.BackColor = value;
        }
        [Category("Solvator"), Editor(typeof(Solvator.Controls.Design.NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public override Color ForeColor {
            get => base.ForeColor;
            set {
                base.ForeColor = value;

                // Only the version label and the resource monitor follow ForeColor; the clock
                // keeps its own colour, which is set through ClockColor.
                lblver.ForeColor = value;
                rm.ForeColor = value;
            }
        }
        [Category("Solvator"), Editor(typeof(Solvator.Controls.Design.NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color FreeColor {
            get => rm.FreeColor;
            set => rm.FreeColor = value;
        }
        [Category("Solvator"), Editor(typeof(Solvator.Controls.Design.NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color LowUseColor {
            get => rm.LowUsedColor;
            set => rm.LowUsedColor = value;
        }
        [Category("Solvator"), Editor(typeof(Solvator.Controls.Design.NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color MediumUseColor {
            get => rm.MediumUseColor;
            set => rm.MediumUseColor = value;
        }
        [Category("Solvator"), Editor(typeof(Solvator.Controls.Design.NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color HighUseColor {
            get => rm.HighUseColor;
            set => rm.HighUseColor = value;
        }
        [Category("Solvator"), Editor(typeof(Solvator.Controls.Design.NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color ClockColor {
            get => rtc.ForeColor;
            set => rtc.ForeColor = value;
        }
        private Color _colorStripeBG = Color.FromArgb(0, 11, 22);
        [Category("Solvator"), Editor(typeof(Solvator.Controls.Design.NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color StripeBackColor {
            get => _colorStripeBG;
            // No repaint is requested here, so the new colour appears on the next OnPaint through
            // g.Clear.
            set => _colorStripeBG = value;
        }
        private Color _colorStripeFG = Color.FromArgb(0, 33, 44);
        /// <summary>
        /// The brush is created lazily in OnPaint or by the StripeForeColor setter, and it is
        /// disposed in Dispose.
        /// </summary>
        SolidBrush _brushFG = null;
        [Category("Solvator"), Editor(typeof(Solvator.Controls.Design.NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color StripeForeColor {
            get => _colorStripeFG;
            set {
                this._colorStripeFG = value;
                // The brush is rebuilt here so OnPaint draws the new colour on the next frame. The
                // old one is disposed first.
                _brushFG?.Dispose();
                _brushFG = new SolidBrush(_colorStripeFG);
            }
        }
        [Category("Solvator")]
        public int StripeWidth { get; set; } = 8;
        int _offset = 0;
        /// <summary>
        /// This is a Windows Forms timer, so Tick runs on the UI thread and can touch controls
        /// directly.
        /// </summary>
        Timer _tmr = new Timer();

        [Category("Solvator")]
        public int StripeInterval {
            get => this._tmr.Interval;
            set {
                this._tmr.Interval = value;
            }
        }
        [Category("Solvator")]
        public bool ShowRunningGirl { get; set; } = false;
        [Category("Solvator")]
        public bool StripeMotionEnable {
            get => this._tmr.Enabled;
            set {
                this._tmr.Enabled = value;
                // While the stripes are on, Opaque skips background painting because OnPaint
                // clears the whole surface itself; turning it off restores normal background
                // painting.
                this.SetStyle(ControlStyles.Opaque, value);
                this.Invalidate();
            }
        }

        /// <summary>
        /// These three methods forward their arguments unchanged to the inner StatusItemPanel.
        /// </summary>
        public void SetStatusText(string name, string text) {
            this.statusItems.SetStatusText(name, text);
        }

        public void SetStatus(string name, bool is_checked) {
            this.statusItems.SetStatus(name, is_checked);
        }

        public void SetStatus(string name, int state_id) {
            this.statusItems.SetStatus(name, state_id);
        }

        [Category("Solvator")]
        public Font FontVersion {
            get => this.lblver.Font;
            set => this.lblver.Font = value;
        }

        [Category("Solvator")]
        public Font FontRTC {
            get => this.rtc.Font;
            set => this.rtc.Font = value;
        }

        [Category("Solvator")]
        public Font FontResourceMonitor {
            get => this.rm.Font;
            set => this.rm.Font = value;
        }

        [Category("Solvator")]
        public Font FontStatus {
            get => this.statusItems.Font;
            set => this.statusItems.Font = value;
        }

        [Category("Solvator")]
        public int RTCWidth {
            get => rtc.Width;
            set => rtc.Width = value;
        }


        public FlatStatusBar() {
            InitializeComponent();
            this.Dock = DockStyle.Bottom;
            this.SendToBack();
            this.SizeChanged += FlatStatusBar_SizeChanged;

            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            _img = Solvator.Controls.Properties.Resources.running_24;
            // Registering the animated image lets Tmr_Tick advance its frames with UpdateFrames;
            // Dispose unregisters it.
            System.Drawing.ImageAnimator.Animate(_img, null);

            // The timer starts disabled, so nothing moves until StripeMotionEnable is set.
            _tmr.Interval = 100;
            _tmr.Tick += Tmr_Tick;


            if (this.DesignMode) return;
            // After a delay argument of 1000, the entry assembly's version replaces the
            // placeholder text; if there is no entry assembly, the placeholder stays.
            LotusAPI.ThreadUtils.DelayExecute(() => {
                var a = System.Reflection.Assembly.GetEntryAssembly();
                if (a == null) return;
                SetVersionText("ver: " + a.GetName().Version?.ToString());
            }, 1000);
        }
        protected override CreateParams CreateParams {
            get {
                var cp = base.CreateParams;
                // 0x02000000 is WS_EX_COMPOSITED, which makes Windows double-buffer the window
                // together with its children.
                cp.ExStyle |= 0x02000000; // double buff
                return cp;
            }
        }

        private void Tmr_Tick(object sender, EventArgs e) {
            // In the designer the timer is stopped, but this tick still runs to the end.
            if (this.DesignMode) {
                this._tmr.Stop();
            }
            this._offset--;
            // The C# remainder keeps the sign of the dividend, so with StripeWidth 8 the phase
            // runs 0, -1 … -15, and then -16 % 16 resets it to 0. Because one period equals the
            // stripe pitch, the wrap cannot be seen. A StripeWidth of 0 makes this line throw
            // DivideByZeroException.
            this._offset %= (2 * this.StripeWidth);

            if (this.ShowRunningGirl && this.Width > 0) {
                ImageAnimator.UpdateFrames(_img);
                this._girlOffset += 2;

                // The image jumps over a wide enough status panel. With Left 60, Right 200 and a
                // 24-pixel image, any position from 60 to 175 becomes 176. The Width > 0 check
                // above keeps the wrap below from dividing by zero.
                if (this.statusItems.Parent == this && this.statusItems.Width > 2*_img.Width) {
                    if(_girlOffset >= this.statusItems.Left  && _girlOffset < this.statusItems.Right - _img.Width) {
                        _girlOffset = this.statusItems.Right - _img.Width;
                    }
                }
                this._girlOffset %= this.Width;
            }

            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e) {
            // StripeMotionEnable reads the timer's Enabled flag, so a stopped timer also means
            // normal painting, without the running image.
            if (!this.StripeMotionEnable) {
                base.OnPaint(e);
            } else {

                var g = e.Graphics;
                g.Clear(this.StripeBackColor);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                if (_brushFG == null) _brushFG = new SolidBrush(_colorStripeFG);

                // take 45deg
                int offsetY = (int)(this.Height * Math.Sin(Math.PI / 4));
                // offsetY is how far a stripe's bottom edge sits left of its top edge; at Height
                // 24 it is 16. The loop range is widened by offsetY on both sides so the slanted
                // stripes still cover both edges.
                int start_x = -offsetY;
                int end_x = this.Width + offsetY;
                int w = this.StripeWidth;
                for (int i = start_x; i < end_x; i += w * 2) {
                    g.FillPolygon(_brushFG, new[] {
                        new PointF(i + _offset, 0),
                        new PointF(i + _offset + w, 0),
                        new PointF(i + _offset - offsetY , this.Height),
                        new PointF(i + _offset - offsetY - w, this.Height),
                    });
                }

                if (this.ShowRunningGirl) {
                    g.DrawImage(_img, _girlOffset, this.Height - this._img.Height);
                }
            }
        }

        Bitmap _img = null;
        int _girlOffset = 0;

        private void SetVersionText(string ver) {
            try {
                Action action = () => {
                    lblver.Text = ver;
                    // 16 pixels of padding are added to the measured text width.
                    lblver.Width = System.Windows.Forms.TextRenderer.MeasureText(ver, lblver.Font).Width + 16;

                };
                // When the call comes from another thread, BeginInvoke moves the update onto the
                // UI thread. Any exception is swallowed, which leaves the previous text in place.
                if (this.InvokeRequired) this.BeginInvoke(action);
                else action();
            }
            catch { }
        }

        private void FlatStatusBar_SizeChanged(object sender, EventArgs e) {
            // The early return ends the recursion that setting Height below would otherwise cause.
            if (this.Height == this.FixedHeight) return;
            topMostChecker1.Width = // we need to alter width because orientation is vertical
            topMostChecker1.Height =
            this.Height = this.FixedHeight;
        }

        private void tooltip_Popup(object sender, PopupEventArgs e) {
            // The title is recomputed on each popup; 1 day, 2 hours and 5 minutes after
            // construction it reads "1 days, 2 hours, 5 mins, 0 secs".
            var t = DateTime.Now - _t0;
            this.tooltip.ToolTipTitle =
                    $"{t.Days} days, {t.Hours % 24} hours, {t.Minutes % 60} mins, {t.Seconds % 60} secs";
        }
    }
}
