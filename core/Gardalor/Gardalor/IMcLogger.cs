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
    }
}
