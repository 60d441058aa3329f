/*
 * A service that lists channel Guids and maps each to a name, title and index, plus
 * default-channel, login, lock, path and host queries.
 */
using System;
using System.Collections.Generic;
using Gardalor;

public interface IChannelRegistry : IService
{
    IEnumerable<Guid> GetChannelIds();

    string GetChannelName(Guid channelId);

    int GetChannelIndex(Guid channelId);

    Guid GetDefaultChannelId();

    bool IsLoginRegistered(string login);

    bool IsRegistryLocked();

    string GetRegistryPath();

    string GetRegistryHost();

    string GetChannelTitle(Guid channelId);
}
