using System;
using Gardalor;

namespace GardalorServer
{
    /// <summary>
    /// The log of the server's Windows service and its installer.
    /// </summary>
    internal static class ServiceLog
    {
        public static void LogError(Exception exception, string message)
        {
            LoggerFactory.GetLogger("Service").LogException(exception, message);
        }
    }
}
