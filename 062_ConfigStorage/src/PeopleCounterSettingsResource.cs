/*
 * Reads and replaces the people counter settings of one channel. The channel must be addressed by
 * a non-empty id that exists in ChannelsConfig, and PeopleCounterSettingsMapper converts in both
 * directions.
 */
using System;
using Gardalor.Config;
using Gardalor.Rest.Exceptions;
using Newtonsoft.Json;
using ConfigStorage.Rest.Configure.Objects.Channels.PeopleCounting;

internal class PeopleCounterSettingsResource : RestResourceBase
{
    private readonly Guid _channelId;
    private readonly   PeopleCounterSettingsMapper _converter;

    public PeopleCounterSettingsResource(Guid channelId, PeopleCounterSettingsMapper converter)
    {
        _channelId = channelId;
        _converter = converter;
    }

    public override object Get(CommonConfig config)
    {
        if(_channelId == Guid.Empty)
        {
            throw new RestNotFoundException();
        }

        // Get and Put resolve the channel the same way, so the collection path and unknown ids
        // both yield not found.
        var channel = config.ChannelsConfig.GetChannel(_channelId);
         if (channel == null)
        {
            throw new RestNotFoundException();
        }

        return _converter.ToRestPeopleCounterSettings(channel);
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

        // The body holds a single settings object, which ModifySecChannel applies to the resolved
        // channel. Put then returns an empty string.
        var settings = JsonConvert.DeserializeObject<RestPeopleCounterSettings>(requestBody);
        _converter.ModifySecChannel(channel, settings);

        return string.Empty;
    }
}
