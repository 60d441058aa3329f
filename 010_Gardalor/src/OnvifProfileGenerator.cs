/*
 * Builds the ONVIF media, receiver and analytics objects for a channel stream from the channel's
 * config, live metrics from ChannelMetricsProvider, and OnvifChannelProvider. Every object for one
 * channel stream takes its token from ChannelStreamToken.ToString and its name from
 * GetConfigurationName. A profile and its video and audio configurations therefore share one token
 * and the name "<channel name>_<stream name>". Video resolution, bitrate, GOV length and frame
 * rate are fetched anew on each call, while audio settings are fixed. Analytics objects are keyed
 * by the analytic's Guid and refer to the analysis stream of each compatible channel with that
 * analytic attached.
 */
using System;
using IPAddress = Gardalor.ClientServer.Onvif.ServiceReferences.Schema.IPAddress;
using Gardalor.Config;
using Gardalor.IpDevices;
using Gardalor.ClientServer.Onvif.ServiceReferences.Receiver;
using Gardalor.ClientServer.Onvif.ServiceReferences.Schema;
using Gardalor.RealTimeFrameProviding;
using System.Collections.Generic;
using System.Linq;


internal class OnvifProfileGenerator
{
	private readonly ChannelMetricsProvider _channelMetricsProvider;
	private readonly OnvifChannelProvider _onvifChannelProvider;

	public OnvifProfileGenerator(ChannelMetricsProvider channelMetricsProvider, OnvifChannelProvider onvifChannelProvider)
	{
		this._channelMetricsProvider = channelMetricsProvider;
		this._onvifChannelProvider = onvifChannelProvider;
	}

	/// <summary>
	/// Audio configurations are added only when the channel has sound on, which matches the
	/// &amp;sound=on switch in CreateStreamUri; otherwise the profile's audio fields stay unset.
	/// Each video generator queries its own metrics, so the resolution is fetched twice per
	/// profile.
	/// </summary>
	public Profile GenerateProfile(SecChannel channelDefinition, ChannelStreamToken token)
	{
		VideoSourceConfiguration sourceConfiguration = this.GenerateVideoSourceConfiguration(channelDefinition, token);
		VideoEncoderConfiguration encoderConfiguration = this.GenerateVideoEncoderConfiguration(channelDefinition, token);
		string configurationName = OnvifProfileGenerator.GetConfigurationName(channelDefinition.Name, token);
		Profile profile = new Profile()
		{
			Name = configurationName,
			token = token.ToString(),
			@fixed = true,
			fixedSpecified = true,
			VideoSourceConfiguration = sourceConfiguration,
			VideoEncoderConfiguration = encoderConfiguration
		};
		if (channelDefinition.IsSoundOn)
		{
			AudioSourceConfiguration sourceConfiguration1 = this.GenerateAudioSourceConfiguration(channelDefinition, token);
			AudioEncoderConfiguration encoderConfiguration1 = this.GenerateAudioEncoderConfiguration(channelDefinition, token);
			profile.AudioSourceConfiguration = sourceConfiguration1;
			profile.AudioEncoderConfiguration = encoderConfiguration1;
		}
		return profile;
	}

	public VideoSourceConfiguration GenerateVideoSourceConfiguration(SecChannel channelDefinition, ChannelStreamToken token)
	{
		// The token's stream type is converted to a ChannelStreamTypes for the metrics lookup. The
		// bounds set only width and height and leave x and y unset.
		ChannelStreamTypes channelStreamType = token.StreamType.ToVideoChannelStreamType();
		Resolution resolution = this._channelMetricsProvider.GetResolution(channelDefinition.Id, channelStreamType);
		IntRectangle intRectangle = new IntRectangle()
		{
			height = resolution.Height,
			width = resolution.Width
		};
		string configurationName = OnvifProfileGenerator.GetConfigurationName(channelDefinition.Name, token);
		// SourceToken is the channel id alone, so all streams of a channel name the same source,
		// while token still tells the streams apart.
		return new VideoSourceConfiguration()
		{
			Name = configurationName,
			token = token.ToString(),
			SourceToken = channelDefinition.Id.ToString(),
			UseCount = 1,
			Bounds = intRectangle
		};
	}

	/// <summary>
	/// Frame rate and bitrate become the rate-control limits, and EncodingInterval is always 1.
	/// </summary>
	public VideoEncoderConfiguration GenerateVideoEncoderConfiguration(SecChannel channelDefinition, ChannelStreamToken token)
	{
		ChannelStreamTypes channelStreamType = token.StreamType.ToVideoChannelStreamType();
		Resolution resolution = this._channelMetricsProvider.GetResolution(channelDefinition.Id, channelStreamType);
		int bitrate = this._channelMetricsProvider.GetBitrate(channelDefinition.Id, channelStreamType);
		int govLength = this._channelMetricsProvider.GetGovLength(channelDefinition.Id, channelStreamType);
		int fps = this._channelMetricsProvider.GetFrameRate(channelDefinition.Id, channelStreamType);
		VideoResolution videoResolution = new VideoResolution()
		{
			Width = resolution.Width,
			Height = resolution.Height
		};
		VideoRateControl videoRateControl = new VideoRateControl()
		{
			BitrateLimit = bitrate,
			EncodingInterval = 1,
			FrameRateLimit = fps
		};
		string configurationName = OnvifProfileGenerator.GetConfigurationName(channelDefinition.Name, token);
		// The encoding follows the configured format: JpegRtp becomes JPEG, and every other format
		// becomes H264. Example: a JpegRtp stream yields JPEG with no H264 block, so the GOV
		// length read above is not written anywhere.
		VideoEncoding videoEncoding = channelDefinition.StreamsSettings[token.StreamType]
			.Parameters.StreamFormat == VideoStreamFormats.JpegRtp ? VideoEncoding.JPEG : VideoEncoding.H264;
		// Quality, the session timeout "PT0S" (a zero ISO 8601 duration) and the all-zero
		// multicast address are fixed values, not read from the channel.
		VideoEncoderConfiguration encoderConfiguration = new VideoEncoderConfiguration()
		{
			token = token.ToString(),
			Name = configurationName,
			UseCount = 1,
			Resolution = videoResolution,
			Encoding = videoEncoding,
			Quality = 5f,
			RateControl = videoRateControl,
			SessionTimeout = "PT0S",
			Multicast = new MulticastConfiguration()
			{
				Address = new IPAddress()
				{
					IPv4Address = "0.0.0.0"
				}
			}
		};
		// Only H264 output carries an H264 block, holding the GOV length taken from the metrics.
		if (videoEncoding == VideoEncoding.H264)
			encoderConfiguration.H264 = new H264Configuration()
			{
				GovLength = govLength
			};
		return encoderConfiguration;
	}

	/// <summary>
	/// SourceToken is the channel id, the same value the video source uses, so a channel's audio
	/// and video share one source token.
	/// </summary>
	public AudioSourceConfiguration GenerateAudioSourceConfiguration(SecChannel channelDefinition, ChannelStreamToken token)
	{
		string configurationName = OnvifProfileGenerator
			.GetConfigurationName(channelDefinition.Name, token);
		return new AudioSourceConfiguration()
		{
			Name = configurationName,
			token = token.ToString(),
			SourceToken = channelDefinition.Id.ToString(),
			UseCount = 1
		};
	}

	public AudioEncoderConfiguration GenerateAudioEncoderConfiguration(SecChannel channelDefinition, ChannelStreamToken token)
	{
		string configurationName = OnvifProfileGenerator
			.GetConfigurationName(channelDefinition.Name, token);
		// Audio is always reported as G711 at 8000 Hz and 64 kbit/s, whatever the channel's
		// settings.
		return new AudioEncoderConfiguration()
		{
			Name = configurationName,
			token = token.ToString(),
			Encoding = AudioEncoding.G711,
			SampleRate = 8000,
			Bitrate = 64,
			UseCount = 1,
			SessionTimeout = "PT0S",
			Multicast = new MulticastConfiguration()
			{
				Address = new IPAddress()
				{
					IPv4Address = "0.0.0.0"
				}
			}
		};
	}

	/// <summary>
	/// Wraps a newly built video encoder configuration as the analytics input, so it carries the
	/// same token and metrics as the profile's encoder. SourceIdentification lists only this one
	/// stream token.
	/// </summary>
	public AnalyticsEngineInput GenerateAnalyticsEngineInput(SecChannel channelDefinition, ChannelStreamToken token)
	{
		VideoEncoderConfiguration videoEncoderConfiguration = this.GenerateVideoEncoderConfiguration(channelDefinition, token);
		string configurationName = OnvifProfileGenerator
			.GetConfigurationName(channelDefinition.Name, token);
		string streamToken = token.ToString();
		return new AnalyticsEngineInput()
		{
			SourceIdentification = new SourceIdentification()
			{
				Name = channelDefinition.Name,
				Token = new string[1]
				{
					streamToken
				}
			},
			token = streamToken,
			Name = configurationName,
			UseCount = 1,
			VideoInput = videoEncoderConfiguration
		};
	}

	/// <summary>
	/// The URI comes from CreateStreamUri, so this throws when the RTSP server is off or the
	/// channel is unknown or incompatible on this server. The receiver is always RTSP unicast in
	/// AutoConnect mode.
	/// </summary>
	public Receiver GenerateReceiver(string currentServerAddress, ChannelStreamToken receiverToken)
	{
		string streamUri = this._onvifChannelProvider.CreateStreamUri(currentServerAddress, receiverToken);
		Transport transport = new Transport()
		{
			Protocol = TransportProtocol.RTSP
		};
		StreamSetup streamSetup = new StreamSetup()
		{
			Stream = StreamType.RTPUnicast,
			Transport = transport
		};
		ReceiverConfiguration receiverConfiguration = new ReceiverConfiguration()
		{
			MediaUri = streamUri,
			Mode = ReceiverMode.AutoConnect,
			StreamSetup = streamSetup
		};
		return new Receiver()
		{
			Token = receiverToken.ToString(),
			Configuration = receiverConfiguration
		};
	}

	/// <summary>
	/// Gathers one token per compatible channel that has this analytic attached. Example: two such
	/// channels give two tokens and UseCount 2; none gives empty arrays and UseCount 0. The same
	/// list fills both InputToken and ReceiverToken, and the analytic's Guid text serves as the
	/// control, engine and engine config token.
	/// </summary>
	public AnalyticsEngineControl GenerateAnalyticsEngineControl(Guid analyticId)
	{
		OnvifProfileGenerator.AnalyticIdFilter filter = new OnvifProfileGenerator.AnalyticIdFilter();
		filter.analyticId = analyticId;
		IEnumerable<SecChannel> channels = this._onvifChannelProvider
			.GetOnvifCompatibleSecChannels().Where<SecChannel>(new Func<SecChannel, bool>(filter.IsAttachedToAnalytic));
		List<string> stringList = new List<string>();
		foreach (SecChannel channel in channels)
		{
			// The token uses the channel's AnalyseStreamType, not a requested stream. ToString
			// throws if that type is not one of the four named ones, which fails the whole call.
			string inputToken = new ChannelStreamToken(channel.Id, channel.AnalyseStreamType).ToString();
			stringList.Add(inputToken);
		}
		string[] inputTokens = stringList.ToArray();
		string analyticToken = filter.analyticId.ToString();
		Config config = new Config()
		{
			Name = analyticToken + "_Subscription"
		};
		return new AnalyticsEngineControl()
		{
			token = analyticToken,
			Name = "Engine_Control",
			UseCount = inputTokens.Length,
			EngineToken = analyticToken,
			InputToken = inputTokens,
			EngineConfigToken = analyticToken,
			ReceiverToken = inputTokens,
			Subscription = config,
			Mode = ModeOfOperation.Active
		};
	}

	/// <summary>
	/// UseCount counts the same channels that GenerateAnalyticsEngineControl lists, so both report
	/// the same figure for one analytic.
	/// </summary>
	public AnalyticsEngine GenerateAnalyticsEngine(Guid analyticId)
	{
		OnvifProfileGenerator.AnalyticCountFilter filter = new OnvifProfileGenerator.AnalyticCountFilter();
		filter.analyticId = analyticId;
		int attachedChannelCount = this._onvifChannelProvider
			.GetOnvifCompatibleSecChannels().Count<SecChannel>(new Func<SecChannel, bool>(filter.IsAttachedToAnalytic));
		// The name is taken from the metadata package descriptions first, then from the event
		// descriptions. An id found in neither keeps "unknownAnalytics".
		string analyticName = "unknownAnalytics";
		if (AnalyticsDescriptionsRegistry
			.GetInstance()
			.OnvifMetadataPackageDescriptions.ContainsKey(filter.analyticId))
			analyticName = AnalyticsDescriptionsRegistry
				.GetInstance()
				.OnvifMetadataPackageDescriptions[filter.analyticId].Name;
		else if (AnalyticsDescriptionsRegistry
			.GetInstance()
			.OnvifEventDescriptions.ContainsKey(filter.analyticId))
			analyticName = AnalyticsDescriptionsRegistry
				.GetInstance()
				.OnvifEventDescriptions[filter.analyticId].Name;
		string analyticToken = filter.analyticId.ToString();
		Config config = new Config()
		{
			Name = analyticToken + "_InputInfo"
		};
		AnalyticsEngineInputInfo engineInputInfo = new AnalyticsEngineInputInfo()
		{
			InputInfo = config
		};
		// This configuration's token is the analytic's Guid text, the same value
		// GenerateAnalyticsEngineControl uses as EngineConfigToken.
		VideoAnalyticsConfiguration configuration = this.GenerateVideoAnalyticsConfiguration(analyticToken);
		EngineConfiguration engineConfiguration = new EngineConfiguration()
		{
			VideoAnalyticsConfiguration = configuration,
			AnalyticsEngineInputInfo = engineInputInfo
		};
		AnalyticsDeviceEngineConfiguration deviceEngineConfiguration = new AnalyticsDeviceEngineConfiguration()
		{
			EngineConfiguration = new EngineConfiguration[1]
			{
				engineConfiguration
			}
		};
		return new AnalyticsEngine()
		{
			token = analyticToken,
			Name = analyticName,
			UseCount = attachedChannelCount,
			AnalyticsEngineConfiguration = deviceEngineConfiguration
		};
	}

	/// <summary>
	/// UseCount is fixed at 1 here, however many channels use the analytic.
	/// </summary>
	public VideoAnalyticsConfiguration GenerateVideoAnalyticsConfiguration(string configurationToken) => new VideoAnalyticsConfiguration()
	{
		token = configurationToken,
		Name = configurationToken + "_VideoAnalyticsConfig",
		UseCount = 1
	};

	/// <summary>
	/// Example: channel "Gate" with StreamTypes.alt gives "Gate_alt". Stream types outside the four
	/// named ones throw, as in StreamTypeToName.
	/// </summary>
	private static string GetConfigurationName(string channelName, ChannelStreamToken token)
	{
		string streamTypeName = ChannelStreamToken.StreamTypeToName(token.StreamType);
		return channelName + "_" + streamTypeName;
	}

	/// <summary>
	/// AnalyticIdFilter and AnalyticCountFilter test membership in AttachedAnalysts the same way.
	/// The only difference is which method uses each one.
	/// </summary>
	private sealed class AnalyticIdFilter
	{
		public Guid analyticId;

		public AnalyticIdFilter()
		{
		}

		internal bool IsAttachedToAnalytic(SecChannel channel) => channel.AttachedAnalysts.Contains(this.analyticId);
	}

	private sealed class AnalyticCountFilter
	{
		public Guid analyticId;

		public AnalyticCountFilter()
		{
		}

		internal bool IsAttachedToAnalytic(SecChannel channel) => channel.AttachedAnalysts.Contains(this.analyticId);
	}
}
