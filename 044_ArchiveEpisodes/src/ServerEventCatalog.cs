/*
 * Selects, from an event-description dictionary, the descriptions whose first sub-class name is
 * exactly "EventTree.Server". The selection is set up on first access to ServerEventDescriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.RealTimeFrameProviding;

public class ServerEventCatalog
{
    private readonly Dictionary<Guid, EventDescription> _eventDescriptions;

    private readonly System.Lazy<IEnumerable<EventDescription>> _serverEvents;

    public ServerEventCatalog(Dictionary<Guid, EventDescription> eventDescriptions)
    {
        _eventDescriptions = eventDescriptions;
        // The lazy value is the unevaluated Where query, not a list, so each enumeration re-reads
        // the dictionary and reflects later changes to it. With PublicationOnly, concurrent first
        // accesses may each run the factory, and one result is kept.
        _serverEvents = new Lazy<IEnumerable<EventDescription>>(
            GetServerEventDescriptions,
            System.Threading.LazyThreadSafetyMode.PublicationOnly);
    }

    public IEnumerable<EventDescription> ServerEventDescriptions => _serverEvents.Value;

    private IEnumerable<EventDescription> GetServerEventDescriptions()
    {
        return _eventDescriptions.Values.Where(
            description =>
            {
                // Descriptions with no sub-class names or an empty first name are excluded, and
                // the comparison is case-sensitive.
                var clientModuleName = description.SubClassNames.FirstOrDefault();
                if (String.IsNullOrEmpty(clientModuleName))
                    return false;
                return "EventTree.Server" == clientModuleName;
            });
    }
}
