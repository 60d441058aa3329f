/*
 * Internal contract giving index builders per channel Guid, one searcher for all channels,
 * structure saving and per-channel teardown.
 */
using System;
using Gardalor.Analysis.SearchStructures;

internal interface IIndexManager
{
    IObjectIndexBuilder GetIndexBuilder(Guid channelID);

    IndexSearcher GetIndexSearcher();

    void SaveStructures();

    void Destroy(Guid channelID);
}
