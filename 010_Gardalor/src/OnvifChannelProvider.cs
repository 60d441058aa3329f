/*
 * Decides which channels of the current server can be offered over ONVIF and builds the RTSP
 * address for one of their streams. A channel qualifies when its config is bound to
 * _currentServerId and at least one of its enabled streams uses a format the RTSP server
 * distributes: H264 always, JpegRtp only when MJPEG is enabled. Channel lists are recomputed from
 * the config reader on every call, not cached. CreateStreamUri also relies on the RTSP settings
 * and the password hash fixed at construction.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.Config.CameraStreams;
using Gardalor.ClientServer.Onvif;
using Gardalor.ClientServer.Onvif.ServiceReferences.Schema;
using Gardalor.RealTimeFrameProviding;
using System;
using System.Collections.Generic;
using System.Linq;
using IPAddress = Gardalor.ClientServer.Onvif.ServiceReferences.Schema.IPAddress;
using ChannelFullConfig = Gardalor.Config.ChannelConfig;
using RTSPServerSettings = Gardalor.Config.RtspServerSettings;


internal class OnvifChannelProvider
{
	private readonly IChannelsConfigReader _channelsConfigReader;
	private readonly IRtChannelsProvider _rtChannelsProvider;
	private readonly RTSPServerSettings _rtspServerSettings;
	private readonly string _onvifPasswordHash;
	private readonly ICameraStreamSettingsProvider _cameraStreamSettingsProvider;
	private readonly Guid _currentServerId;

	public OnvifChannelProvider(
		IChannelsConfigReader channelsConfigReader,
		IRtChannelsProvider rtChannelsProvider,
		RTSPServerSettings rtspServerSettings,
		string plainOnvifPassword,
		Guid currentServerId)
	{
		this._channelsConfigReader = channelsConfigReader;
		this._rtspServerSettings = rtspServerSettings;
		this._rtChannelsProvider = rtChannelsProvider;
		// Only the returned hash is kept. It goes into every stream URI as the password value,
		// with the login fixed to onvif.
		this._onvifPasswordHash = MD5Helper.MD5HashWithCheckEmpty(plainOnvifPassword);
		this._cameraStreamSettingsProvider = new CameraStreamSettingsProvider(channelsConfigReader);
		this._currentServerId = currentServerId;
	}

	/// <summary>
	/// The result is lazy, so the configs are read each time it is enumerated.
	/// </summary>
	public IEnumerable<SecChannel> GetOnvifCompatibleSecChannels() =>
		this.GetEnabledSecChannels().Where<SecChannel>(new Func<SecChannel, bool>(this.IsChannelCompatibleWithOnvifServer));

	/// <summary>
	/// The filter runs a separate config scan for each real-time channel.
	/// </summary>
	public IEnumerable<RealTimeCameraChannel> GetOnvifCompatibleRtChannels() =>
		this._rtChannelsProvider.GetAllRealTimeCameraChannels().Where<RealTimeCameraChannel>(rtch => this.IsChannelIdOnvifCompatible(rtch.ChannelId));

	public string CreateStreamUri(string serverAddress, ChannelStreamToken token)
	{
		if (!this._rtspServerSettings.IsEnabled)
			throw new InvalidOperationException("Cannot provide stream URI - RTSP Server disabled");
		SecChannel channel;
		// The || short-circuits, so channel is only used when the lookup found it. The second
		// check scans the configs again and also requires the binding to this server.
		if (!ChannelsConfigReaderExtensions.TryGetChannelDefinition(this._channelsConfigReader, token.ChannelId, out channel) || !this.IsChannelIdOnvifCompatible(channel.Id))
			throw new ArgumentException(string.Format("Cannot provide stream URI - channel for token '{0}' not found", token));
		string uri = string.Format("rtsp://{0}:{1}/rtsp", serverAddress, this._rtspServerSettings.Port) + string.Format("?channelid={0}", token.ChannelId) + "&login=onvif&password=" + this._onvifPasswordHash;
		if (channel.IsSoundOn)
			uri += "&sound=on";
		string streamType = RtspStreamTypeName(token.StreamType);
		uri = uri + "&streamtype=" + streamType;
		return uri;
	}

	/// <summary>
	/// Takes the first config that has this channel id and is bound to this server; if there is
	/// none, the result is false. Unlike GetOnvifCompatibleSecChannels, it does not look at
	/// IsDisabled.
	/// </summary>
	public bool IsChannelIdOnvifCompatible(Guid channelId)
	{
		OnvifChannelProvider.ChannelIdFilter filter = new OnvifChannelProvider.ChannelIdFilter();
		filter.channelId = channelId;
		filter.provider = this;
		ChannelFullConfig config = this._channelsConfigReader.GetAllConfigs().FirstOrDefault<ChannelFullConfig>(new Func<ChannelFullConfig, bool>(filter.MatchesChannel));
		if (config == null)
			return false;
		return this.IsChannelCompatibleWithOnvifServer(config.ChDef);
	}

	/// <summary>
	/// Every format other than H264, and JpegRtp with MJPEG enabled, gives false. Being virtual, a
	/// subclass can change this rule, and the compatibility checks follow it.
	/// </summary>
	public virtual bool IsVideoStreamFormatDistributionSupported(VideoStreamFormats videoStreamFormat) =>
		videoStreamFormat == VideoStreamFormats.H264 || this._rtspServerSettings.IsMjpegEnabled && videoStreamFormat == VideoStreamFormats.JpegRtp;

	/// <summary>
	/// Returns true at the first enabled stream whose configured format is supported, so a channel
	/// with no enabled streams never qualifies. StreamsSettings is indexed by each enabled type, so
	/// every enabled type needs an entry there.
	/// </summary>
	private bool IsChannelCompatibleWithOnvifServer(SecChannel channelDefinition)
	{
		foreach (StreamTypes enabledStreamType in this._cameraStreamSettingsProvider.GetEnabledStreamTypes(channelDefinition.Id))
		{
			VideoStreamFormats streamFormat = channelDefinition.StreamsSettings[enabledStreamType].Parameters.StreamFormat;
			if (this.IsVideoStreamFormatDistributionSupported(streamFormat))
				return true;
		}
		return false;
	}

	private IEnumerable<SecChannel> GetEnabledSecChannels() => this._channelsConfigReader.GetAllConfigs().Where<
		ChannelFullConfig>((x => x.Bindings.ServerId == this._currentServerId && !x.ChDef.IsDisabled))
		.Select<ChannelFullConfig, SecChannel>((x => x.ChDef));

	// The stream's name as the RTSP server reads it (RtspConnectionParameters); StreamTypes names each
	// stream several ways, so the enum's own name is not one it reads.
	private static string RtspStreamTypeName(StreamTypes streamType)
	{
		switch (streamType)
		{
			case StreamTypes.AlternativeStream: return "alternative";
			case StreamTypes.SecondAlternativeStream: return "secondalternative";
			case StreamTypes.ThirdAlternativeStream: return "thirdalternative";
			default: return "main";
		}
	}

	/// <summary>
	/// Carries the id and the provider for the predicate that IsChannelIdOnvifCompatible passes to
	/// FirstOrDefault. A config matches only when both the channel id and the server binding agree.
	/// </summary>
	private sealed class ChannelIdFilter
	{
		public Guid channelId;
		public OnvifChannelProvider provider;

		public ChannelIdFilter()
		{
		}

		internal bool MatchesChannel(ChannelFullConfig channel) =>
			channel.ChDef.Id == this.channelId && channel.Bindings.ServerId == this.provider._currentServerId;
	}
}
