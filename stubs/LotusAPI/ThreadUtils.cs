// Stand-in for the LotusAPI library (no registry serves it): only the members Solvator.Controls calls.
using System;
using System.Threading.Tasks;

namespace LotusAPI
{
    public static class ThreadUtils
    {
        /// <summary>
        /// Runs the action once, ms milliseconds from now, on a pool thread.
        /// </summary>
        public static void DelayExecute(Action action, int ms)
        {
            Task.Delay(ms).ContinueWith(t => action());
        }
    }
}
