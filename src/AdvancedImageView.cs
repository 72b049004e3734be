/*
 * Shows a bitmap that can be fitted to the control, zoomed around the cursor with the wheel and
 * panned with the middle button, and at high zoom draws a pixel grid with each pixel's RGB values.
 * The view is held in a scale _zf and an offset (_ox, _oy) in image pixels, so a screen point
 * equals _zf * (image point + offset). OnPaint, AutoScale, the wheel and pan handlers and
 * ToImagePoint all share this mapping. While _autoSize is set, resizes and new images refit the
 * view; a wheel zoom or a middle-button pan press leaves that mode, and Reset view or zooming out
 * past the fit scale returns to it. Base mouse events are re-raised through same-named events
 * whose arguments carry image coordinates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Solvator.Controls.Design;
using LotusAPI.MV;

namespace Solvator.Controls
{
    /// <summary>
    /// This class provides a scrollable, pan and zoomable NiceImageView.
    /// </summary>
    public partial class AdvancedImageView : UserControl
    {
        /// <summary>
        /// Bitmap owned by this control; SetImage replaces it and Clear disposes it.
        /// </summary>
        private Bitmap _bmp = null;
        private float _zf = 1;
        /// <summary>
        /// Fit scale from the last AutoScale. The wheel never leaves the view below it, and panning
        /// only works above it.
        /// </summary>
        private float _zf_min = 1;
        /// <summary>
        /// Offset of the image origin in image-pixel units, applied before scaling.
        /// </summary>
        private float _ox = 0, _oy = 0;
        /// <summary>
        /// True while the view should follow the control size.
        /// </summary>
        private bool _autoSize = true;

        /// <summary>
        /// Default image resize interpolation mode
        /// </summary>
        [System.ComponentModel.Category("Solvator")]
        public InterpolationMode DefaultInterpolation { get; set; } = InterpolationMode.NearestNeighbor;

        /// <summary>
        /// Hides the base event. Subscribers get image coordinates, and a press that starts a pan
        /// is not raised.
        /// </summary>
        [System.ComponentModel.Category("Solvator")]
        public new event MouseEventHandler MouseDown = null;

        [System.ComponentModel.Category("Solvator")]
        public new event MouseEventHandler MouseUp = null;

        [System.ComponentModel.Category("Solvator")]
        public new event MouseEventHandler MouseClick = null;

        /// <summary>
        /// Not raised while a pan is moving the view.
        /// </summary>
        [System.ComponentModel.Category("Solvator")]
        public new event MouseEventHandler MouseMove = null;

        [System.ComponentModel.Category("Solvator")]
        public new event MouseEventHandler MouseDoubleClick = null;

        /// <summary>
        /// Not raised when the wheel zooms, that is, when EnableZoomPan and ModifierMatch both
        /// hold.
        /// </summary>
        [System.ComponentModel.Category("Solvator")]
        [Browsable(true)]
        public new event MouseEventHandler MouseWheel = null;

        /// <summary>
        /// Overridden only to attach the palette editor in the designer.
        /// </summary>
        [System.ComponentModel.Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color BackColor
        {
            get => base.BackColor;
            set => base.BackColor = value;
        }

        [System.ComponentModel.Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color ForeColor
        {
            get => base.ForeColor;
            set => base.ForeColor = value;
        }

        private State _state = State.None;
        /// <summary>
        /// Last mouse position in control pixels; the pan measures each move from it.
        /// </summary>
        private PointF _lmp = new PointF();

        /// <summary>
        /// Inside this class the name MouseEventArgs means this type. LocationF is in image pixels,
        /// ViewLocation keeps the original control-pixel point.
        /// </summary>
        public class MouseEventArgs
        {
            public MouseButtons Button { get; protected set; }
            public int Clicks { get; protected set; }
            public PointF LocationF { get; protected set; }
            public Point ViewLocation { get; protected set; }
            public Point Location => new Point(X, Y);
            /// <summary>
            /// The int cast truncates toward zero, so 3.9 gives 3 and -0.5 gives 0.
            /// </summary>
            public int X => (int)LocationF.X;
            public int Y => (int)LocationF.Y;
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
        public delegate void MouseEventHandler(AdvancedImageView sender, MouseEventArgs e);

        [System.ComponentModel.Category("Solvator")]
        public Keys ZoomPanModifierKey { get; set; } = Keys.None;

        private enum State
        {
            None,
            Pan,
            BoxSelect
        }

        public void Clear()
        {
            _bmp?.Dispose();
            _bmp = null;
            Invalidate();
        }

        public void SetImage(LotusAPI.MV.Image img)
        {
            if (img == null || img.IsEmpty)
            {
                Clear();
            }
            else
            {
                // The field is switched to the new bitmap before the old one is disposed, so _bmp
                // never refers to a disposed bitmap.
                var old = _bmp;
                _bmp = img.ToBitmap();
                old?.Dispose();

                // Outside fit mode the current scale and offset are kept, even if the new image
                // has a different size.
                if (_autoSize) AutoScale();
                else Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                // Needed because the Opaque style keeps the base class from painting the
                // background.
                g.Clear(this.BackColor);
                // Scale, then translate: each image point p lands at _zf * (p + offset), the
                // mapping that ToImagePoint inverts.
                g.ScaleTransform(_zf, _zf);
                g.TranslateTransform(_ox, _oy);
                // Shrunk images are smoothed; above 20x each pixel is a hard-edged square; in
                // between DefaultInterpolation applies.
                g.InterpolationMode = _zf < 1 ? InterpolationMode.High : _zf > 20 ? InterpolationMode.NearestNeighbor : DefaultInterpolation;
                // The half offset at high zoom lines the pixel squares up with the grid lines
                // drawn at _zf * (i + offset).
                g.PixelOffsetMode = _zf > 20 ? PixelOffsetMode.Half : PixelOffsetMode.HighSpeed;
                int row = 0;
                if (_bmp != null)
                {
                    using (SolidBrush b = new SolidBrush(ForeColor))
                    {
                        using (Pen p = new Pen(Color.Black))
                        {
                            RectangleF r = new RectangleF(0, 0, _bmp.Width, _bmp.Height);
                            g.DrawImage(_bmp, r);

                            // Grid and text are drawn in screen pixels, so the image transform is
                            // removed first.
                            g.ResetTransform();
                            // Calculate visible rectangle and draw grid
                            if (_zf > 20 && ShowPixelColor)
                            {
                                // Visible image columns, clamped to the bitmap. Example: _zf 25,
                                // _ox -10, width 534, bitmap width 100: dxmin = 10, dxmax =
                                // min(21.36 + 10, 99) = 31.36, so columns 10 to 31 get lines.
                                float dxmin = Math.Max(0, -_ox);
                                float dxmax = Math.Min(Width / _zf - _ox, _bmp.Width - 1);
                                float dymin = Math.Max(-_oy, 0);
                                float dymax = Math.Min(Height / _zf - _oy, _bmp.Height - 1);
                                // Screen extent of the grid; the +1 reaches the far edge of the
                                // last visible pixel.
                                float sxmin = _zf * (dxmin + _ox);
                                float sxmax = _zf * (dxmax + _ox + 1);
                                float symin = _zf * (dymin + _oy);
                                float symax = _zf * (dymax + _oy + 1);
                                for (int iy = (int)dymin; iy <= (int)dymax; iy++)
                                {
                                    // Each line sits on the top edge of row iy.
                                    float syc = _zf * (iy + _oy);
                                    g.DrawLine(p, sxmin, syc, sxmax, syc);
                                }

                                for (int ix = (int)dxmin; ix <= (int)dxmax; ix++)
                                {
                                    float sxc = _zf * (ix + _ox);
                                    g.DrawLine(p, sxc, symin, sxc, symax);
                                }

                                // Text is drawn only when a pixel is tall enough for its rows.
                                // With a Font.Height of 14 this needs a zoom above 33.6.
                                if (_zf > 2.4f * Font.Height)
                                {
                                    for (int iy = (int)dymin; iy <= (int)dymax; iy++)
                                    {
                                        float py = _zf * (iy + _oy);
                                        for (int ix = (int)dxmin; ix <= (int)dxmax; ix++)
                                        {
                                            float px = _zf * (ix + _ox);
                                            Color c = _bmp.GetPixel(ix, iy);
                                            // Each text channel contrasts with the pixel: a
                                            // channel more than 64 away from 128 is inverted,
                                            // otherwise it goes to the far extreme. So 200 gives
                                            // 55, 100 gives 255 and 150 gives 0.
                                            using (SolidBrush fb = new SolidBrush(Color.FromArgb(
                                                Math.Abs(c.R - 128) > 64 ? 255 - c.R : c.R < 128 ? 0xff : 0,
                                                Math.Abs(c.G - 128) > 64 ? 255 - c.G : c.G < 128 ? 0xff : 0,
                                                Math.Abs(c.B - 128) > 64 ? 255 - c.B : c.B < 128 ? 0xff : 0)))
                                            {
                                                row = 0;
                                                // Above 80x a coordinates row is added first, and
                                                // the RGB rows move down one step of 0.8 *
                                                // Font.Height.
                                                if (_zf > 80)
                                                    g.DrawString($"({ix},{iy})", Font, fb, px, py + row++ * 0.8f * Font.Height);

                                                g.DrawString($"R:{c.R}", Font, fb, px, py + row++ * 0.8f * Font.Height);
                                                g.DrawString($"G:{c.G}", Font, fb, px, py + row++ * 0.8f * Font.Height);
                                                g.DrawString($"B:{c.B}", Font, fb, px, py + row++ * 0.8f * Font.Height);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged by message only, and the rest of that frame is not
                // drawn.
                LotusAPI.Logger.Error(ex.Message);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            if (_autoSize)
            {
                // Refits on every resize in fit mode, so the image stays whole and centered.
                AutoScale();
            }
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Fits the whole image and centers it on the other axis. Example: control 534x350, bitmap
        /// 1000x500: _zf = min(0.534, 0.7) = 0.534, _ox = (1000 - 1000) / 2 = 0, _oy = (655.4 -
        /// 500) / 2 ≈ 77.7 image pixels. Does nothing without a bitmap.
        /// </summary>
        public void AutoScale()
        {
            if (_bmp != null)
            {
                _zf_min = _zf = Math.Min((float)this.Width / _bmp.Width, (float)this.Height / _bmp.Height);
                _ox = (this.Width / _zf - _bmp.Width) / 2;
                _oy = (this.Height / _zf - _bmp.Height) / 2;
                Invalidate();
            }
        }

        public void SetScale(float zf)
        {
            _zf = zf;
        }

        /// <summary>
        /// Ignored in fit mode. Solves Width / 2 = _zf * (x + _ox) for the offset. Example: width
        /// 534, _zf 2, x 100 gives _ox = 267 / 2 - 100 = 33.5. Width / 2 is integer division, so an
        /// odd width rounds down.
        /// </summary>
        public void MakePointCenter(float x, float y)
        {
            if (_autoSize) return;
            _ox = this.Width / 2 / _zf - x;
            _oy = this.Height / 2 / _zf - y;
            Invalidate();
        }

        public void MakePointCenter(PointF p) => MakePointCenter(p.X, p.Y);

        /// <summary>
        /// Inverse of the paint mapping. The result may be negative or lie beyond the bitmap.
        /// </summary>
        private PointF ToImagePoint(float x, float y) => new PointF(x / _zf - _ox, y / _zf - _oy);
        private PointF ToImagePoint(Point p) => ToImagePoint(p.X, p.Y);

        public AdvancedImageView()
        {
            // Opaque and UserPaint leave all drawing to OnPaint; ResizeRedraw repaints after every
            // resize.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.Opaque, true);
            InitializeComponent();


            // Zoom, pan in/out
            base.MouseDown += (o, e) => {
                // Recorded on every press so a pan starts from the press point.
                _lmp = new PointF(e.X, e.Y);
                if (e.Button == MouseButtons.Middle && EnableZoomPan && ModifierMatch)
                {
                    _state = State.Pan;

                    // Leaving fit mode keeps a later resize from undoing the pan.
                    _autoSize = false;
                }
                else MouseDown?.Invoke(this, new MouseEventArgs(e.Button, e.Clicks, ToImagePoint(e.Location), e.Delta, e.Location));
            };
            base.MouseClick += (o, e) => {
                MouseClick?.Invoke(this, new MouseEventArgs(e.Button, e.Clicks, ToImagePoint(e.Location), e.Delta, e.Location));
            };
            base.MouseDoubleClick += (o, e) => {
                MouseDoubleClick?.Invoke(this, new MouseEventArgs(e.Button, e.Clicks, ToImagePoint(e.Location), e.Delta, e.Location));
            };
            base.MouseUp += (o, e) => {
                // Any button release ends a pan.
                _state = State.None;
                MouseUp?.Invoke(this, new MouseEventArgs(e.Button, e.Clicks, ToImagePoint(e.Location), e.Delta, e.Location));
            };
            base.MouseMove += (o, e) => {
                PointF mouseNow = new PointF(e.X, e.Y);
                // At the fit scale a middle-button drag does not pan, and its moves are forwarded
                // instead.
                if (_state == State.Pan && EnableZoomPan && ModifierMatch && _zf > _zf_min)
                {
                    // Screen movement divided by _zf is the offset change, so the image follows
                    // the cursor: a 50-pixel move at _zf 2 shifts the offset by 25.
                    _ox += (mouseNow.X - _lmp.X) / _zf;
                    _oy += (mouseNow.Y - _lmp.Y) / _zf;
                    Invalidate();
                    _lmp = mouseNow;
                }
                else MouseMove?.Invoke(this, new MouseEventArgs(e.Button, e.Clicks, ToImagePoint(e.Location), e.Delta, e.Location));
            };
            base.MouseWheel += (o, e) => {
                if (EnableZoomPan && ModifierMatch)
                {
                    _autoSize = false;
                    // Image point under the cursor before zooming, held fixed below.
                    float cx = e.X / _zf - _ox;
                    float cy = e.Y / _zf - _oy;
                    // Each event multiplies or divides by 1.2; only the sign of Delta counts.
                    _zf *= e.Delta > 0 ? 1.2F : (1 / 1.2F);
                    // Zooming out past the fit scale snaps back to the fitted view and resumes fit
                    // mode.
                    if (_zf < _zf_min)
                    {
                        _autoSize = true;
                        AutoScale();
                    }
                    else
                    {
                        if (_zf > 200)
                        {
                            _zf = 200;
                        }
                        // Re-solves the offset so (cx, cy) stays under the cursor. Example: _zf 2
                        // to 2.4, _ox 0, e.X 100: cx = 50, new _ox = 100 / 2.4 - 50 ≈ -8.33, and
                        // 2.4 * (50 - 8.33) = 100.
                        _ox = e.X / _zf - cx;
                        _oy = e.Y / _zf - cy;
                        Invalidate();
                    }
                }
                else MouseWheel?.Invoke(this, new MouseEventArgs(e.Button, e.Clicks, ToImagePoint(e.Location), e.Delta, e.Location));
            };
        }

        private void resetViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _autoSize = true;
            AutoScale();
        }

        /// <summary>
        /// The check mark is the stored value of EnableZoomPan, so flipping it turns zoom and pan
        /// on or off.
        /// </summary>
        private void enableZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var itm = sender as ToolStripMenuItem;
            itm.Checked = !itm.Checked;
        }

        private void showColorInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var itm = sender as ToolStripMenuItem;
            itm.Checked = !itm.Checked;
            // Repaints so the grid and pixel text appear or vanish at once.
            Invalidate();
        }

        /// <summary>
        /// Backed by the menu item's check state, so the property and the context menu always
        /// agree.
        /// </summary>
        [System.ComponentModel.Category("Solvator")]
        public bool EnableZoomPan
        {
            get => enableZoomToolStripMenuItem.Checked;
            set => enableZoomToolStripMenuItem.Checked = value;
        }

        [System.ComponentModel.Category("Solvator")]
        public bool ShowPixelColor
        {
            get => showColorInfoToolStripMenuItem.Checked;
            set => showColorInfoToolStripMenuItem.Checked = value;
        }

        private bool ModifierMatch => ModifierKeys == ZoomPanModifierKey;
    }
}
