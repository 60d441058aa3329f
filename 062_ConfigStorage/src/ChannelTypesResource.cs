/*
 * Serves the read-only list of channel types. Only the collection path answers, and Get returns
 * what the provider reports without reading the config it is given.
 */
using System;
using Gardalor.Config;
using Gardalor.Rest.Exceptions;

internal class ChannelTypesResource : RestResourceBase
{
    private readonly Guid _channelTypeId;
    private readonly ChannelTypeInfoProvider _provider;

    public ChannelTypesResource(Guid channelTypeId, ChannelTypeInfoProvider provider)
    {
        _channelTypeId = channelTypeId;
        _provider = provider;
    }

    public override object Get(CommonConfig config)
    {
        // A specific type id cannot be addressed, so any non-empty id yields not found.
        if (_channelTypeId != Guid.Empty)
        {
            throw new RestNotFoundException();
        }

        return _provider.GetChannelTypes();
    }
}
