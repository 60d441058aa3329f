using System;
using Gardalor;

namespace FaceRecognition
{
	/// <summary>
	/// The face plug-in's log: the plug-in's Initialize hands it the host's logger; before that
	/// nothing is written.
	/// </summary>
	public static class LogManager
	{
		public static IMcLogger Logger { get; set; }

		public static void LogInfo(string message)
		{
			Logger?.LogInfo(message);
		}

		public static void LogError(string message)
		{
			Logger?.LogError(message);
		}

		public static void LogException(Exception exception, string message)
		{
			Logger?.LogException(exception, message);
		}
	}
}
