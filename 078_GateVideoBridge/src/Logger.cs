using System;
using Gardalor;

namespace Gate.VideoBridge
{
    /// <summary>
    /// The bridge's log: the program's log under the tag GateVideoBridge.
    /// </summary>
    internal static class Logger
    {
        private static readonly IMcLogger Log = AppLog.ForTag("GateVideoBridge");

        public static void Error(Exception exception, string message)
        {
            Log.LogException(exception, message);
        }

        public static void Info(string message)
        {
            Log.LogInfo(message);
        }

        public static void Debug(string message)
        {
            Log.LogDebug(message);
        }
    }
}
