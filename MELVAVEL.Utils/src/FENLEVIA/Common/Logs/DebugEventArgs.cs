/*
 * Carries one log message and its level to DebugEventHandler subscribers. The one-argument
 * constructor sets the level to Debug, the first LogLevel.
 */
using System;

namespace FENLEVIA.Common.Logs
{
    public delegate void DebugEventHandler(object sender, DebugEventArgs e);

    public class DebugEventArgs : EventArgs
    {
        public DebugEventArgs(string message)
            : this(message, LogLevel.Debug)
        {
        }

        public DebugEventArgs(string message, LogLevel logLevel)
        {
            Message = message;
            LogLevel = logLevel;
        }

        public string Message { get; }

        public LogLevel LogLevel { get; }
    }
}
