using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Dalledor.Diagnostics.Logs
{
    /// <summary>
    /// Hands out the named logs. Every record goes to the subscribers of <see cref="Record"/> and to
    /// <see cref="System.Diagnostics.Trace"/>.
    /// </summary>
    public static class LogManager
    {
        private static readonly ConcurrentDictionary<string, ILog> Logs = new ConcurrentDictionary<string, ILog>();

        /// <summary>Raised for every record written to any log.</summary>
        public static event EventHandler<LogRecord> Record;

        public static ILog GetLog(Type type) => GetLog(type.FullName);

        public static ILog GetLog(string name) => Logs.GetOrAdd(name, n => new Log(n));

        /// <summary>The log named after the class that calls this.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILog GetCurrentClassLog()
        {
            var type = new StackFrame(1, false).GetMethod()?.DeclaringType;
            return GetLog(type?.FullName ?? "Default");
        }

        internal static void Write(LogRecord record)
        {
            Trace.WriteLine(record.ToString());
            Record?.Invoke(null, record);
        }

        private sealed class Log : ILog
        {
            public Log(string name)
            {
                Name = name;
            }

            public string Name { get; }

            public void Debug(string message, Exception exception = null) => Write(new LogRecord(Name, LogLevel.Debug, message, exception));

            public void DebugFormat(string format, params object[] args) => Debug(string.Format(format, args));

            public void Info(string message, Exception exception = null) => Write(new LogRecord(Name, LogLevel.Info, message, exception));

            public void Warn(string message, Exception exception = null) => Write(new LogRecord(Name, LogLevel.Warn, message, exception));

            public void Error(string message, Exception exception = null) => Write(new LogRecord(Name, LogLevel.Error, message, exception));
        }
    }
}
