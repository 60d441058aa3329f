/*
 * Lists tracking items and opens a named session over a queue connection.
 */
using System.Collections.Generic;

public interface ITrackingService
{
    IEnumerable<TrackingItem> GetItems();
    ITrackerSession OpenTrackingSession(string name, IQueueConnection connection);
}
