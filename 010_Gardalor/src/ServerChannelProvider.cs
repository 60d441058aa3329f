/*
 * Answers RTSP sessions' questions about channels, users and servers from configuration readers
 * and an authorizator. Channel lookups only return channels bound to the current server id, either
 * by guid or by position among this server's channels. The availability checks combine a lookup
 * with disabled and disposed checks, and permission checks defer to the authorizator after the
 * server-binding and licence tests. The multi-server config is cached in static fields shared by
 * all instances.
 */
using System;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;

/// <summary>
/// Класс предоставляет необходимые конфиги для Rtsp-сессий 
/// </summary>
internal partial class ServerChannelProvider : IChannelAccessService
{
	/// <summary>
	/// Both cache fields are static, so every instance reads and refreshes the same cached config.
	/// </summary>
	private static ServersConfig _cachedMultiServerConfig;
	private static int? _lastMultiServerConfigTimestamp;
	private readonly IAuthorizator _authorizator;
	private readonly IChannelsConfigReader _channelsConfigReader;
	private readonly IServersConfigReader _multiServersConfigReader;
	private readonly Guid _currentServerId;
	private readonly bool _isMjpegAllowed;
	private readonly bool _isDortevikIntegrationEnabled;
	private readonly int _rtspPort;

	public ServerChannelProvider(bool isMjpegAllowed, IAuthorizator authorizator, IChannelsConfigReader channelsConfigReader, IServersConfigReader multiServersConfigReader, bool isDortevikIntegrationEnabled, int rtspPort, Guid currentServerId)
	{
		_isMjpegAllowed = isMjpegAllowed;
		_authorizator = authorizator;
		_channelsConfigReader = channelsConfigReader;
		_multiServersConfigReader = multiServersConfigReader;
		_isDortevikIntegrationEnabled = isDortevikIntegrationEnabled;
		_rtspPort = rtspPort;
		_currentServerId = currentServerId;
	}

	public bool IsServiceAvailable { get { return ApplicationMode.IsServiceAvailable; } }

	public bool IsMjpegAllowed
	{
		get { return _isMjpegAllowed; }
	}

	public bool IsDortevikIntegrationEnabled
	{
		get { return _isDortevikIntegrationEnabled; }
	}

	public int RtspPort
	{
		get { return _rtspPort; }
	}

	public IChannelDescription GetChannelDescription(Guid channelGuid)
	{
		var channelConfig = _channelsConfigReader.FindChannelConfig(channelGuid);
		// A missing config makes the comparison false, so the result is null, as it is for a
		// channel bound to another server.
		return channelConfig?.Bindings.ServerId == _currentServerId ? channelConfig?.ChDef : null;
	}

	public IChannelDescription GetChannelDescription(int orderNum)
	{
		// orderNum is a zero-based position among this server's channels, in GetAllConfigs order.
		// For configs A (this server), B (other), C (this server), 1 gives C. An out-of-range or
		// negative number gives null.
		return _channelsConfigReader.GetAllConfigs().Where((config) => config.Bindings.ServerId == _currentServerId).ElementAtOrDefault(orderNum)?.ChDef;
	}

	public User TryGetAuthorizedUser(string login, string password)
	{
		var authData = new AuthInfo
		{
			UserName = login,
			Password = password,
            IsExternalUser = false
		};
		// The credentials are always sent as a non-external user.
		return _authorizator.TryGetAuthenticatedUser(authData);
	}

	/// <summary>
	/// Unknown channels and channels of other servers are always forbidden, whatever the user's
	/// rights are; so is live video of a channel the server doesn't run (none without a licence).
	/// </summary>
	public bool IsChannelForbidden(User user, Guid channelId, bool isArchiveMode)
	{
		var channelConfig = _channelsConfigReader.FindChannelConfig(channelId);

		if (channelConfig == null	||
			channelConfig.Bindings.ServerId != _currentServerId ||
			!isArchiveMode && !Gardalor.ClientServer.GlobalSettings.IsChannelAvailable(channelId))
		{
			return true;
		}

		// Archive and live access are separate rights in the authorizator.
		if (isArchiveMode)
		{
			return !_authorizator.IsGrantedArchiveForUser(user, channelId);
		}
		return !_authorizator.IsGrantedRtForUser(user, channelId);
	}

	public VideoStreamFormats GetChannelVideoStreamFormat(IChannelDescription channelDescription, StreamTypes streamType)
	{
		var retVal = default(VideoStreamFormats);

		// A description that is not a SecChannel yields the default VideoStreamFormats value.
		var macroscopChannelDescription = channelDescription as SecChannel;

		if (macroscopChannelDescription == null)
			return retVal;

		retVal = macroscopChannelDescription.StreamsSettings[streamType].Parameters.StreamFormat;
		return retVal;
	}

	public bool TryGetChannelDescription(RtspConnectionParameters query, out IChannelDescription channel)
	{
		// The out parameter keeps the looked-up description even when the check fails, for example
		// for a disabled channel.
		channel = query.ChannelNum.HasValue
			? GetChannelDescription(query.ChannelNum.Value)
			: GetChannelDescription(query.ChannelId);
		return CommonGetChannelCheck(channel);
	}

	public bool IsChannelAvailable(int channelNum)
	{
		IChannelDescription channel = GetChannelDescription(channelNum);
		return CommonGetChannelCheck(channel);
	}

	public bool IsChannelAvailable(Guid channelId)
	{
		IChannelDescription channel = GetChannelDescription(channelId);
		return CommonGetChannelCheck(channel);
	}

	public ServersConfig GetMultiServersConfig()
	{
		// The reader is queried again only when TickTimer.CheckExpired reports that the stored
		// timestamp's 600000 period has expired. Otherwise the cached value is returned.
		if (TickTimer.CheckExpired(ref _lastMultiServerConfigTimestamp, 600000d, true))
			_cachedMultiServerConfig = _multiServersConfigReader.GetConfig();

		return _cachedMultiServerConfig;
	}

	/// <summary>
	/// Null and disabled channels are logged as errors. A disposed provider returns false without
	/// logging.
	/// </summary>
	private bool CommonGetChannelCheck(IChannelDescription channel)
	{
		if (channel == null)
		{
			Logger.Error("Incorrect channelid.");
			return false;
		}

		if (channel.IsDisabled)
		{
			Logger.Error("Channel is disabled.");
			return false;
		}

		if(IsDisposed)
			return false;

		return true;
	}
}
