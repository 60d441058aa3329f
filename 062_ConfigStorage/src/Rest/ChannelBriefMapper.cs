using System;
using Gardalor.Config;
using Gardalor.ClientServer.Rest.Channels.JsonObjects;
using Gardalor.Rest.Exceptions;

/// <summary>
/// Maps channels between the config and /configure/channels: the list, one channel with its camera
/// connection, and a channel added or changed by a request (its bindings by ChannelBindingsRestMapper,
/// its connection by SecChannelSettingsMapper, which checks it against the camera model).
/// </summary>
internal class ChannelBriefMapper
{
    private readonly ISecChannelSettingsMapper _settingsMapper;
    private readonly ChannelBindingsRestMapper _bindingsMapper = new ChannelBindingsRestMapper();

    public ChannelBriefMapper(ConfigProvider2 configProvider)
    {
        _settingsMapper = new SecChannelSettingsMapper(configProvider);
    }

    public RestChannelBriefDescription ToRestChannelBriefDescription(CommonConfig config, Guid channelId)
    {
        SecChannel channel = config.ChannelsConfig.GetChannel(channelId);
        return new RestChannelBriefDescription { Id = channel.Id, Name = channel.Name };
    }

    public RestChannelDescription ToRestChannelDescription(CommonConfig config, Guid channelId)
    {
        SecChannel channel = config.ChannelsConfig.GetChannel(channelId);
        return new RestChannelDescription
        {
            Id = channel.Id,
            Name = channel.Name,
            Enabled = !channel.IsDisabled,
            ServerBindingsSettings = config.ChannelsBindings.ContainsKey(channelId) ? _bindingsMapper.ToRestServerBindingsSettings(config, channelId) : null
        };
    }

    /// <summary>The channel with its camera connection (no password).</summary>
    public RestChannelDescription ToRestChannel(CommonConfig config, Guid channelId)
    {
        RestChannelDescription description = ToRestChannelDescription(config, channelId);
        SecChannel channel = config.ChannelsConfig.GetChannel(channelId);
        description.ConnectionSettings = new RestConnectionSettings
        {
            ModelId = channel.DevTypeId,
            Hostname = channel.Ip,
            Login = channel.Login,
            Ipv6Enabled = channel.IsIpv6Enabled,
            SoundReceivingEnabled = channel.IsSoundOn,
            SoundVolume = channel.SoundVolume,
            PtzEnabled = channel.IsPTZ,
            IsSecureConnectionEnabled = channel.IsSecureConnectionEnabled,
            MultiChannelServerEnabled = channel.IsMultiChannelServer,
            MultiChannelServerChannelNum = channel.ChannelNum
        };
        return description;
    }

    /// <summary>Adds the channel at the root of the tree when the config has none of its id, else changes it.</summary>
    public void ModifyConfig(CommonConfig config, RestChannelDescription restChannel)
    {
        SecChannel channel = config.ChannelsConfig.GetChannel(restChannel.Id);
        if (channel == null)
        {
            if (string.IsNullOrWhiteSpace(restChannel.Name))
            {
                throw new RestParsingException("value of Name is empty");
            }
            channel = new SecChannel { Id = restChannel.Id };
            config.ChannelsConfig.AddChannel(config.ChannelsConfig.RootSecObject, channel);
            config.NotifyChannelsConfigChanged();
        }
        if (restChannel.Name != null)
        {
            channel.Name = restChannel.Name;
        }
        if (restChannel.Enabled.HasValue)
        {
            channel.IsDisabled = !restChannel.Enabled.Value;
        }
        if (restChannel.ConnectionSettings != null)
        {
            _settingsMapper.ModifySecChannel(channel, restChannel.ConnectionSettings);
        }
        if (restChannel.ServerBindingsSettings != null)
        {
            _bindingsMapper.ModifyConfig(config, channel.Id, restChannel.ServerBindingsSettings);
        }
    }
}
