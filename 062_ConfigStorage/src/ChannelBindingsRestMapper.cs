/*
 * Translates a channel's server bindings between the configuration and the REST settings object,
 * in both directions. Reading copies the four server ids stored for the channel in
 * ChannelsBindings. Writing applies only the fields that carry a value, checks each non-empty id
 * against the configured servers, and then validates the stored binding as a whole. Because that
 * final check reads the binding back after every update, it judges the combined result, including
 * fields the request left untouched.
 */
using System;
using Gardalor.ClientServer.Rest.Channels.JsonObjects;
using Gardalor.Config;
using Gardalor.Rest.Exceptions;

internal class ChannelBindingsRestMapper
{
    public RestServerBindingsSettings ToRestServerBindingsSettings(CommonConfig config, Guid channelId)
    {
        var bindings = config.ChannelsBindings[channelId];
        return new RestServerBindingsSettings
        {
            OwnerServerId = bindings.ServerId,
            ReservedServerId = bindings.ReservedServerId,
            ReplicationServerId = bindings.ReplicationServerId,
            VideoAnalyticsServerId = bindings.VideoAnalyticsServerId
        };
    }

    /// <summary>
    /// Each nullable field is a partial update, and null leaves that binding unchanged. Guid.Empty
    /// skips the server lookup for the reserved, replication and analytics fields. For the owner it
    /// is looked up like any other id, so an empty owner id fails here unless it is found by
    /// HasServer.
    /// </summary>
    public void ModifyConfig(CommonConfig config, Guid channelId, RestServerBindingsSettings settings)
    {
        if (settings.OwnerServerId.HasValue)
        {
            if (!config.HasServer(settings.OwnerServerId.Value))
            {
                throw new RestParsingException("value of OwnerServerId is not found in config");
            }

            // When the owner actually changes, the old owner id is recorded before rebinding. If
            // the new id equals the current owner, or the channel has no current server, nothing
            // is recorded.
            SecServer currentServer = config.GetServerByChannel(channelId);

            if (currentServer != null && settings.OwnerServerId.Value != currentServer.Id)
            {
                config.SavePreviousServerForChannel(channelId, currentServer.Id);
            }

            config.BindChannelToServer(channelId, settings.OwnerServerId.Value);
        }

        if (settings.ReservedServerId.HasValue)
        {
            if (settings.ReservedServerId.Value != Guid.Empty && !config.HasServer(settings.ReservedServerId.Value))
            {
                throw new RestParsingException("value of ReservedServerId is not found in config");
            }

            config.BindChannelToReservedServer(channelId, settings.ReservedServerId.Value);
        }

        if (settings.ReplicationServerId.HasValue)
        {
            if (settings.ReplicationServerId.Value != Guid.Empty && !config.HasServer(settings.ReplicationServerId.Value))
            {
                throw new RestParsingException("value of ReplicationServerId is not found in config");
            }

            config.BindChannelToReplicationServer(channelId, settings.ReplicationServerId.Value);
        }

        if (settings.VideoAnalyticsServerId.HasValue)
        {
            if (settings.VideoAnalyticsServerId.Value != Guid.Empty && !config.HasServer(settings.VideoAnalyticsServerId.Value))
            {
                throw new RestParsingException("value of VideoAnalyticsServerId is not found in config");
            }

            config.BindChannelToVideoAnalyticsServer(channelId, settings.VideoAnalyticsServerId.Value);
        }

        // The check runs on the stored binding rather than on the request. For example, a request
        // that sets only ReservedServerId to the current owner's id passes the lookup above but
        // fails in CheckBindings.
        var channelsBinding = config.ChannelsBindings[channelId];

        CheckBindings(channelsBinding, settings);
    }

    /// <summary>
    /// Enforces that the owner is non-empty and differs from each of the other three ids. The other
    /// three are never compared with each other, so reserved and replication may name the same
    /// server. Once the owner is known to be non-empty, an empty reserved, replication or analytics
    /// id can never match it.
    /// </summary>
    private void CheckBindings(ChannelBindings channelsBinding, RestServerBindingsSettings settings)
    {
        if (channelsBinding == null)
        {
            throw new ArgumentNullException("channelsBinding");
        }

        if (channelsBinding.ServerId == Guid.Empty)
        {
            throw new RestParsingException("value of OwnerServerId is empty");
        }

        if (channelsBinding.ServerId == channelsBinding.ReservedServerId)
        {
            throw new RestParsingException("value of OwnerServerId can not be equal to value of ReservedServerId");
        }

        if (channelsBinding.ServerId == channelsBinding.ReplicationServerId)
        {
            throw new RestParsingException("value of OwnerServerId can not be equal to value of ReplicationServerId");
        }

        if (channelsBinding.ServerId == channelsBinding.VideoAnalyticsServerId)
        {
            throw new RestParsingException("value of OwnerServerId can not be equal to value of VideoAnalyticsServerId");
        }
    }
}
