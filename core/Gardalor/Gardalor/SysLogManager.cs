using System;

namespace Gardalor
{
    /// <summary>The system log: warnings and errors of the program.</summary>
    public static class SysLogManager
    {
        public static void Warning(string message)
        {
            LoggerFactory.LogWarning(message);
        }

        public static void Error(Exception exception, string message)
        {
            LoggerFactory.LogException(exception, message);
        }
    }
}
