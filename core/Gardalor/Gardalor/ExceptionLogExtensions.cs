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

        public static void ToLogError(this Exception exception, string message)
        {
            LoggerFactory.LogException(exception, message);
        }
    }
}
