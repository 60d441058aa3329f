using System;
using Gardalor.Config;
using Gardalor.Rest.Exceptions;
using Newtonsoft.Json;

/// <summary>
/// A channel's analytics of one licensed kind under /configure/channels/{id}/...: GET tells whether the
/// channel runs it, PUT {"Enabled": true|false} attaches or detaches its analyst.
/// </summary>
internal abstract class ChannelAnalystResource : RestResourceBase
{
    private readonly Guid _channelId;
    private readonly Guid _analystId;

    protected ChannelAnalystResource(Guid channelId, CountedLicElements element)
    {
        _channelId = channelId;
        _analystId = LicenseCheckHelper.GetLicElementAnalyticId(element);
    }

    public override object Get(CommonConfig config)
    {
        return new RestAnalystSettings { Enabled = GetChannel(config).AttachedAnalysts.Contains(_analystId) };
    }

    public override object Put(CommonConfig config, string requestBody)
    {
        SecChannel channel = GetChannel(config);
        var settings = JsonConvert.DeserializeObject<RestAnalystSettings>(requestBody);
        if (settings == null || !settings.Enabled.HasValue)
        {
            throw new RestParsingException("value of Enabled is empty");
        }
        channel.AttachedAnalysts.Remove(_analystId);
        if (settings.Enabled.Value)
        {
            channel.AttachedAnalysts.Add(_analystId);
        }
        return string.Empty;
    }

    private SecChannel GetChannel(CommonConfig config)
    {
        SecChannel channel = _channelId == Guid.Empty ? null : config.ChannelsConfig.GetChannel(_channelId);
        if (channel == null)
        {
            throw new RestNotFoundException();
        }
        return channel;
    }
}
