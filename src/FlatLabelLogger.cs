using LotusAPI;
using System;

namespace Solvator.Controls
{
    /// <summary>
    /// A LotusAPI log sink that shows each message in a FlatLabel, on the label's UI thread.
    /// </summary>
    public class FlatLabelLogger : ILogSink
    {
        readonly FlatLabel _label;

        public FlatLabelLogger(FlatLabel label)
        {
            _label = label;
        }

        public void Log(LogLevel level, string message)
        {
            Action show = () => _label.Text = message;
            if (_label.InvokeRequired) _label.BeginInvoke(show);
            else show();
        }
    }
}
