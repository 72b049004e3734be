using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Solvator.Controls
{
    /// <summary>
    /// A label that shows the current time in Format, refreshed every second.
    /// </summary>
    public class RtcView : FlatLabel
    {
        readonly Timer _tmr = new Timer { Interval = 1000 };

        [Category("Solvator")]
        public string Format { get; set; } = "yyyy/MM/dd hh:mm:ss tt";

        public RtcView()
        {
            _tmr.Tick += (o, e) => Text = DateTime.Now.ToString(Format);
            _tmr.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _tmr.Dispose();
            base.Dispose(disposing);
        }
    }
}
