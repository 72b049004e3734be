/*
 * Shows a LotusAPI image as a bitmap in a PictureBox, takes its colors from a shared theme, and
 * re-raises mouse and key events with positions mapped from control pixels to image pixels.
 * SetImage converts the image and records its width and height on the UI thread, and ToImagePos
 * combines those recorded sizes with the current SizeMode to translate every mouse position. The
 * Theme setter subscribes to the theme's change notifications, so later edits to the theme are
 * repainted at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Solvator.Controls.Design;

using LotusAPI;
using LotusAPI.MV;

namespace Solvator.Controls
{
    [Designer(typeof(FlatControlDesigner))]
    public class FlatImageView : PictureBox, IThemed
    {
        private FlatTheme _theme;

        [Category("Solvator")]
        public FlatTheme Theme
        {
            get => _theme;
            set
            {
                // The handler leaves the previous theme, so only the current one applies, once per
                // change.
                if (_theme != null) _theme.PropertyChanged -= Theme_PropertyChanged;
                _theme = value;
                if (_theme == null) return;

                _theme.PropertyChanged += Theme_PropertyChanged;
                ApplyTheme();
            }
        }

        private void Theme_PropertyChanged(object sender, PropertyChangedEventArgs e) => ApplyTheme();

        /// <summary>
        /// Reads the current theme; the setter calls it only after a non-null theme is assigned.
        /// </summary>
        public void ApplyTheme()
        {
            this.BackColor = _theme.BackColor;
            this.ForeColor = _theme.ForeColor;
        }

        [Browsable(false)]
        public override string Text
        {
            get => base.Text; set => base.Text = value;
        }

        [Browsable(false)]
        public override Font Font { get => base.Font; set => base.Font = value; }

        /// <summary>
        /// Set only by SetImage, and ToImagePos divides by these to map pointer positions.
        /// </summary>
        public int ImgWidth { get; protected set; }
        public int ImgHeight { get; protected set; }

        /// <summary>
        /// These handlers receive only the event data, with no sender argument.
        /// </summary>
        public delegate void KeyEventHandler(KeyEventArgs e);
        public delegate void MouseEventHandler(MouseEventArgs e);

        public event KeyEventHandler KeyUp;
        public event KeyEventHandler KeyDown;

        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseClick;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseDoubleClick;

        public class MouseEventArgs
        {
            public MouseButtons Button { get; protected set; }
            public int Clicks { get; protected set; }
            /// <summary>
            /// In Zoom mode this can be negative or beyond the image size when the pointer is over
            /// the empty bands beside the image.
            /// </summary>
            public PointF LocationF { get; protected set; }
            public Point ViewLocation { get; protected set; }

            public Point Location { get => new Point(X, Y); }
            /// <summary>
            /// The int cast truncates toward zero, so -0.5 becomes 0 and 12.9 becomes 12.
            /// </summary>
            public int X { get => (int)LocationF.X; }
            public int Y { get => (int)LocationF.Y; }
            public int Delta { get; protected set; }

            public MouseEventArgs(MouseButtons button, int clicks, PointF locf, int delta, Point viewLoc)
            {
                Button = button;
                Clicks = clicks;
                LocationF = locf;
                Delta = delta;
                ViewLocation = viewLoc;
            }
        }

        /// <summary>
        /// When called from a worker thread, BeginInvoke queues the update, so Image, ImgWidth and
        /// ImgHeight change later, not when this returns.
        /// </summary>
        public void SetImage(LotusAPI.MV.Image img)
        {
            Action run = () =>
            {
                // The bitmap shown before was made here too, so it is released once replaced.
                var old = this.Image;
                if (img != null)
                {
                    this.Image = img.ToBitmap();
                    this.ImgWidth = img.Width;
                    this.ImgHeight = img.Height;
                }
                else
                {
                    this.Image = null;
                    this.ImgWidth = 0;
                    this.ImgHeight = 0;
                }
                // Disposing only after the new Image is assigned keeps the control from painting a
                // bitmap that has already been freed.
                old?.Dispose();
            };

            if (this.InvokeRequired)
                this.BeginInvoke(run);
            else run();
        }

        /// <summary>
        /// Without an image, the control coordinates come back unchanged.
        /// </summary>
        private PointF ToImagePos(Point pos)
        {
            if (this.Image != null)
            {
                if (this.SizeMode == PictureBoxSizeMode.Zoom)
                {
                    // The image is scaled to fit and centred, as Zoom does. For example, with a
                    // 200x100 control and a 400x100 image, scale is min(0.5, 1) = 0.5, so the
                    // image is drawn 200x50 with a 25-pixel band above it, and the point (100,50)
                    // maps to (200,50).
                    float scale = Math.Min((float)this.Width / ImgWidth, (float)this.Height / ImgHeight);
                    float wi = ImgWidth * scale;
                    float he = ImgHeight * scale;

                    return new PointF((pos.X - ((this.Width - wi) / 2)) / scale, (pos.Y - ((this.Height - he) / 2)) / scale);
                }
                else if (SizeMode == PictureBoxSizeMode.StretchImage)
                {
                    // Each axis is scaled on its own. For example, with a 400-wide image in a
                    // 200-wide control, x = 50 maps to 100.
                    return new PointF((float)(ImgWidth * pos.X) / this.Width, (float)(ImgHeight * pos.Y) / this.Height);
                }
                else SizeMode = PictureBoxSizeMode.Zoom;
            }

            return new PointF(pos.X, pos.Y);
        }

        private IContainer components;

        public FlatImageView()
        {
            this.SizeMode = PictureBoxSizeMode.Zoom;
            this.DoubleBuffered = true;

            // Mouse capture is turned on from the start.
            this.Capture = true;
            this.BorderStyle = BorderStyle.None;

            base.MouseClick += (o, e) =>
            {
                // Clicking moves focus here so later key presses reach OnKeyUp and OnKeyDown.
                this.Focus();
                PointF locf = this.ToImagePos(e.Location);
                this.MouseClick?.Invoke(new MouseEventArgs(e.Button, e.Clicks, locf, e.Delta, e.Location));
            };

            base.MouseDoubleClick += (o, e) =>
            {
                this.Focus();
                PointF locf = this.ToImagePos(e.Location);
                this.MouseDoubleClick?.Invoke(new MouseEventArgs(e.Button, e.Clicks, locf, e.Delta, e.Location));
            };

            // Moves and button presses don't take focus; only clicks and double clicks do.
            base.MouseMove += (o, e) =>
            {
                PointF locf = this.ToImagePos(e.Location);
                this.MouseMove?.Invoke(new MouseEventArgs(e.Button, e.Clicks, locf, e.Delta, e.Location));
            };

            base.MouseDown += (o, e) =>
            {
                PointF locf = this.ToImagePos(e.Location);
                this.MouseDown?.Invoke(new MouseEventArgs(e.Button, e.Clicks, locf, e.Delta, e.Location));
            };

            base.MouseUp += (o, e) =>
            {
                PointF locf = this.ToImagePos(e.Location);
                this.MouseUp?.Invoke(new MouseEventArgs(e.Button, e.Clicks, locf, e.Delta, e.Location));
            };
        }

        /// <summary>
        /// base.OnKeyUp is not called, so only subscribers of this class's own KeyUp event see the
        /// key.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            this.KeyUp?.Invoke(e);
        }

        /// <summary>
        /// As with OnKeyUp, the base handler is skipped and only this class's KeyDown event is
        /// raised.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            this.KeyDown?.Invoke(e);
        }

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // FlatImageView
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Size = new System.Drawing.Size(265, 229);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
