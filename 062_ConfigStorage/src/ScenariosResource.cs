/*
 * Reads and replaces the scenario list of one channel, identified by a non-empty id that must
 * exist in ChannelsConfig. Conversion in both directions goes through ChannelScenarioMapper.
 */
using System;
using System.Collections.Generic;
using Gardalor.Config;
using Persistence.Scenarios.Converters;
using Gardalor.Rest.Exceptions;
using Newtonsoft.Json;
using ConfigStorage.Rest.Configure.Objects.Channels.Scenarios;

internal class ScenariosResource : RestResourceBase
{
    private readonly Guid _channelId;
    private readonly  ChannelScenarioMapper _converter;

    public ScenariosResource(Guid channelId, ChannelScenarioMapper converter)
    {
        _channelId = channelId;
        _converter = converter;
    }

    public override object Get(CommonConfig config)
    {
        // Only a channel-specific path is served. The empty id has no collection view and yields
        // not found.
        if (_channelId == Guid.Empty)
        {
            throw new RestNotFoundException();
        }

        var channel = config.ChannelsConfig.GetChannel(_channelId);
        if (channel == null)
        {
            throw new RestNotFoundException();
        }

        return _converter.ToRestScenarios(channel);
    }

    public override object Put(CommonConfig config, string requestBody)
    {
        if (_channelId == Guid.Empty)
        {
            throw new RestNotFoundException();
        }

        var channel = config.ChannelsConfig.GetChannel(_channelId);
        if (channel == null)
        {
            throw new RestNotFoundException();
        }

        // Unlike the channel and group resources, the whole list goes to the mapper without an
        // emptiness check.
        var scenarios = JsonConvert.DeserializeObject<List<RestScenario>>(requestBody);
        _converter.ModifySecChannel(channel, scenarios);

        return string.Empty;
    }
}
