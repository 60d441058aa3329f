/*
 * Carries one channel's Guid together with the list of recognized-plate events used to build a
 * scheduled report.
 */
using AutoVPRSPlugin;
using System;
using System.Collections.Generic;

namespace PlateRecognition
{
	public sealed class PlateScheduledReportData
	{
		/// <summary>
		/// The events list is kept as given, not copied.
		/// </summary>
		public PlateScheduledReportData(Guid channelId, List<PlateRecognizedEvent> eventsList)
		{
			EventsList = eventsList;
			ChannelId = channelId;
		}
		public List<PlateRecognizedEvent> EventsList { get; }
		public Guid ChannelId { get; }
	}
}
