using System;

namespace Gardalor
{
    /// <summary>The program's log under the form some callers use (LogWriter.Instance.Write).</summary>
    public class LogWriter : ILogWriter
    {
        public static LogWriter Instance { get; } = new LogWriter();

        public void Write(string message)
        {
            LoggerFactory.LogError(message);
        }

        public void Write(Exception exception, string message)
        {
            LoggerFactory.LogException(exception, message);
        }
    }
}
