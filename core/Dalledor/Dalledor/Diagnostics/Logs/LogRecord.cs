using System;

namespace Dalledor.Diagnostics.Logs
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warn,
        Error
    }

    /// <summary>One record of a log.</summary>
    public sealed class LogRecord : EventArgs
    {
        public LogRecord(string logName, LogLevel level, string message, Exception exception)
        {
            Time = DateTime.Now;
            LogName = logName;
            Level = level;
            Message = message;
            Exception = exception;
        }

        public DateTime Time { get; }

        public string LogName { get; }

        public LogLevel Level { get; }

        public string Message { get; }

        public Exception Exception { get; }

        public override string ToString()
        {
            var text = $"{Time:HH:mm:ss.fff} {Level,-5} [{LogName}] {Message}";
            return Exception == null ? text : text + Environment.NewLine + Exception;
        }
    }
}
