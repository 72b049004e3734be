// Stand-in for the LotusAPI library (no registry serves it): only the logging members that
// Solvator.Controls calls.
using System.Collections.Generic;

namespace LotusAPI
{
    public enum LogLevel
    {
        All,
        Debug,
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// Receives the messages of every level that its registration admits.
    /// </summary>
    public interface ILogSink
    {
        void Log(LogLevel level, string message);
    }

    public static class Logger
    {
        static readonly Dictionary<ILogSink, LogLevel> _sinks = new Dictionary<ILogSink, LogLevel>();

        public static void Add(ILogSink sink, LogLevel level)
        {
            lock (_sinks) _sinks[sink] = level;
        }

        public static void Remove(ILogSink sink)
        {
            lock (_sinks) _sinks.Remove(sink);
        }

        public static void Error(string message)
        {
            Write(LogLevel.Error, message);
        }

        static void Write(LogLevel level, string message)
        {
            List<KeyValuePair<ILogSink, LogLevel>> sinks;
            lock (_sinks) sinks = new List<KeyValuePair<ILogSink, LogLevel>>(_sinks);
            foreach (var s in sinks)
                if (level >= s.Value)
                    s.Key.Log(level, message);
        }
    }
}
