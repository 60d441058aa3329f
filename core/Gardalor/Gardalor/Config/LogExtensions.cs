using System;

namespace Gardalor.Config
{
    /// <summary>Log calls under the names some of the configurator's callers use.</summary>
    public static class LogExtensions
    {
        /// <summary>ExceptionLogExtensions.ToLogError.</summary>
        public static void _LogError(this Exception exception, string message)
        {
            exception.ToLogError(message);
        }

        /// <summary>A state the program can't go on from: the message is logged and thrown.</summary>
        public static void _FailFast(this string message)
        {
            LoggerFactory.LogError(message);
            throw new GardalorException(message);
        }
    }
}
