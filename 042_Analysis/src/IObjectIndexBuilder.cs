/*
 * Contract for pushing abstract indexes tagged with object Guid, timestamp and channel, and
 * reading quick indexes back with those tags through a Try method.
 */
using System;
using System.Collections.Generic;

using Gardalor.Analysis.SearchStructures;

public interface IObjectIndexBuilder
{
    void PushObject(AbstractIndex abstractIndex, Guid objectGuid, DateTime timeStamp, Guid channelId);

    bool TryGetIndexes(ref List<int> quickIndexes, ref Guid objectGuid, ref DateTime timeStamp, ref Guid channelId);
}
