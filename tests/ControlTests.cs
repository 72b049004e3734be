using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Solvator.Controls.Roundable;
using Solvator.Controls.ZeroCode;
using Xunit;
using static Solvator.Controls.Tests.TestUtil;

namespace Solvator.Controls.Tests
{
    public class ControlTests
    {
        static void Up(Control c, int x, int y) => Raise(c, "OnMouseUp", Mouse(MouseButtons.Left, x, y));

        [Fact]
        public void RoundButton_draws_its_rounded_border_and_tag_and_clicks_from_mouse_up_inside()
        {
            var bt = new RoundButton { Size = new Size(100, 40), Margin = new Padding(0), BorderRadius = 10, BorderThickness = 2, BorderColor = Color.Red, ContentBackColor = Color.Blue, TagVisible = true, TagColor = Color.Yellow, TagWidth = 6, TagOffset = 5 };
            using (var f = Host(bt))
            {
                using (var bmp = Draw(bt))
                {
                    Assert.True(Same(Color.Blue, bmp.GetPixel(50, 20)));
                    Assert.True(Same(Color.Red, bmp.GetPixel(50, 1)));
                    Assert.False(Same(Color.Red, bmp.GetPixel(1, 1)));
                    Assert.True(Same(Color.Blue, bmp.GetPixel(4, 20)));
                }
                int clicks = 0;
                bt.Click += (o, e) => clicks++;
                Up(bt, 50, 20);
                Up(bt, 99, 39);
                Assert.Equal(1, clicks);

                // Toggled, the tag shows and CheckedChanged is raised instead of Click.
                bt.CheckEnable = true;
                int changes = 0;
                bt.CheckedChanged += (o, e) => changes++;
                Up(bt, 50, 20);
                Assert.True(bt.Checked);
                using (var bmp = Draw(bt))
                    Assert.True(Same(Color.Yellow, bmp.GetPixel(4, 20)));
                Up(bt, 50, 20);
                Assert.False(bt.Checked);
                Assert.Equal(1, clicks);
                Assert.Equal(2, changes);
            }
        }

        [Fact]
        public void RoundLabel_aligns_its_text_and_shows_its_icon()
        {
            var lbl = new RoundLabel { Size = new Size(200, 40), Margin = new Padding(0), ContentBackColor = Color.Black, ForeColor = Color.Lime, Text = "W", TextAlignment = ContentAlignment.MiddleLeft };
            using (var f = Host(lbl))
            {
                Func<Bitmap, int> firstLit = bmp => Enumerable.Range(0, 200).First(x => Enumerable.Range(0, 40).Any(y => bmp.GetPixel(x, y).G > 128 && bmp.GetPixel(x, y).R < 100));
                using (var bmp = Draw(lbl)) Assert.InRange(firstLit(bmp), 0, 30);
                lbl.TextAlignment = ContentAlignment.MiddleRight;
                using (var bmp = Draw(lbl)) Assert.InRange(firstLit(bmp), 150, 199);
                var icon = new Bitmap(24, 24);
                using (var g = Graphics.FromImage(icon)) g.Clear(Color.Red);
                lbl.Icon = icon;
                lbl.IconVisible = true;
                using (var bmp = Draw(lbl))
                    Assert.Contains(Enumerable.Range(0, 60).Select(x => bmp.GetPixel(x, 20)), c => Same(c, Color.Red));
            }
        }

        [Fact]
        public void RoundButton_exclusive_checking_and_the_control_brought_to_front()
        {
            var panel = new Panel { Dock = DockStyle.Fill };
            var a = new RoundButton { CheckEnable = true, IsExclusive = true };
            var b = new RoundButton { CheckEnable = true, IsExclusive = true };
            var plain = new RoundButton { CheckEnable = true };
            var page = new Panel { Visible = false };
            b.ControlToBringToFront = page;
            panel.Controls.AddRange(new Control[] { a, b, plain, page });
            using (var f = Host(panel))
            {
                plain.Checked = true;
                Up(a, 50, 18);
                Assert.True(a.Checked);
                Up(a, 50, 18);
                Assert.True(a.Checked);
                Up(b, 50, 18);
                Assert.True(b.Checked);
                Assert.False(a.Checked);
                Assert.True(plain.Checked);
                Assert.True(page.Visible);
                Up(a, 50, 18);
                Assert.False(b.Checked);
                Assert.False(page.Visible);
                a.CheckEnable = false;
                Assert.False(a.Checked);
                a.Checked = true;
                Assert.False(a.Checked);

                // A checked button keeps its checked look through being disabled and enabled.
                b.ContentBackColorChecked = Color.Red;
                b.Checked = true;
                b.Enabled = false;
                b.Enabled = true;
                using (var bmp = Draw(b)) Assert.True(Same(Color.Red, bmp.GetPixel(b.Width / 2, b.Height / 2)));
            }
            // Checked before it has a parent, as designer code sets it.
            Assert.True(new RoundButton { CheckEnable = true, Checked = true }.Checked);
        }

        [Fact]
        public void RoundCheckBox_toggles_from_its_box_and_raises_its_event()
        {
            var cb = new RoundCheckBox { Text = "Enable" };
            using (var f = Host(cb))
            {
                Assert.Equal("Enable", All(cb).OfType<RoundLabel>().Single(x => !(x is RoundButton)).Text);
                bool? got = null;
                cb.CheckedChangedEvent += (s, v) => got = v;
                Up(All(cb).OfType<RoundButton>().Single(), 16, 16);
                Assert.True(cb.Checked);
                Assert.True(got);
            }
        }

        [Fact]
        public void FlatCheckBox_switches_on_double_click_unless_vetoed()
        {
            var cb = new FlatCheckBox { Size = new Size(200, 40), Text = "Auto" };
            using (var f = Host(cb))
            {
                bool? got = null;
                cb.CheckedChangedEvent += (s, v) => got = v;
                Raise(cb, "OnMouseDoubleClick", Mouse(MouseButtons.Left, 150, 20, 2));
                Assert.Null(got);
                Raise(cb, "OnMouseDoubleClick", Mouse(MouseButtons.Left, 10, 20, 2));
                Assert.True(cb.Checked);
                Assert.True(got);
                using (var bmp = Draw(cb))
                    Assert.True(Same(cb.ColorON, bmp.GetPixel(6, 20)));
                cb.BeforeCheckedChangedEvent += (FlatCheckBox s, out bool accept) => accept = false;
                Raise(cb, "OnMouseDoubleClick", Mouse(MouseButtons.Left, 10, 20, 2));
                Assert.True(cb.Checked);
            }
        }

        [Fact]
        public void FlatCheckedButtons_toggle_and_exclusive_ones_uncheck_their_siblings()
        {
            var panel = new Panel { Dock = DockStyle.Fill };
            var toggle = new FlatCheckedButton { ForeColor = Color.Gray, CheckedForeColor = Color.White };
            var a = new FlatExclusiveCheckedButton();
            var b = new FlatExclusiveCheckedButton();
            panel.Controls.AddRange(new Control[] { toggle, a, b });
            using (var f = Host(panel))
            {
                Raise(toggle, "OnClick", EventArgs.Empty);
                Assert.True(toggle.Checked);
                Assert.Equal(Color.White, toggle.ForeColor);
                Raise(toggle, "OnClick", EventArgs.Empty);
                Assert.False(toggle.Checked);
                Assert.Equal(Color.Gray, toggle.ForeColor);
                Raise(a, "OnClick", EventArgs.Empty);
                Raise(a, "OnClick", EventArgs.Empty);
                Assert.True(a.Checked);
                Raise(b, "OnClick", EventArgs.Empty);
                Assert.True(b.Checked);
                Assert.False(a.Checked);
            }
        }

        [Fact]
        public void FlatComboBox_draws_its_closed_box_and_item_list()
        {
            var cb = new FlatComboBox { Size = new Size(150, 24), ButtonBackColor = Color.Red, BackColor = Color.Black, BorderColor = Color.Lime };
            cb.Items.AddRange(new object[] { "one", "two" });
            using (var f = Host(cb))
            {
                cb.SelectedIndex = 1;
                Pump(50);
                using (var bmp = Draw(cb))
                {
                    Assert.True(Same(Color.Red, bmp.GetPixel(148, 3)));
                    Assert.True(Same(Color.Black, bmp.GetPixel(60, 3)));
                    Assert.True(Same(Color.Lime, bmp.GetPixel(149, 12)));
                    Assert.True(Same(Color.Lime, bmp.GetPixel(60, cb.Height - 1)));
                }
                using (var bmp = new Bitmap(150, 40))
                {
                    Raise(cb, "OnDrawItem", new DrawItemEventArgs(Graphics.FromImage(bmp), cb.Font, new Rectangle(0, 0, 150, 20), 0, DrawItemState.Selected));
                    Raise(cb, "OnDrawItem", new DrawItemEventArgs(Graphics.FromImage(bmp), cb.Font, new Rectangle(0, 20, 150, 20), 1, DrawItemState.None));
                    Assert.True(Same(cb.ItemListSelectedBackColor, bmp.GetPixel(140, 2)));
                    Assert.True(Same(cb.ItemListBackColor, bmp.GetPixel(140, 22)));
                }
            }
        }

        [Fact]
        public void FlatProgressBar_draws_its_value_and_takes_it_from_the_mouse_when_enabled()
        {
            var bar = new FlatProgressBar { Size = new Size(200, 10), Minimum = 0, Maximum = 200, Value = 50 };
            using (var f = Host(bar))
            {
                using (var bmp = Draw(bar))
                {
                    Assert.True(Same(bar.ForeColor, bmp.GetPixel(48, 5)));
                    Assert.True(Same(bar.BackColor, bmp.GetPixel(52, 5)));
                }
                decimal? got = null;
                bar.ValueChangedEvent += v => got = v;
                Raise(bar, "OnMouseClick", Mouse(MouseButtons.Left, 100, 5));
                Assert.Null(got);
                bar.EnableManualMouse = true;
                Raise(bar, "OnMouseClick", Mouse(MouseButtons.Left, 100, 5));
                Assert.Equal(100m, got);
                Raise(bar, "OnMouseMove", Mouse(MouseButtons.Left, 150, 5));
                Assert.Equal(150m, bar.Value);
                Raise(bar, "OnMouseMove", Mouse(MouseButtons.None, 20, 5));
                Assert.Equal(150m, bar.Value);
                bar.Maximum = bar.Minimum;
                using (var bmp = Draw(bar)) Assert.True(Same(bar.BackColor, bmp.GetPixel(2, 5)));
            }
        }

        [Fact]
        public void FlatFlowPanel_lays_children_out_in_an_even_grid()
        {
            var panel = new FlatFlowPanel { Size = new Size(400, 200), Padding = new Padding(0), ItemSpacing = 0 };
            for (int i = 0; i < 8; i++) panel.Controls.Add(new Panel());
            panel.DoLayout();
            var cells = panel.Controls.Cast<Control>().Select(c => c.Bounds).ToList();
            Assert.Equal(Enumerable.Range(0, 8).Select(i => new Rectangle(i % 4 * 100, i / 4 * 100, 100, 100)), cells);

            // Five children on a 400x200 panel with spacing: three columns, the last of each row
            // stretched to the edge.
            var five = new FlatFlowPanel { Size = new Size(400, 200), Padding = new Padding(5), ItemSpacing = 5 };
            for (int i = 0; i < 5; i++) five.Controls.Add(new Panel());
            five.DoLayout();
            var b = five.Controls.Cast<Control>().Select(c => c.Bounds).ToList();
            Assert.Equal(new[] { 5, 5, 5, b[3].Top, b[3].Top }, b.Select(x => x.Top));
            Assert.True(b[3].Top > b[0].Bottom);
            Assert.Equal(395, b[2].Right);
            Assert.Equal(195, b[4].Bottom);
            Assert.Equal(b[0].Width, b[1].Width);

            // Six on 400 wide, which 133 does not divide: still a 3x2 grid.
            var six = new FlatFlowPanel { Size = new Size(400, 200), Padding = new Padding(0), ItemSpacing = 0 };
            for (int i = 0; i < 6; i++) six.Controls.Add(new Panel());
            six.DoLayout();
            Assert.Equal(Enumerable.Range(0, 6).Select(i => new Point(i % 3 * 133, i / 3 * 100)), six.Controls.Cast<Control>().Select(c => c.Location));

            // Through a resize to no height, the children's own layout keeps working.
            var inner = new Panel { Dock = DockStyle.Fill };
            six.Controls[0].Controls.Add(inner);
            six.Height = 0;
            six.Height = 300;
            Assert.Equal(six.Controls[0].Size, inner.Size);

            // A panel narrower than half a cell still gives its child a column.
            var narrow = new FlatFlowPanel { Size = new Size(20, 500), Padding = new Padding(5) };
            narrow.Controls.Add(new Panel());
            narrow.DoLayout();
            Assert.Equal(new Rectangle(5, 5, 10, 490), narrow.Controls[0].Bounds);
        }

        class Source : Panel
        {
            public void ClickIt() => OnMouseClick(Mouse(MouseButtons.Left, 1, 1));
            public void Enter() => OnMouseEnter(EventArgs.Empty);
            public new void Leave() => OnMouseLeave(EventArgs.Empty);
        }

        [Fact]
        public void ResizeAnimator_grows_and_shrinks_its_target_to_its_limits_on_click()
        {
            var src = new Source();
            var target = new Panel { Width = 100 };
            var parent = new Panel { Dock = DockStyle.Fill };
            parent.Controls.AddRange(new Control[] { src, target });
            using (var f = Host(parent))
            using (var container = new Container())
            {
                var anim = new ResizeAnimator(container) { ActivationSource = src, ActivationTarget = target, MinSize = 60, MaxSize = 200, Speed = 35, Interval = 10 };
                src.ClickIt();
                Assert.True(Pump(3000, () => target.Width == 60));
                src.ClickIt();
                Assert.True(Pump(3000, () => target.Width == 200));
                anim.Orientation = ResizeAnimator.ResizeType.Height;
                anim.Activation = ResizeAnimator.ActivationType.MouseEnterLeave;
                anim.ShrinkDelay = 0;
                src.ClickIt();
                src.Leave();
                Assert.True(Pump(3000, () => target.Height == 60));
                Assert.Equal(200, target.Width);

                // One made in code, with no container, animates too.
                new ResizeAnimator { ActivationSource = src, ActivationTarget = target };
                src.ClickIt();
                Assert.True(Pump(3000, () => target.Width == 60));
            }
        }

        [Fact]
        public void ZeroCode_ResizeAnimator_stays_within_its_limits_and_its_parent()
        {
            var old = SynchronizationContext.Current;
            var src = new Source();
            var target = new Panel { Width = 100 };
            var parent = new Panel { Width = 150, Height = 100 };
            parent.Controls.AddRange(new Control[] { src, target });
            using (var f = Host(parent))
            using (var container = new Container())
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                var anim = new Solvator.Controls.ZeroCode.ResizeAnimator(container) { ActivationSource = src, ActivationTarget = target, Activation = Solvator.Controls.ZeroCode.ResizeAnimator.ActivationType.MouseEnterLeave, MinSize = 50, MaxSize = 250, Speed = 30, Interval = 5 };
                src.Enter();
                Assert.True(Pump(3000, () => !anim.Busy));
                Assert.Equal(150, target.Width);
                src.Leave();
                Assert.True(Pump(3000, () => !anim.Busy));
                Assert.Equal(50, target.Width);
                src.ClickIt();
                Assert.Equal(50, target.Width);
                // A replaced source no longer starts a run.
                anim.ActivationSource = new Source();
                src.Enter();
                Assert.False(anim.Busy);
                SynchronizationContext.SetSynchronizationContext(old);
            }
        }

        [Fact]
        public void ZeroCode_window_helpers_minimize_resize_and_keep_their_fixed_sizes()
        {
            var side = new FlatSidePanel();
            var status = new FlatStatusPanel { Dock = DockStyle.Bottom };
            var min = new FlatMinimizeButton { Dock = DockStyle.Right };
            var resizer = new FlatWindowResizer { Dock = DockStyle.Right };
            var title = new FlatLabel { Dock = DockStyle.Top, Text = "title" };
            using (var f = Host(side))
            {
                f.Controls.AddRange(new Control[] { status, resizer });
                Pump(50);
                Assert.Equal(64, side.Width);
                side.Width = 300;
                Assert.Equal(64, side.Width);
                side.FixedWidth = 80;
                Assert.Equal(80, side.Width);
                Assert.Equal(64, status.Height);
                status.Height = 10;
                Assert.Equal(64, status.Height);

                var size = f.Size;
                Cursor.Position = new Point(100, 100);
                Raise(resizer, "OnMouseDown", Mouse(MouseButtons.Left, 5, 5));
                Cursor.Position = new Point(130, 90);
                Raise(resizer, "OnMouseMove", Mouse(MouseButtons.Left, 35, -5));
                Assert.Equal(new Size(size.Width + 30, size.Height - 10), f.Size);
            }
            // Without a window manager (Xvfb) X keeps no window state, so these use a form that
            // is not shown, which keeps the state it is given.
            using (var mover = new MoveWindow())
            using (var f = new Form())
            {
                f.Controls.AddRange(new Control[] { min, title });
                mover.Source = title;
                Assert.Same(f, mover.TargetForm);
                Raise(title, "OnMouseDoubleClick", Mouse(MouseButtons.Left, 5, 5, 2));
                Assert.Equal(FormWindowState.Maximized, f.WindowState);
                Up(min, 12, 12);
                Assert.Equal(FormWindowState.Minimized, f.WindowState);
            }
        }

        [Fact]
        public void View_keeps_what_it_has_drawn()
        {
            var view = new Solvator.Controls.ZeroCode.View { Size = new Size(200, 100), BackColor = Color.Black };
            using (var f = Host(view))
            {
                view.Begin();
                view.DrawLine(0, 50, 200, 50, Color.Red, 3);
                view.AddText("A", new Font(FontFamily.GenericMonospace, 12), Color.White);
                using (var bmp = Draw(view))
                    Assert.True(Same(Color.Red, bmp.GetPixel(100, 50)));
                view.DrawLine(100, 0, 100, 100, Color.Lime, 3);
                using (var bmp = Draw(view))
                {
                    Assert.True(Same(Color.Red, bmp.GetPixel(50, 50)));
                    Assert.True(Same(Color.Lime, bmp.GetPixel(100, 20)));
                    Assert.Contains(Enumerable.Range(0, 40).SelectMany(x => Enumerable.Range(0, 30).Select(y => bmp.GetPixel(x, y))), c => c.R > 128 && c.G > 128);
                }
                view.Begin();
                using (var bmp = Draw(view))
                    Assert.True(Same(Color.Black, bmp.GetPixel(50, 50)));
            }
        }

        [Fact]
        public void Styled_plain_controls_keep_their_look()
        {
            var bar = new FlatVerticalScrollBar { Height = 100 };
            bool resized = false;
            bar.Resize += (o, e) => resized = true;
            bar.Width = 40;
            Assert.Equal(8, bar.Width);
            Assert.True(resized);
            var grid = new FlatPropertyGrid { CategorySplitterColor = Color.Red, SelectedObject = new Thing() };
            Assert.Equal(Color.Red, grid.CategorySplitterColor);
            Assert.Equal(Color.FromArgb(0, 33, 44), grid.ViewBorderColor);
            var lb = new FlatListBox();
            Assert.Equal(Color.FromArgb(0, 33, 44), lb.BackColor);
        }
    }
}
