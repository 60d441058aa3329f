/*
 * Reads stored people-counting totals for one channel from the event archive and builds the event
 * that stores new totals. A read asks for one event of the PeopleCountingEvent type between the
 * earliest time and a given end time. The bool says whether the archive answered: false means try
 * later, and true with a null result means it answered with no event. HasFetchedTotalCount turns
 * true after the first answer and stays true; the analyst uses it to gate writing totals and
 * applying resets.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Analysis.TrackerNS;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;

namespace PeopleCounting3D.Server
{
    internal sealed class DatabaseInteractionAgent
    {
        /// <summary>
        /// Serves as the end time when no reset boundary is given.
        /// </summary>
        private static readonly DateTime MaxDateTime = DateTime.FromBinary(7767064507722145225);

        public bool HasFetchedTotalCount { get; private set; }
        private readonly Guid _channelId;
        private readonly IArchiveEventsReader _archiveEventsReader;
        /// <summary>
        /// Local clock time at construction, used only by the three-second startup guard.
        /// </summary>
        private readonly DateTime _startupTimeLocal;

        public DatabaseInteractionAgent(Guid channelId,
                          IArchiveEventsReader archiveEventsReader)
        {
            _channelId = channelId;
            _archiveEventsReader = archiveEventsReader;
            _startupTimeLocal = DateTime.Now;
            HasFetchedTotalCount = false;
        }

        public PeopleCountingEvent CreateDbEvent(CountingResult totalResult)
        {
            return new PeopleCountingEvent
            {
                InCount = totalResult.InCount,
                OutCount = totalResult.OutCount
            };
        }

        public bool TryReadInitialValuesFromDb(out CountingResult result)
        {
            return TryReadCountingValuesFromDb(MaxDateTime, out result);
        }

        public bool TryReadInitialValuesFromDb(DateTime zeroTime, out CountingResult result)
        {
            return TryReadCountingValuesFromDb(zeroTime, out result);
        }

        private bool TryReadCountingValuesFromDb(DateTime endTime, out CountingResult result)
        {
            //для ускорения запуска VIDEOLOG.exe
            if (_startupTimeLocal + TimeSpan.FromSeconds(3) >= DateTime.Now)
            {
                // Within three seconds of construction no query is made and false is returned, so
                // callers retry on a later update.
                result = null;
                return false;
            }

            var g = typeof(PeopleCountingEvent).GUID;
            //Should not use by reference capture.
            var channelIds = new List<Guid> { _channelId };
            DateTime startTime = DateTime.MinValue;
            var searchParams = new SpecialEventsSearchParams(channelIds.ToSelectedItemsStrict(),
                                                             typeId: g,
                                                             eventCategories: SelectedItems<EventCategories>.CreateAll(),
                                                             startTime: startTime,
                                                             endTime: endTime,
                                                             isReversed: false,
                                                             firstEventIndex: 0,
                                                             maxEventsCount: 1,
                                                             associatedObjectId: null,
                                                             rawQueryOptions: null);

            // A null reader or a null search result also yields false, so the read is retried
            // later.
            FindSpecialEventsResult eventResult = _archiveEventsReader?.FindSpecialEvents(searchParams);
            if (eventResult == null)
            {
                result = null;
                return false;
            }

            // Reached once the archive has answered, even if it held no event.
            HasFetchedTotalCount = true;

            // A null Events array also lands here, because Events?[0] is then null.
            if (eventResult.Events?.Length == 0 || eventResult.Events?[0]?.RawEvent == null)
            {
                result = null;
                return true;
            }

            // The search filtered by this type's GUID, so the raw event is cast to it directly.
            PeopleCountingEvent countingEvent = (PeopleCountingEvent)eventResult.Events[0].RawEvent;
            result = new CountingResult(countingEvent.InCount, countingEvent.OutCount);

            return true;
        }
    }
}
