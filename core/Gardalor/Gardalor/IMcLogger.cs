using System;

namespace Gardalor
{
    /// <summary>
    /// A named source in the program's log.
    /// </summary>
    public interface IMcLogger
    {
        void LogInfo(string message);

        void LogDebug(string message);

        void LogError(string message);

        void LogException(Exception exception, string message);

        /// <summary>
        /// An exception that is expected and handled, logged at info level.
        /// </summary>
        void LogInfoException(Exception exception, string message);

        /// <summary>
        /// An exception that is expected and handled, logged at debug level.
        /// </summary>
        void LogDebugException(Exception exception, string message);
    }
}
