using System;

namespace Gardalor.Util
{
    /// <summary>Reports errors that are handled where they occur: they are written to the log.</summary>
    public static class ErrorHandler
    {
        public static void HandleError(string message)
        {
            LoggerFactory.LogError(message);
        }

        public static void HandleException(Exception exception, string message)
        {
            LoggerFactory.LogException(exception, message);
        }
    }
}
