/*
 * Passes a log message when every device is allowed or its driver id is in the allowed Guid set.
 */
using System;

namespace MiteNo
{
	internal class DriverFilter : MessageFilter
	{
		private readonly DriverFilterSettings _filterSettings;

		public DriverFilter(DriverFilterSettings filterSettings)
		{
			_filterSettings = filterSettings;
		}

		public bool VerifyMessage(LogMessage message)
		{
			if (_filterSettings.AllowAllDevices)
				return true;

			// Guid.Parse throws on a null or malformed driver id.
			Guid driverId = Guid.Parse(message.DriverID);
			if (_filterSettings.AllowedDevices.Contains(driverId))
				return true;

			return false;
		}
	}
}
