/*
 * Tests splash, status bar, resource monitor and banner controls. The splash test runs
 * SplashProgram as a separate process, under mono when the Mono runtime is loaded, and compares
 * the lines that program prints. SlowForm is the form built there. Its constructor pumps messages
 * while the splash is up and records what it sees on screen and in the status label into static
 * fields, which the program prints once construction ends. The other tests host a control on a
 * shown form, drive it directly or by reflection, and check drawn pixels, sizes, and that stripe
 * motion stops once the form is disposed.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LotusAPI;
using Solvator.Controls.Dialogs;
using Solvator.Controls.ZeroCode;
using Xunit;
using static Solvator.Controls.Tests.TestUtil;

namespace Solvator.Controls.Tests
{
    public class SlowForm : Form
    {
        /// <summary>
        /// These fields are static so SplashProgram can read them after CreateForm_ returns the
        /// form.
        /// </summary>
        public static string StatusSeen;
        public static bool SplashSeen, LogoSeen;

        public SlowForm()
        {
            SplashWindow splash = null;
            // Waits up to 5 s for a visible SplashWindow and keeps it in splash for the checks
            // that follow.
            SplashSeen = Pump(5000, () => (splash = Application.OpenForms.OfType<SplashWindow>().FirstOrDefault(s => s.Visible)) != null);
            LogoSeen = Pump(2000, () =>
            {
                using (var shot = new Bitmap(1, 1))
                {
                    // Copies one screen pixel from 600 right and 150 below the splash's top-left
                    // corner, where the test expects the red logo.
                    using (var g = Graphics.FromImage(shot)) g.CopyFromScreen(splash.Left + 600, splash.Top + 150, 0, 0, new Size(1, 1));
                    return Same(Color.Red, shot.GetPixel(0, 0));
                }
            });
            // Logs an error, then pumps for up to 2 s until the splash's lblStatus label shows
            // that same message.
            Logger.Error("loading the slow form");
            var status = All(splash).OfType<FlatLabel>().First(x => x.Name == "lblStatus");
            Pump(2000, () => status.Text == "loading the slow form");
            StatusSeen = status.Text;
        }
    }

    public class WindowTests
    {
        [Fact]
        public void SplashWindow_shows_log_messages_while_a_form_is_built_and_closes_after_it_is_shown()
        {
            // SplashWindow reads the entry assembly's version, which only a program of its own has.
            var exe = new System.Uri(typeof(SplashProgram).Assembly.CodeBase).LocalPath;
            var mono = System.Type.GetType("Mono.Runtime") != null;
            var psi = new System.Diagnostics.ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\"" : "")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var p = System.Diagnostics.Process.Start(psi))
            {
                // Reading the output asynchronously before waiting keeps a full pipe from blocking
                // the child while WaitForExit runs.
                var output = p.StandardOutput.ReadToEndAsync();
                if (!p.WaitForExit(60000)) p.Kill();
                // Removing \r lets Windows line endings match. "loading: False" expects
                // DialogUtils.LoadingTime to be false once the form is shown and the splash has
                // closed.
                Assert.Equal("splash seen: True\nlogo seen: True\nstatus: loading the slow form\nsplash closed: True\nloading: False\n", output.Result.Replace("\r", ""));
                Assert.Equal(0, p.ExitCode);
            }
        }

        [Fact]
        public void FlatStatusBar_shows_status_items_and_keeps_its_form_on_top()
        {
            var bar = new FlatStatusBar { StripeMotionEnable = true };
            using (var f = Host(bar, 900, 100))
            {
                var items = bar.StatusItems;
                // The semicolon-separated string makes two items; SetStatus on the unknown NONE
                // must neither throw nor add width.
                items.Items = "CAM;PLC";
                bar.SetStatus("CAM", true);
                bar.SetStatusText("PLC", "PLC offline");
                bar.SetStatus("NONE", true);
                // Each item is its displayed text width plus 8, and PLC is measured by its status
                // text rather than its name.
                int cam = TextRenderer.MeasureText("CAM", items.Font).Width + 8;
                Assert.Equal(cam + TextRenderer.MeasureText("PLC offline", items.Font).Width + 8, items.Width);
                using (var bmp = Draw(items))
                {
                    // This y lies just below the top margin; x = 2 falls in CAM, which is on, and
                    // cam + 2 falls in PLC, which is off.
                    int y = items.Margin.Top + 2;
                    Assert.True(Same(items.BackColorON, bmp.GetPixel(2, y)));
                    Assert.True(Same(items.BackColorOFF, bmp.GetPixel(cam + 2, y)));
                    // At least one pixel on the middle row of the PLC item must have a red value
                    // above 100.
                    Assert.Contains(Enumerable.Range(cam, items.Width - cam).Select(x => bmp.GetPixel(x, items.Height / 2)), c => c.R > 100);
                }
                // The bar holds exactly one TopMostChecker, and checking it toggles the host
                // form's TopMost.
                var top = All(bar).OfType<TopMostChecker>().Single();
                top.Checked = true;
                Assert.True(f.TopMost);
                top.Checked = false;
                Assert.False(f.TopMost);
            }
            // After the form is disposed, the bar is expected to have switched stripe motion off.
            Assert.False(bar.StripeMotionEnable);
        }

        [Fact]
        public void SystemResourceMonitor_reads_figures_within_0_to_100()
        {
            using (var rm = new SystemResourceMonitor())
            {
                // Usage is refreshed twice before reading; RAM must then be above zero and every
                // disk figure must fall between 0 and 100.
                rm.RefreshUsage();
                rm.RefreshUsage();
                Assert.InRange(rm.CpuUsage, 0, 100);
                Assert.InRange(rm.RamUsage, 0.001f, 100);
                Assert.NotEmpty(rm.DiskUsages);
                Assert.All(rm.DiskUsages, d => Assert.InRange(d.Value, 0, 100));
            }
        }

        [Fact]
        public void FlatBannerPanel_moves_its_stripes_on_each_tick()
        {
            var banner = new FlatBannerPanel { Size = new Size(200, 40), StripeMotionEnable = true, ShowRunningGirl = true };
            using (var f = Host(banner))
            {
                using (var before = Draw(banner))
                {
                // The first 40 pixels of the middle row must contain both stripe colours.
                Assert.Contains(Enumerable.Range(0, 40).Select(x => before.GetPixel(x, 20)), c => Same(c, banner.StripeBackColor));
                Assert.Contains(Enumerable.Range(0, 40).Select(x => before.GetPixel(x, 20)), c => Same(c, banner.StripeForeColor));
                // Tmr_Tick is called directly with a sender and EventArgs instead of waiting for
                // the timer.
                Raise(banner, "Tmr_Tick", banner, System.EventArgs.Empty);
                    using (var after = Draw(banner))
                        Assert.Contains(Enumerable.Range(0, 40), x => before.GetPixel(x, 20) != after.GetPixel(x, 20));
                }
                // A tick at zero width must not throw.
                banner.Width = 0;
                Raise(banner, "Tmr_Tick", banner, System.EventArgs.Empty);
            }
            // Disposed with the form, it stops its stripes.
            Assert.False(banner.StripeMotionEnable);
        }
    }
}
