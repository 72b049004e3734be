using System;
using System.Linq;
using System.Windows.Forms;
using Solvator.Controls.Dialogs;

namespace Solvator.Controls.Tests
{
    /// <summary>
    /// The program that the splash test starts: it builds a SlowForm behind a splash, shows it,
    /// and prints what it saw.
    /// </summary>
    static class SplashProgram
    {
        [STAThread]
        static int Main()
        {
            var form = SplashWindow.CreateForm_<SlowForm>(min_delay: 500);
            Console.WriteLine("splash seen: " + SlowForm.SplashSeen);
            Console.WriteLine("status: " + SlowForm.StatusSeen);
            form.Show();
            Console.WriteLine("splash closed: " + TestUtil.Pump(10000, () => !Application.OpenForms.OfType<SplashWindow>().Any()));
            Console.WriteLine("loading: " + DialogUtils.LoadingTime);
            form.Close();
            return 0;
        }
    }
}
