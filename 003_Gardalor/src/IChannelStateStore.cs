/*
 * Keeps ArchiveChannel states per Guid and returns them as a read-only collection.
 */
using System;
using System.Collections.ObjectModel;

internal interface IChannelStateStore
{
    void SetChannelState(Guid id, ArchiveChannel channel);
    void RemoveChannelState(Guid id, ArchiveChannel channel);
    ReadOnlyCollection<ArchiveChannel> GetChannelStates(Guid id);
}
