/*
 * Runs every alert rule on one trajectory, in the order the factory created them, and concatenates
 * their events into a single list.
 */
using System.Collections.Generic;
using Gardalor.RealTimeFrameProviding;
using CommonTools.Algorithms.Tracking;
using Tracking.Common;

internal class TrackingAnalystBody
{
	private readonly List<AlertZoneRule> _alertsProcessors;

	public TrackingAnalystBody(TrackingChannelSettings settings, bool useAdvancedTracking)
	{
		_alertsProcessors = ProcessorFactory.CreateRules(settings, useAdvancedTracking);
	}

	public IEnumerable<RawEvent> Process(Trajectory trajectory)
	{
		var events = new List<RawEvent>();
		foreach (var alertProcessor in _alertsProcessors)
		{
			var eventDatas = alertProcessor.Process(trajectory);
			events.AddRange(eventDatas);
		}

		return events;
	}
}
