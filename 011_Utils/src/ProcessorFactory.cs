/*
 * Turns a channel's alert list into rule objects, one per alert and in list order, choosing each
 * rule class from the alert's type. TrackingAnalystBody holds the result and runs the rules on
 * every trajectory.
 */
using System.Collections.Generic;
using CommonTools.Algorithms.Tracking;
using Tracking.Common;

internal static class ProcessorFactory
{
	private static AlertZoneRule CreateProcessor(TrackingAlertZone settings,
		bool useAdvancedTracking)
	{
		AlertZoneRule zoneProcessor;
		// Any type other than LineIntersection or LongTimeZoneMoving is handled as a zone rule.
		switch (settings.Type)
		{
			case AlertZoneType.LineIntersection:
				zoneProcessor = new LineCrossRule(settings, useAdvancedTracking);
				break;
			case AlertZoneType.LongTimeZoneMoving:
				zoneProcessor = new DwellRule(settings, useAdvancedTracking);
				break;
			default:
				zoneProcessor = new ZoneEventGenerator(settings, useAdvancedTracking);
				break;
		}

		return zoneProcessor;
	}

	/// <summary>
	/// A LineIntersection alert without exactly two points makes this throw, so no rules are
	/// returned.
	/// </summary>
	public static List<AlertZoneRule> CreateRules(TrackingChannelSettings settings, bool useAdvancedTracking)
	{
		var processors = new List<AlertZoneRule>();
		foreach (var alertZone in settings.Alerts)
		{
			var processor = CreateProcessor(alertZone, useAdvancedTracking);
			if (processor != null)
				processors.Add(processor);
		}
		return processors;
	}
}
