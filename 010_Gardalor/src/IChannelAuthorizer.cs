/*
 * Resolves channels by id or index, checks a login and password for a user, and tests per-user
 * channel access.
 */
using System;
using Gardalor;
using Gardalor.Config;

internal interface IChannelAuthorizer
{
    IChannelDescription FindChannel(Guid channelId);
    IChannelDescription FindChannelByIndex(int videoIndex);
    User TryGetAuthorizedUser(string login, string password);
    bool IsChannelForbidden(User user, Guid channelId, bool isArchiveMode);
}
