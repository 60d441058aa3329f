using System;
using System.Collections.Generic;
using FaceRecognition.Common;
using Gardalor.RealTimeFrameProviding;

namespace FaceRecognition.Client.Report
{
    /// <summary>
    /// One read of the face report: the events read, those that passed the filters with their
    /// database records, and for a search by face whether events are left and the interval the
    /// search stopped at (UTC).
    /// </summary>
    internal class FaceReportArchiveEvents
    {
        public FaceReportArchiveEvents(List<IArchiveEvent> eventsList, List<Tuple<IArchiveEvent, FaceRecord>> eventsFilteredList,
            bool areIndexSearchEventsLeft = false, DateTime lastIntervalStartUtc = default(DateTime), DateTime lastIntervalEndUtc = default(DateTime))
        {
            EventsList = eventsList;
            EventsFilteredList = eventsFilteredList;
            AreIndexSearchEventsLeft = areIndexSearchEventsLeft;
            LastIntervalStartUtc = lastIntervalStartUtc;
            LastIntervalEndUtc = lastIntervalEndUtc;
        }

        public List<IArchiveEvent> EventsList { get; }

        public List<Tuple<IArchiveEvent, FaceRecord>> EventsFilteredList { get; }

        public bool AreIndexSearchEventsLeft { get; }

        public DateTime LastIntervalStartUtc { get; }

        public DateTime LastIntervalEndUtc { get; }
    }
}
