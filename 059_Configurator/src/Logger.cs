using System;

namespace Configurator
{
	/// <summary>The configurator's log; exceptions can also log themselves through it.</summary>
	internal static class Logger
	{
		public static void LogError(Exception exception, string message)
		{
			LoggerFactory.LogException(exception, message);
		}

		public static void LogException(this Exception exception, string message)
		{
			LogError(exception, message);
		}

		public static void Log(this Exception exception, string message)
		{
			LogError(exception, message);
		}
	}
}
