/*
 * Keeps one shared client and event streamer per settings value, guarded by a lock so concurrent
 * callers get the same streamer. A call with settings that differ by Equals, or a call made while
 * no streamer is cached, replaces both.
 */
namespace MiteNo
{
	internal static class RusGuardClientHolder
	{
		private static readonly object ClientLocker = new object();
		private static RusGuardGeneralSettings _cachedSettings;

		private static RusGuardSessionEventStreamer _cachedReader;
		private static RusGuardClient _cachedClient;

		public static RusGuardSessionEventStreamer GetEventStreamer(RusGuardGeneralSettings settings, Gardalor.IMcLogger logger)
		{
			lock (ClientLocker)
			{
				if (_cachedSettings == null || _cachedSettings.Equals(settings) == false)
				{
					_cachedSettings = settings;
					return CreateNewReader(settings, logger);
				}
				else
				{
					if (_cachedReader != null)
						return _cachedReader;
				}

				return CreateNewReader(settings, logger);
			}
		}

		/// <summary>
		/// Disposes the old streamer before its client, because the streamer's Dispose disconnects
		/// through that client.
		/// </summary>
		private static RusGuardSessionEventStreamer CreateNewReader(RusGuardGeneralSettings settings, Gardalor.IMcLogger logger)
		{
			if (_cachedReader != null)
				_cachedReader.Dispose();

			if (_cachedClient != null)
				_cachedClient.Dispose();


			_cachedClient = RusGuardClient.CreateClient(settings);
			_cachedReader = new RusGuardSessionEventStreamer(_cachedClient, logger);

			return _cachedReader;
		}
	}
}
