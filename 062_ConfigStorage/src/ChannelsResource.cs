/*
 * Exposes channel configuration as a REST collection keyed by an optional channel id taken at
 * construction. The empty id selects the whole collection for listing, bulk Post and bulk Put,
 * while a concrete id selects one channel for Get and Delete. Each method works directly on the
 * CommonConfig it is handed. It checks existence through ChannelsConfig and hands all conversion
 * and writes to ChannelBriefMapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.Rest.Exceptions;
using Newtonsoft.Json;
using Gardalor.ClientServer.Rest.Channels.JsonObjects;

internal class ChannelsResource : RestResourceBase
{
    private readonly Guid _channelId;
    private readonly  ChannelBriefMapper _converter;
    
    public ChannelsResource(Guid channelId, ChannelBriefMapper converter)
    {
        _channelId = channelId;
        _converter = converter;
    }

    public override object Get(CommonConfig config)
    {
        if (_channelId == Guid.Empty)
        {
            // A collection read returns brief descriptions, one per secure channel, rather than
            // full channel objects.
            return config.ChannelsConfig.SecChannels.Select(sc => _converter.ToRestChannelDescription(config, sc.Id)).ToList();
        }

        if (config.ChannelsConfig.GetChannel(_channelId) == null)
        {
            throw new RestNotFoundException();
        }

        return _converter.ToRestChannel(config, _channelId);
    }

    public override object Post(CommonConfig config, string requestBody)
    {
        if (_channelId != Guid.Empty)
        {
            throw new RestNotFoundException();
        }

        var channelsData = JsonConvert.DeserializeObject<List<RestChannelDescription>>(requestBody);
        if (!channelsData.Any())
        {
            throw new RestParsingException("no channels to add");
        }

        // Validation runs per item inside the loop, so entries before a rejected one have already
        // been applied through ModifyConfig when the exception propagates.
        foreach (var channel in channelsData)
        {
            // A missing id is filled in here, so the ids returned in RestObjectsCreated include
            // generated ones. For example, posting two channels without ids yields two fresh
            // GUIDs.
            if (channel.Id == Guid.Empty)
            {
                channel.Id = Guid.NewGuid();
            }

            if (config.ChannelsConfig.HasSecChannel(channel.Id))
            {
                throw new RestParsingException("value of Id is incorrect (dublicate in config)");
            }

            if (channel.ServerBindingsSettings == null)
            {
                throw new RestParsingException("value of ServerBindingsSettings is empty");
            }

            _converter.ModifyConfig(config, channel);
        }

        return new RestObjectsCreated(channelsData.Select(channel => channel.Id).ToList()); 
    }

    public override object Put(CommonConfig config, string requestBody)
    {
        if (_channelId != Guid.Empty)
        {
            throw new RestNotFoundException();
        }

        var channelsData = JsonConvert.DeserializeObject<List<RestChannelDescription>>(requestBody);
        if (!channelsData.Any())
        {
            throw new RestParsingException("no channels to modify");
        }

        foreach (var channel in channelsData)
        {
            // Put only updates existing channels. An id not found in the config is rejected rather
            // than created.
            if (config.ChannelsConfig.GetChannel(channel.Id) == null)
            {
                throw new RestParsingException($"value of {nameof(channel.Id)} ({channel.Id}) is incorrect, bacause channel is not found in config");
            }

            _converter.ModifyConfig(config, channel);
        }

        return string.Empty;
    }

    public override void Delete(CommonConfig config)
    {
        // Existence is checked first, so a missing channel yields not found instead of reaching
        // RemoveSecChannel.
        if (config.ChannelsConfig.GetChannel(_channelId) == null)
        {
            throw new RestNotFoundException();
        }

        config.ChannelsConfig.RemoveSecChannel(_channelId);
    }
}
