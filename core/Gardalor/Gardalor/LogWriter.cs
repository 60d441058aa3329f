using System;

namespace Gardalor
{
    /// <summary>The program's log under the form some callers use (LogWriter.Instance.Write).</summary>
    public class LogWriter : ILogWriter
    {
        public static LogWriter Instance { get; } = new LogWriter();

        private readonly IMcLogger _logger;
        private readonly int _maxMessageLength;

        public LogWriter()
        {
        }

        /// <summary>A log of its own name, whose messages are cut to the given length.</summary>
        public LogWriter(string name, int maxMessageLength)
        {
            _logger = LoggerFactory.GetLogger(name);
            _maxMessageLength = maxMessageLength;
        }

        /// <summary>Logs the error with the details after the message.</summary>
        public void LogError(string message, Exception exception, string details)
        {
            string text = string.IsNullOrEmpty(details) ? message : message + " " + details;
            if (_maxMessageLength > 0 && text.Length > _maxMessageLength)
            {
                text = text.Substring(0, _maxMessageLength);
            }
            if (_logger == null)
            {
                Write(exception, text);
                return;
            }
            _logger.LogException(exception, text);
        }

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
