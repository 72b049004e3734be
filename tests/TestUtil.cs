using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Solvator.Controls.Tests
{
    /// <summary>
    /// Helpers shared by the tests: a shown host form, a message pump, dialog answers and pixels.
    /// </summary>
    static class TestUtil
    {
        /// <summary>
        /// Shows the control on a new form of the given client size.
        /// </summary>
        public static Form Host(Control c, int width = 400, int height = 300)
        {
            var f = new Form { ClientSize = new Size(width, height), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
            f.Controls.Add(c);
            f.Show();
            Pump(50);
            return f;
        }

        /// <summary>
        /// Runs the message loop for ms milliseconds, or until done says true.
        /// </summary>
        public static bool Pump(int ms, Func<bool> done = null)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                if (done != null && done()) return true;
                System.Threading.Thread.Sleep(5);
            }
            return done == null || done();
        }

        /// <summary>
        /// Answers the next modal boxes in turn by clicking the button with the given text. The
        /// returned timer runs on this thread, so it ticks inside the boxes' own loops.
        /// </summary>
        public static Timer AnswerDialogs(params string[] answers)
        {
            int next = 0;
            var tmr = new Timer { Interval = 100 };
            tmr.Tick += (o, e) =>
            {
                if (next >= answers.Length) { tmr.Stop(); return; }
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                {
                    var bt = All(f).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == answers[next]);
                    if (bt == null) continue;
                    next++;
                    bt.PerformClick();
                    return;
                }
            };
            tmr.Start();
            return tmr;
        }

        public static System.Collections.Generic.IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (var cc in All(child)) yield return cc;
            }
        }

        public static Bitmap Draw(Control c)
        {
            var bmp = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
            return bmp;
        }

        /// <summary>
        /// Calls a control's own protected handler, as the window would on that input.
        /// </summary>
        public static void Raise(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length && x.GetParameters().Select((p, i) => p.ParameterType.IsInstanceOfType(args[i])).All(b => b));
            m.Invoke(target, args);
        }

        public static MouseEventArgs Mouse(MouseButtons button, int x, int y, int clicks = 1, int delta = 0) => new MouseEventArgs(button, clicks, x, y, delta);

        public static bool Same(Color a, Color b) => a.R == b.R && a.G == b.G && a.B == b.B;
    }
}
