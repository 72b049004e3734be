/*
 * Shows a borderless splash window on its own STA thread while CreateForm_ constructs an object of
 * type T on the calling thread. For a form, the splash is told to stop show_delay ms after the
 * form's Shown event; any other object stops it at once. Every 50 ms tick redraws the animated
 * waves and logo and advances the progress bar. The window closes itself once Terminate has been
 * called and MinDelay has passed since Load. The shared DialogUtils.LoadingTime flag is raised in
 * the constructor and cleared by Terminate.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Linq;
using LotusAPI;
using System.Reflection;


namespace Solvator.Controls.Dialogs
{
    /// <summary>
    /// Dialog hiển thị cho khi người dùng thực hiện khởi tạo một đối tượng của một form khác có khởi tạo lâu
    /// </summary>
    public class SplashWindow : Form
    {
        private FlatLabel lblStatus;
        private FlatTheme flatTheme1;
        private FlatPanel panelProgressLoaded;
        private FlatLabel logo;
        private Solvator.Controls.ZeroCode.MoveWindow moveWindow1;
        private FlatProgressBar flatProgressBar1;
        private System.Windows.Forms.Timer timer1;
        private FlatLabel lblVersion;
        /// <summary>
        /// Hình hiển thị
        /// </summary>
        public Image Logo
        {
            get
            {
                return BackgroundImage;
            }
            protected set
            {
                BackgroundImage = value;

            }
        }
        /// <summary>
        /// Text in trên hình
        /// </summary>
        public string LogoText
        {
            get
            {
                return logo.Text;
            }
            protected set
            {
                logo.Text = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Registered with Logger in the constructor at LogLevel.All and removed in FormClosing, so
        /// log messages reach lblStatus only while the splash is open.
        /// </summary>
        FlatLabelLogger _logger = null;

        /// <summary>
        /// Thời gian tối thiểu SplashWindow được hiển thị (tính bằng ms)
        /// </summary>
        public int MinDelay { get; set; } = 2000;

        /// <summary>
        /// Started in Load; drives both the wave animation time and the MinDelay check, so MinDelay
        /// counts from Load, not from construction.
        /// </summary>
        Stopwatch _sw = new Stopwatch();
        /// <summary>
        /// Set by Terminate, which CreateForm_ calls from outside the splash thread, and read on
        /// each timer1_Tick.
        /// </summary>
        bool _shouldStop = false;
        bool _topmost = true;
        /// <summary>
        /// Cycles through 2, 4 and on to 98, then 0, on each tick, so the bar loops instead of
        /// reporting real progress.
        /// </summary>
        int _pval = 0;


        #region Wave
        Color _colorBG = Color.FromArgb(0, 22, 33);
        /// <summary>
        /// Six colors give five waves: wave i fills with a vertical gradient from _colors[i] to
        /// _colors[i + 1].
        /// </summary>
        Color[] _colors = new[]{
            Color.FromArgb(0,33,44),
            Color.FromArgb(0,44,55),
            Color.FromArgb(0,55,66),
            Color.FromArgb(0,66,77),
            Color.FromArgb(0,77,88),
            Color.FromArgb(0,88,99)
        };
        int _step = 25;
        float _phase = DateTime.Now.Millisecond;
        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Create an instance of SplashWindow, optionally display image, text and set the minimum time to show
        /// </summary>
        /// <param name="img">Image to display</param>
        /// <param name="logo_text">Text to display</param>
        /// <param name="min_delay">Minimum time to display (ms)</param>
        public SplashWindow(Image img = null, string logo_text = "", int min_delay = 2000)
        {
            Cursor.Current = Cursors.WaitCursor;
            MinDelay = min_delay;
            InitializeComponent();

            lblStatus.TextAlign = ContentAlignment.TopLeft;
            _logger = new FlatLabelLogger(lblStatus);
            Logger.Add(_logger, LogLevel.All);
            if (img != null)
            {
                SuspendLayout();
                // The window takes the image's size, so the paint handler, which stretches the
                // logo to the window, draws it unscaled.
                Width = img.Width;
                Height = img.Height;
                ResumeLayout();
            }
            AutoScaleMode = AutoScaleMode.None;
            if (img != null)
            {
                Logo = img;
            }
            LogoText = logo_text;
            lblVersion.Text = "Version: " + Assembly.GetEntryAssembly().GetName().Version.ToString();
            DialogUtils.LoadingTime = true;
            FormClosing += SplashWindow_FormClosing;
            Load += SplashWindow_Load;

            // With Opaque set, the background is never erased nor its image drawn, so
            // SplashWindow_Paint must clear the whole area each frame and draw the logo. Double
            // buffering stops the 50 ms redraws from flickering.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Opaque, true);
            Paint += SplashWindow_Paint;
        }

        /// <summary>
        /// Samples y at every _step pixels as three summed sines at base, double and quadruple
        /// frequency with amplitudes mag, mag/2 and mag/4, raised by offset. Time t moves the two
        /// upper harmonics in opposite directions, and cycle is the base phase reached at x = w.
        /// Example: w = 720 and _step = 25 sample x = 0, 25 and on through 725, which is 30 points.
        /// </summary>
        void _DrawWave(Graphics g, int w, int h, float cycle, float t, float toffset, float mag, float offset, Color start_color, Color end_color)
        {
            LinearGradientBrush brush = new LinearGradientBrush(new PointF(0, 0), new PointF(0, h), start_color, end_color);
            List<PointF> points = new List<PointF>();
            for (int x = 0; x <= w + _step; x += _step)
            {
                float d = (x * cycle) / w;
                var y = (float)(Math.Sin(d) * mag + Math.Sin(2f * d - t + toffset) * mag / 2 + Math.Sin(4f * d + t + toffset) * mag / 4 + offset);
                points.Add(new PointF(x, y));
            }
            // Runs the curve to the right edge, down to the bottom corners and back to the left
            // edge, so the closed spline fills everything below the wave.
            points.Add(new PointF(w, points.Last().Y));
            points.Add(new PointF(w, h));
            points.Add(new PointF(0, h));
            points.Add(new PointF(0, points.First().Y));
            g.FillClosedCurve(brush, points.ToArray());
            brush.Dispose();
        }

        private void SplashWindow_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                var g = e.Graphics;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.Clear(_colorBG);


                int width = Width;
                int height = Height;
                // Example: height 320 gives major_offset 106, minor_offset 32 and mag 40 (integer
                // division before the float), so the five waves sit at 106, 138, 170, 202 and 234
                // pixels down.
                var major_offset = height / 3;
                var minor_offset = height / 10;
                float mag = height / 8;
                var c = _colors.Length - 1;
                // _phase is the millisecond at construction, so each run starts the waves at a
                // different phase.
                var t = _sw.ElapsedMilliseconds / 1000f + _phase;
                for (var i = 0; i < c; i++)
                {
                    _DrawWave(g, width, height, 3f + i, t, i * 3.14f, mag, major_offset + i * minor_offset, _colors[i], _colors[i + 1]);
                    // Each later wave runs 1.2 times faster in time, and gets one more base cycle
                    // and a phase shifted by 3.14.
                    t *= 1.2f;
                }
                // Opaque skips the background image, so the logo is drawn here, over the waves.
                if (Logo != null)
                    g.DrawImage(Logo, 0, 0, width, height);
            }
            catch
            {

            }
        }

        private void SplashWindow_Load(object sender, EventArgs e)
        {
            _sw.Start();
            timer1.Start();
            TopMost = _topmost;
            BringToFront();
        }

        private void SplashWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Fills the bar at close and unregisters the logger, so no further messages are
            // written to this window's label.
            flatProgressBar1.Value = 100;
            Logger.Remove(_logger);
            Cursor.Current = Cursors.Default;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            _pval += 2;
            _pval %= 100;
            flatProgressBar1.Value = _pval;
            BringToFront();
            Invalidate();
            // Closes on the first tick when both conditions hold. With MinDelay 2000, a Terminate
            // at 500 ms closes on the first tick after 2000 ms, and one at 3000 ms closes within
            // about one 50 ms tick. Close ends Application.Run on the splash thread.
            if (_shouldStop && _sw.Elapsed.TotalMilliseconds > MinDelay)
            {
                timer1.Stop();
                Close();
            }
        }

        /// <summary>
        /// Ra hiệu đã khởi tạo đối tượng xong, Splash có thể tắt
        /// </summary>
        public void Terminate()
        {
            DialogUtils.LoadingTime = false;
            _shouldStop = true;
        }

        /// <summary>
        /// Calls ReadText on each FlatLabel in the control tree; the children of a FlatLabel are
        /// not visited.
        /// </summary>
        static void ChangeLabels(Control c)
        {
            foreach (Control cc in c.Controls)
            {
                if (cc is FlatLabel)
                    (cc as FlatLabel).ReadText();
                else
                    if (cc.Controls != null && cc.Controls.Count > 0)
                {
                    ChangeLabels(cc);
                }
            }
        }

        /// <summary>
        /// Khởi tạo một đối tượng của lớp T, đồng thời hiển thị một cửa sỏ Splash
        /// </summary>
        /// <typeparam name="T">Kiểu đối tượng</typeparam>
        /// <param name="img">Hình hiển thị</param>
        /// <param name="txt">Dòng text hiển thị</param>
        /// <param name="topmost">Hiển thị cửa sỏ này lên trên.</param>
        /// <param name="show_delay">Thời gian delay ra khi khởi tạo xong đối tượng (ms)</param>
        /// <param name="min_delay">Thời gian tối thiểu hiển thị cửa sỏ này</param>
        public static T CreateForm_<T>(Image img, string txt, bool topmost, int show_delay, int min_delay)
        {
            var splash = new SplashWindow(img, txt, min_delay) { _topmost = topmost };
            // Application.Run gives the splash its own message loop, so it keeps animating while
            // this thread is busy in the constructor of T.
            var splash_thread = new Thread(() => Application.Run(splash));
            splash_thread.SetApartmentState(ApartmentState.STA); // set the form thread to STA
            splash_thread.Start();

            T v = default(T);
            try
            {
                // T needs a public parameterless constructor; any exception here shows a message
                // box and ends the process with exit code -1.
                v = (T)Activator.CreateInstance(typeof(T));
            }
            catch (Exception ex)
            {
                // Splash controls belong to the splash thread, so Hide is marshalled there, once
                // that thread has made the window.
                if (splash.IsHandleCreated) splash.BeginInvoke((Action)(() => splash.Hide()));
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(-1);
            }
            finally
            {
                var form = v as Form;
                if (form != null)
                {
                    // The splash stays until the form is shown. Then the form is activated, and
                    // after show_delay ms the splash is told to stop and the form is enabled and
                    // its labels refreshed. BeginInvoke runs each form step on the form's thread.
                    form.Shown += (object o, EventArgs e) =>
                    {
                        form?.BeginInvoke((Action)(() => form.Activate()));
                        ThreadUtils.DelayExecute(() =>
                        {
                            splash.Terminate();
                            form?.BeginInvoke((Action)(() =>
                            {
                                form.Enabled = true;
                                ChangeLabels(form);
                            }));
                        }, show_delay);

                    };
                }
                // Anything that is not a form is never shown, so the splash is told to stop now.
                else splash.Terminate();
            }
            // A form is returned unshown, and its splash keeps running until the caller shows it.
            return v;
        }

        /// <summary>
        /// Khởi tạo một đối tượng của lớp T, đồng thời hiển thị một cửa sỏ Splash, và cửa sỏ được khởi tạo bởi T được hiệu ứng FadeIn
        /// </summary>
        /// <typeparam name="T">Kiểu đối tượng</typeparam>
        /// <param name="img">Hình hiển thị</param>
        /// <param name="txt">Dòng text hiển thị</param>
        /// <param name="topmost">Hiển thị cửa sỏ này lên trên.</param>
        /// <param name="min_delay">Thời gian tối thiểu hiển thị cửa sỏ này</param>
        public static T CreateForm_<T>(Image img = null, string txt = "", bool topmost = true, int min_delay = 2000)
        {
            // With no image and empty text, the type's name becomes the logo text; this overload
            // always passes a show_delay of 2000 ms.
            if (img == null && txt == "")
                return CreateForm_<T>(null, typeof(T).Name, topmost, 2000, min_delay);
            else
                return CreateForm_<T>(img, txt, topmost, 2000, min_delay);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 720 by 320 borderless, centred window, which the constructor resizes to the
        /// image when one is given; timer1's 50 ms interval sets the pace of both the redraw and
        /// the close check.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashWindow));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblStatus = new FlatLabel();
            this.lblVersion = new FlatLabel();
            this.flatProgressBar1 = new FlatProgressBar();
            this.logo = new FlatLabel();
            this.panelProgressLoaded = new FlatPanel();
            this.flatTheme1 = new FlatTheme(this.components);
            this.moveWindow1 = new Solvator.Controls.ZeroCode.MoveWindow(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblStatus.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.lblStatus.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblStatus.Location = new System.Drawing.Point(0, 69);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Padding = new System.Windows.Forms.Padding(8);
            this.lblStatus.Size = new System.Drawing.Size(720, 246);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.Text = "Loading...";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblVersion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblVersion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.lblVersion.Location = new System.Drawing.Point(0, 48);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.lblVersion.Size = new System.Drawing.Size(720, 21);
            this.lblVersion.TabIndex = 5;
            this.lblVersion.Text = "Version";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flatProgressBar1
            // 
            this.flatProgressBar1.BackColor = System.Drawing.Color.FromArgb(0, 44, 55);
            this.flatProgressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flatProgressBar1.EnableManualMouse = false;
            this.flatProgressBar1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.flatProgressBar1.ForeColor = System.Drawing.Color.FromArgb(134, 150, 0);
            this.flatProgressBar1.Location = new System.Drawing.Point(0, 315);
            this.flatProgressBar1.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.flatProgressBar1.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.flatProgressBar1.Name = "flatProgressBar1";
            this.flatProgressBar1.Size = new System.Drawing.Size(720, 5);
            this.flatProgressBar1.TabIndex = 4;
            this.flatProgressBar1.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // logo
            // 
            this.logo.BackColor = System.Drawing.Color.Transparent;
            this.logo.Dock = System.Windows.Forms.DockStyle.Top;
            this.logo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.logo.Font = new System.Drawing.Font("Segoe UI", 22F, System.Drawing.FontStyle.Bold);
            this.logo.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.logo.Location = new System.Drawing.Point(0, 0);
            this.logo.Name = "logo";
            this.logo.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.logo.Size = new System.Drawing.Size(720, 48);
            this.logo.TabIndex = 3;
            this.logo.Text = "Splash window";
            this.logo.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // panelProgressLoaded
            // 
            this.panelProgressLoaded.BackColor = System.Drawing.Color.FromArgb(134, 150, 0);
            this.panelProgressLoaded.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelProgressLoaded.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.panelProgressLoaded.ForeColor = System.Drawing.Color.FromArgb(239, 232, 213);
            this.panelProgressLoaded.Location = new System.Drawing.Point(0, 0);
            this.panelProgressLoaded.Name = "panelProgressLoaded";
            this.panelProgressLoaded.Size = new System.Drawing.Size(40, 8);
            this.panelProgressLoaded.TabIndex = 0;
            // 
            // flatTheme1
            // 
            this.flatTheme1.BackColor = System.Drawing.Color.Transparent;
            this.flatTheme1.BorderColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.flatTheme1.BorderRadius = 10;
            this.flatTheme1.BorderThickness = 0;
            this.flatTheme1.ContentBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatTheme1.ContentBackColorChecked = System.Drawing.Color.FromArgb(0, 55, 66);
            this.flatTheme1.ContentBackColorMouseDown = System.Drawing.Color.FromArgb(0, 22, 33);
            this.flatTheme1.ContentBackColorMouseOver = System.Drawing.Color.FromArgb(0, 44, 55);
            this.flatTheme1.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.flatTheme1.ForeColorChecked = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatTheme1.ForeColorMouseDown = System.Drawing.Color.FromArgb(145, 161, 161);
            this.flatTheme1.ForeColorMouseOver = System.Drawing.Color.FromArgb(0, 33, 44);
            this.flatTheme1.ProgressBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
            this.flatTheme1.ProgressForeColor = System.Drawing.Color.FromArgb(134, 150, 0);
            // 
            // moveWindow1
            // 
            this.moveWindow1.Source = this.logo;
            this.moveWindow1.TargetForm = this;
            // 
            // SplashWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.ClientSize = new System.Drawing.Size(720, 320);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.flatProgressBar1);
            this.Controls.Add(this.logo);
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ForeColor = System.Drawing.Color.FromArgb(85, 110, 118);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "My program";
            this.ResumeLayout(false);
        }
    }
}
