/*
 * Builds a FaceRecognitionClient aimed at a server that has face-analysis channels, caches it, and
 * rebuilds it each time the multi-server configuration raises ConfigChanged. The server is chosen
 * from the full configuration. The local server id from the single-server reader wins when any of
 * its channels qualifies. Otherwise the server that owns the first qualifying channel in the
 * configuration is used. GetSessionContext creates the client lazily, while the change handler
 * replaces it and logs failures instead of throwing them.
 */
using System;
using System.Linq;

using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;

using MessengerBotIntegration.Exceptions;

/// <summary>
/// Class FaceServiceManager.
/// </summary>
internal class FaceServiceManager : IService, ISessionContextProvider
{
	private readonly IConfigProvider _multiServerConfigProvider;
	private readonly ISingleServerConfigReader _singleServerConfigReader;
	private IMessengerBotRestClient _sessionContext;

	/// <summary>
	/// Initializes a new instance of the <see cref="FaceServiceManager"/> class.
	/// </summary>
	/// <param name="multiServerConfigProvider">The multi server configuration provider.</param>
	/// <param name="singleServerConfigReader">The single server configuration reader.</param>
	public FaceServiceManager(IConfigProvider multiServerConfigProvider, 
		ISingleServerConfigReader singleServerConfigReader)
	{
		_multiServerConfigProvider = multiServerConfigProvider;
		_singleServerConfigReader = singleServerConfigReader;
		_multiServerConfigProvider.ConfigChanged += OnMultiConfigChanged;
	}

	/// <summary>
	/// Gets the session context.
	/// </summary>
	/// <returns>IMessengerBotRestClient.</returns>
	public IMessengerBotRestClient GetSessionContext()
	{
		// Once created, the client is reused until a configuration change replaces it.
		if (_sessionContext != null) return _sessionContext;
		
		// If no face channel exists, FaceChannelsNotFoundException propagates to the caller and
		// _sessionContext stays null, so the next call tries again.
		var serverUrls = GetFaceServerUrl();
		_sessionContext = new FaceRecognitionClient(serverUrls);
		return _sessionContext;
	}

	private void OnMultiConfigChanged()
	{
		// The cached client is reassigned only after a new one is built, so on failure the
		// previous client stays in use and the error is just logged.
		try
		{
			var serverUrls = GetFaceServerUrl();
			_sessionContext = new FaceRecognitionClient(serverUrls);
		}
		catch (Exception ex)
		{
			LoggerFactory.LogException(ex, "Error updating FaceDataProvider");
		}
	}

	private ServerUrls GetFaceServerUrl()
	{
		var serverId = _singleServerConfigReader.TryGetServerId();
		var commonConfig = _multiServerConfigProvider.GetFullConfig();
		// The local server is preferred; the fallback below only runs when none of its channels
		// qualifies.
		if (IsServerContainsFaceChannels(commonConfig, serverId))
		{
			var server = commonConfig.GetServer(serverId);

			return server.GetServerUrls(NetworkProtocolProvider.GetNetworkProtocol());
		}

		// Only the first matching channel in configuration order decides the fallback server.
		var secChannel = commonConfig.ChannelsConfig.SecChannels.FirstOrDefault(IsFaceAnalystAttached);

		if (secChannel == null)
		{
			throw new FaceChannelsNotFoundException(
				"There are no cameras in the current configuration with the recognition of individuals. " +
				"(7E21F711-88C2-47F8-9737-995E11F78755)");
		}

		var serverByChannel = commonConfig.GetServerByChannel(secChannel.Id);

		return serverByChannel.GetServerUrls(NetworkProtocolProvider.GetNetworkProtocol());
	}

	private bool IsServerContainsFaceChannels(CommonConfig commonConfig, Guid serverId)
	{
		var channels = commonConfig.GetServerChannels(serverId);

		return channels.Any(IsFaceAnalystAttached);
	}

    private bool IsFaceAnalystAttached(SecChannel secChannel)
    {
        // A channel qualifies when either of the two analyst identifiers is attached and the
        // channel is not disabled.
        return (secChannel.IsAttachedAnalyst("74C3C7B3-21CC-440D-9AE4-8A041EADC240") || secChannel.IsAttachedAnalyst("F5F3730A-715B-402D-A660-EAAE2832A613")) &&
               !secChannel.IsDisabled;
    }
}
