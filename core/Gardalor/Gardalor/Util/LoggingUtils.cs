using System;

namespace Gardalor.Util
{
    /// <summary>Writes handled errors to the program's log.</summary>
    public static class LoggingUtils
    {
        public static void LogError(string message)
        {
            LoggerFactory.LogError(message);
        }

        public static void LogException(Exception exception, string message = "")
        {
            LoggerFactory.LogException(exception, message);
        }
    }
}
