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

		/// <summary>Logs a failure of the screens' logic (a layout that could not be updated...).</summary>
		public static void LogicTrace(Exception exception, string message)
		{
			LogError(exception, message);
		}

		/// <summary>A named log of the configurator.</summary>
		public static Gardalor.IMcLogger CreateLogger(string name)
		{
			return LoggerFactory.CreateLogger(name);
		}

		public static void Error(Exception exception, string message)
		{
			LogError(exception, message);
		}

		public static void Exception(Exception exception, string message)
		{
			LogError(exception, message);
		}

		/// <summary>Logs an exception that was caught and handled.</summary>
		public static void LogExceptionCatch(Exception exception, string message)
		{
			LogError(exception, message);
		}

		/// <summary>Logs an exception that changes nothing for the user (an icon that can't load...).</summary>
		public static void LogDebugException(Exception exception, string message)
		{
			LogError(exception, message);
		}

		public static void Warning(string message)
		{
			LoggerFactory.LogWarning(message);
		}

		public static void LogException(this Exception exception, string message)
		{
			LogError(exception, message);
		}

		public static void Log(this Exception exception, string message)
		{
			LogError(exception, message);
		}

		/// <summary>The log under the name the licence wizard calls it by.</summary>
		public static class Factory
		{
			public static void Log(Exception exception, string message)
			{
				LogError(exception, message);
			}
		}
	}
}
