using System;

namespace Gardalor
{
    /// <summary>Writes an exception to the program's error log.</summary>
    public static class ExceptionExtensions
    {
        public static void LogErrorEx(this Exception exception, string message)
        {
            ErrorLogger.LogError(exception, message);
        }
    }
}
