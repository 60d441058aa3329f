/*
 * Removes from an event-description dictionary the event types a user group may not see. The
 * constructor indexes event types by the source ids in their EventSourceAttribute, so each
 * analytic module id maps to its event types. RemoveForbiddenEventsForUserGroup then deletes the
 * entries for the group's forbidden modules. Depending on the group's flags, it also deletes the
 * archive-mark and episode events. The dictionary passed in is changed in place, so every holder
 * of it sees the removals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;


public class ForbiddenEventFilter
{
    private readonly Dictionary<Guid, EventDescription> _eventDescriptions;
    private readonly Dictionary<Guid, List<Guid>> _moduleToEventTypeIds = new Dictionary<Guid, List<Guid>>();

    public ForbiddenEventFilter(Dictionary<Guid, EventDescription> eventDescriptions)
    {
        _eventDescriptions = eventDescriptions;

        ConstructModulesToEventTypeMap(eventDescriptions);
    }

    public void RemoveForbiddenEventsForUserGroup(UserGroup group)
    {
        RemoveForbiddenModuleEvents(group.ForbiddenAnaliticModules);
        RemoveForbiddenSystemEvents(group);
    }

    private void RemoveForbiddenModuleEvents(IReadOnlyCollection<Guid> forbiddenModules)
    {
        // A group with no forbidden modules leaves the dictionary untouched.
        if (forbiddenModules.Count == 0 || _eventDescriptions == null) return;

        foreach (var moduleId in forbiddenModules)
        {
            List<Guid> eventTypeIdsForModule;

            // A module id that no event type names as its source is skipped.
            if (_moduleToEventTypeIds.TryGetValue(moduleId, out eventTypeIdsForModule))
            {
                foreach (var eventTypeId in eventTypeIdsForModule)
                {
                    if (_eventDescriptions.ContainsKey(eventTypeId))
                        _eventDescriptions.Remove(eventTypeId);
                }
            }
        }
    }
    private void RemoveForbiddenSystemEvents(UserGroup group)
    {
        if (!group.CanAccessArchiveMarks)
        {
            // Entries are keyed by the GUID of the event's .NET type, so typeof(...).GUID yields
            // the dictionary key.
            var archiveMarkId = typeof(ArchiveMarkEvent).GUID;
            if (_eventDescriptions.ContainsKey(archiveMarkId))
                _eventDescriptions.Remove(archiveMarkId);
        }

        if (!group.CanAccessArchiveEpisodes)
        {
            var uploadCompletedId = typeof(EpisodeUploadCompletedEvent).GUID;
            var uploadFailedId = typeof(EpisodeUploadFailedEvent).GUID;
            var episodeCreatedId = typeof(EpisodeCreatedEvent).GUID;
            // Dictionary.Remove returns false on a missing key rather than throwing, so no
            // ContainsKey check is needed.
            _eventDescriptions.Remove(uploadCompletedId);
            _eventDescriptions.Remove(uploadFailedId);
            _eventDescriptions.Remove(episodeCreatedId);
        }
    }
    private void ConstructModulesToEventTypeMap(Dictionary<Guid, EventDescription> eventDescriptions)
    {
        foreach (var eventTypeId in eventDescriptions.Keys)
        {
            // An event type carrying several EventSourceAttribute instances is listed under each
            // source id. For example, an event with sources A and B lands in both lists and is
            // removed if either A or B is forbidden.
            var customAttributes = eventDescriptions[eventTypeId].EventType.GetCustomAttributes(typeof(EventSourceAttribute)).ToList();
            foreach (EventSourceAttribute attribute in customAttributes)
            {
                var moduleId = attribute.SourceId;
                if (_moduleToEventTypeIds.ContainsKey(moduleId))
                    _moduleToEventTypeIds[moduleId].Add(eventTypeId);
                else
                {
                    _moduleToEventTypeIds.Add(moduleId, new List<Guid> { eventTypeId });
                }
            }
        }
    }

}
