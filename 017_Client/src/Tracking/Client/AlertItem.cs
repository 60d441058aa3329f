using System;
using Gardalor.Analysis.TrackerNS;

namespace Tracking.Client
{
    /// <summary>
    /// An alert the overlay shows: the zone is highlighted and the object boxed for a few seconds after
    /// the alert came, then the item cools down and is dropped.
    /// </summary>
    internal class AlertItem
    {
        private static readonly TimeSpan ShowTime = TimeSpan.FromSeconds(5);

        private readonly DateTime _received;

        public AlertItem(TrackAlertEvent alertEvent)
        {
            Event = alertEvent;
            _received = DateTime.Now;
        }

        public TrackAlertEvent Event { get; }

        public bool IsCooldown => DateTime.Now - _received > ShowTime;
    }
}
