/*
 * Combines the message-type, employee and driver filters built from one channel's settings into a
 * single check that passes a message only when all three pass.
 */
using System.Collections.Generic;

namespace MiteNo
{
	internal class EventMessageFilter : MessageFilter
	{
		private readonly List<MessageFilter> _filters =  new List<MessageFilter>();

		public EventMessageFilter(RusGuardChannelSettings channelSettings)
		{
			var typeFilter = new MsgTypeFilter(channelSettings.MsgTypeFilterSettings);
			_filters.Add(typeFilter);

			var employeeFilter = new EmployeeFilter(channelSettings.EmployeeFilterSettings);
			_filters.Add(employeeFilter);

			var driverFilter = new DriverFilter(channelSettings.DriverFilterSettings);
			_filters.Add(driverFilter);
		}

		public bool VerifyMessage(LogMessage message)
		{
			// Stops at the first rejecting filter, so later filters, and their Guid parsing, are
			// skipped.
			foreach (MessageFilter filter in _filters)
			{
				if (filter.VerifyMessage(message) == false)
					return false;
			}

			return true;
		}
	}
}
