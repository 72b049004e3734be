using System;
using System.Linq;
using System.Windows.Forms;
using Solvator.Controls.Dialogs;

namespace Solvator.Controls.Tests
{
    /// <summary>
    /// The program that the splash test starts: it builds a SlowForm behind a splash with a red
    /// logo, shows it, and prints what it saw.
    /// </summary>
    static class SplashProgram
    {
        [STAThread]
        static int Main()
        {
            var logo = new System.Drawing.Bitmap(720, 320);
            using (var g = System.Drawing.Graphics.FromImage(logo)) g.Clear(System.Drawing.Color.Red);
            var form = SplashWindow.CreateForm_<SlowForm>(logo, min_delay: 500);
            Console.WriteLine("splash seen: " + SlowForm.SplashSeen);
            Console.WriteLine("logo seen: " + SlowForm.LogoSeen);
            Console.WriteLine("status: " + SlowForm.StatusSeen);
            form.Show();
            Console.WriteLine("splash closed: " + TestUtil.Pump(10000, () => !Application.OpenForms.OfType<SplashWindow>().Any()));
            Console.WriteLine("loading: " + DialogUtils.LoadingTime);
            form.Close();
            return 0;
        }
    }
}
