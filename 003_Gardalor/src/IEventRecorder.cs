/*
 * Records an EventData item against the channel identified by a Guid.
 */
using System;

internal interface IEventRecorder
{
    void RecordEvent(Guid channelId, EventData data);
}
