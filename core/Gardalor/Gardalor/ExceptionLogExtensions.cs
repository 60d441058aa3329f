using System;

namespace Gardalor
{
    /// <summary>Writes an exception to the program's log with a note of what was being done.</summary>
    public static class ExceptionLogExtensions
    {
        public static void SaveInLog(this Exception exception, string message)
        {
            LoggerFactory.LogException(exception, message);
        }

        /// <summary>Notes a failure that changes nothing for the user: the message and the exception's text, not as an error.</summary>
        public static void LogErrorAsInformation(this Exception exception, string message)
        {
            LoggerFactory.LogMessage(message + ": " + exception);
        }

        public static void ToLogError(this Exception exception, string message)
        {
            LoggerFactory.LogException(exception, message);
        }
    }
}
