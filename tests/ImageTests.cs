/*
 * Drives two image views with a 4x2 test image through their protected input handlers and checks
 * what they paint and what they report. Each test hosts the view on a shown form and sets the
 * image. It raises mouse, wheel and key input through TestUtil.Raise, which calls the handlers by
 * reflection. It then compares the image coordinates in the events, and the pixels drawn, with
 * values worked out from the client size and the fit. Both tests also check that the view disposes
 * the bitmap it was showing when the image is cleared or replaced.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Solvator.Controls.Tests.TestUtil;

namespace Solvator.Controls.Tests
{
    public class ImageTests
    {
        /// <summary>
        /// A 4x2 image: red, green, blue, white on top; black below.
        /// </summary>
        static LotusAPI.MV.Image Image()
        {
            using (var bmp = new Bitmap(4, 2))
            {
                // Lime is full-intensity green (0, 255, 0), unlike Color.Green, so Same can match
                // it exactly.
                var top = new[] { Color.Red, Color.Lime, Color.Blue, Color.White };
                for (int x = 0; x < 4; x++)
                {
                    bmp.SetPixel(x, 0, top[x]);
                    bmp.SetPixel(x, 1, Color.Black);
                }
                return new LotusAPI.MV.Image(bmp);
            }
        }

        [Fact]
        public void AdvancedImageView_fits_zooms_pans_and_reports_image_coordinates()
        {
            var view = new AdvancedImageView { Dock = DockStyle.Fill, BackColor = Color.Gray };
            // A 400x200 client fits the 4x2 image at exactly 100 screen pixels per image pixel on
            // both axes, and every coordinate below relies on that scale.
            using (var f = Host(view, 400, 200))
            {
                view.SetImage(Image());
                // Fitted: 100 screen pixels an image pixel, so the grid and the R/G/B values show.
                using (var bmp = Draw(view))
                {
                    // (190, 90) maps to image (1.9, 0.9), inside the green top cell and below its
                    // text.
                    Assert.True(Same(Color.Lime, bmp.GetPixel(190, 90)));
                    // x = 100 is the border between image columns 0 and 1, where the test expects
                    // black instead of the red of column 0.
                    Assert.True(Same(Color.Black, bmp.GetPixel(100, 50)));
                    // Row 8 from x = 110 to 169 lies in the upper part of the green cell; at least
                    // one pixel there must be neither green nor black, which only the colour text
                    // can supply.
                    Assert.Contains(Enumerable.Range(110, 60).Select(x => bmp.GetPixel(x, 8)), c => !Same(c, Color.Lime) && !Same(c, Color.Black));
                }
                AdvancedImageView.MouseEventArgs got = null;
                view.MouseDown += (s, e) => got = e;
                Raise(view, "OnMouseDown", Mouse(MouseButtons.Left, 150, 50));
                // Dividing (150, 50) by 100 gives (1.5, 0.5), while ViewLocation keeps the raw
                // client point.
                Assert.Equal(new PointF(1.5f, 0.5f), got.LocationF);
                Assert.Equal(new Point(150, 50), got.ViewLocation);

                // The wheel zooms about the pointer: the image point under it stays there.
                Raise(view, "OnMouseWheel", Mouse(MouseButtons.None, 150, 50, 0, 120));
                Raise(view, "OnMouseDown", Mouse(MouseButtons.Left, 150, 50));
                // After one wheel notch of 120, image x 1.5 is still under screen x 150.
                Assert.Equal(1.5f, got.LocationF.X, 3);
                Raise(view, "OnMouseDown", Mouse(MouseButtons.Left, 270, 50));
                // Screen x 270 is 120 pixels right of the anchor and maps exactly one image pixel
                // further on, so one notch gives 120 screen pixels per image pixel.
                Assert.Equal(2.5f, got.LocationF.X, 3);

                // The middle button pans and raises no events of its own.
                got = null;
                // Dragging with the middle button from 270 to 150 moves the image 120 pixels left,
                // which brings image x 2.5 under screen x 150.
                Raise(view, "OnMouseDown", Mouse(MouseButtons.Middle, 270, 50));
                Raise(view, "OnMouseMove", Mouse(MouseButtons.Middle, 150, 50));
                Raise(view, "OnMouseUp", Mouse(MouseButtons.Middle, 150, 50));
                Raise(view, "OnMouseDown", Mouse(MouseButtons.Left, 150, 50));
                Assert.Equal(2.5f, got.LocationF.X, 3);

                // The context menu resets the view and switches zoom and pixel colours.
                var menu = view.ContextMenuStrip.Items.Cast<ToolStripItem>().ToDictionary(x => x.Name);
                menu["resetViewToolStripMenuItem"].PerformClick();
                Raise(view, "OnMouseDown", Mouse(MouseButtons.Left, 150, 50));
                // Reset returns to the fitted 100 pixels per image pixel, so screen x 150 maps to
                // 1.5 again.
                Assert.Equal(1.5f, got.LocationF.X, 3);
                menu["enableZoomToolStripMenuItem"].PerformClick();
                Assert.False(view.EnableZoomPan);
                Raise(view, "OnMouseWheel", Mouse(MouseButtons.None, 270, 50, 0, 120));
                Raise(view, "OnMouseDown", Mouse(MouseButtons.Left, 270, 50));
                // With zoom off, the wheel changes nothing and the fitted scale holds: 270 / 100 =
                // 2.7.
                Assert.Equal(2.7f, got.LocationF.X, 3);
                menu["showColorInfoToolStripMenuItem"].PerformClick();
                Assert.False(view.ShowPixelColor);
                // With colour info off, the same strip that held text before is plain green.
                using (var bmp = Draw(view))
                    Assert.All(Enumerable.Range(110, 60).Select(x => bmp.GetPixel(x, 8)), c => Assert.True(Same(Color.Lime, c)));

                // Clearing repaints the view and releases the bitmap shown.
                var shown = (Bitmap)typeof(AdvancedImageView).GetField("_bmp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view);
                // Invalidated is hooked before clearing, so the flag proves that SetImage(null)
                // asks for a repaint.
                bool repainted = false;
                view.Invalidated += (o, e) => repainted = true;
                view.SetImage(null);
                Assert.True(repainted);
                // A disposed Bitmap throws ArgumentException when its Width is read, so this
                // proves the shown bitmap was released.
                Assert.Throws<System.ArgumentException>(() => shown.Width);

                bool sized = false;
                view.SizeChanged += (o, e) => sized = true;
                // The view fills the form, so widening the form must resize the view.
                f.Width += 20;
                Assert.True(sized);
            }
        }

        [Fact]
        public void FlatImageView_reports_image_coordinates_in_zoom_and_stretch_and_key_events()
        {
            var view = new FlatImageView { Dock = DockStyle.Fill };
            // In zoom mode the 400x100 client fits the image at min(400/4, 100/2) = 50 pixels per
            // image pixel, so the image spans 200 pixels starting at x = 100.
            using (var f = Host(view, 400, 100))
            {
                view.SetImage(Image());
                Assert.Equal(4, view.ImgWidth);
                FlatImageView.MouseEventArgs got = null;
                view.MouseDown += e => got = e;
                // Zoom: 50 screen pixels an image pixel, centred with 100 pixels each side.
                Raise(view, "OnMouseDown", Mouse(MouseButtons.Left, 175, 25));
                // (175 - 100) / 50 = 1.5 and 25 / 50 = 0.5.
                Assert.Equal(new PointF(1.5f, 0.5f), got.LocationF);
                view.SizeMode = PictureBoxSizeMode.StretchImage;
                // Stretched, each image pixel spans 100 by 50 screen pixels, so (300, 25) maps to
                // (3, 0.5).
                Raise(view, "OnMouseDown", Mouse(MouseButtons.Left, 300, 25));
                Assert.Equal(new PointF(3f, 0.5f), got.LocationF);
                using (var bmp = Draw(view))
                {
                    // x = 250 falls in stretched column 2, the blue one; the test uses thresholds
                    // here rather than an exact colour match.
                    var c = bmp.GetPixel(250, 20);
                    Assert.True(c.B > 200 && c.R < 60 && c.G < 60);
                }
                var first = view.Image;
                view.SetImage(Image());
                // Setting a new image disposes the previous one.
                Assert.Throws<System.ArgumentException>(() => first.Width);
                Keys key = Keys.None;
                view.KeyDown += e => key = e.KeyCode;
                Raise(view, "OnKeyDown", new KeyEventArgs(Keys.A));
                Assert.Equal(Keys.A, key);
            }
        }
    }
}
