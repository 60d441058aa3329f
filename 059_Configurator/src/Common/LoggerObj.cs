using System;
using Gardalor;

namespace Configurator.Common
{
    /// <summary>The configurator's log of handled errors.</summary>
    internal static class LoggerObj
    {
        public static void Error(Exception exception, string message)
        {
            LoggerFactory.LogException(exception, message);
        }
    }
}
