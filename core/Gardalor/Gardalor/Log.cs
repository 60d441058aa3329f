using System;

namespace Gardalor
{
    /// <summary>Writes errors to the program's log.</summary>
    public static class Log
    {
        public static void Error(Exception exception, string message)
        {
            LoggerFactory.LogException(exception, message);
        }

        public static void LogException(Exception exception, string message)
        {
            LoggerFactory.LogException(exception, message);
        }

        /// <summary>Runs the action; an exception is logged instead of thrown. True when it ran without one.</summary>
        public static bool LogAndIgnoreErrors(Action action)
        {
            return action.LogAndSuppressException();
        }
    }
}
