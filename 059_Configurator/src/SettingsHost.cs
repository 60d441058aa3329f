/*
 * Connects an analysis plugin's settings UI to the configurator. HostChannelInfo pairs a channel
 * description with its host's description. SettingsHost is built with the server, addresses,
 * login, plugin id, channel info and config, and exposes them through ISettingsHost. Once
 * SetAsyncDistributor subscribes it, each decoded frame goes to the handler last passed to
 * SetFramesHandler on the WPF UI thread. Requests for extra plugin data go through
 * ArchiveConnection to whichever server ServerUrls picks.
 */
using System;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Config;
using Gardalor.ClientServer;
using Gardalor.RealTimeFrameProviding;
namespace Configurator
{
    /// <summary>
    /// Immutable after construction: both descriptions are fixed by the constructor.
    /// </summary>
    public class HostChannelInfo : IChannelSettings
    {
        public IChannelDescription ChannelSettings { get { return _channelSettings; } }

        public ISecObjectDescription HostSettings { get { return _hostSettings; } }

        private IChannelDescription _channelSettings;
        private ISecObjectDescription _hostSettings;

        public HostChannelInfo(IChannelDescription chSettings, ISecObjectDescription hSettings)
        {
            _channelSettings = chSettings;
            _hostSettings = hSettings;
        }
    }

    /// <summary>
    /// Gives an analysis plugin the server address, credentials, channel and config, and forwards
    /// the channel's decoded frames to it.
    /// </summary>
    public class SettingsHost : ISettingsHost
    {
        private readonly Gardalor.Config.CommonConfig _config;
        private OnFrameReceivedHandler _handler;
        /// <summary>
        /// Each instance gets its own new Guid when it is created.
        /// </summary>
        public readonly Guid Id = Guid.NewGuid();

        /// <param name="serverId">The server the plugin's settings are asked from.</param>
        /// <param name="remoteServerUrls">The remote video-analytics server of the channel; empty when the channel has none.</param>
        /// <param name="serverUrls">The addresses of the server serverId.</param>
        public SettingsHost(Guid serverId, ServerUrls remoteServerUrls, Gardalor.AuthInfo authInfo, Guid pluginId, IChannelSettings chlInfo,
                            Gardalor.Config.CommonConfig config, ServerUrls serverUrls)
        {
            _config = config;
            _serverId = serverId;
            _remoteServerUrls = remoteServerUrls;
            _serverUrls = serverUrls;
            _authInfo = authInfo;
            _pluginId = pluginId;
            _channelInfo = chlInfo;
        }

        public Guid ServerId { get { return _serverId; } }

        /// <summary>The remote video-analytics server when the channel has one, else the channel's server.</summary>
        public ServerUrls ServerUrls
        {
            get { return _remoteServerUrls == null || _remoteServerUrls.IsAllUrlsEmpty() ? _serverUrls : _remoteServerUrls; }
        }

        /// <summary>
        /// Follows the same choice as ServerUrls, so it names the remote server when one is set.
        /// </summary>
        public string ServerUrl => ServerUrls?.ToString();

        public string UserName { get { return _authInfo.UserName; } }

        public string PassHash { get { return _authInfo.Password; } }

        /// <summary>
        /// Typed as object, so callers must cast it back to Gardalor.Config.CommonConfig.
        /// </summary>
        public Object CommonConfig
        {
            get { return _config; }
        }

        private readonly Guid _serverId;
        private readonly ServerUrls _remoteServerUrls;
        private readonly ServerUrls _serverUrls;
        private readonly Guid _pluginId;
        private readonly Gardalor.AuthInfo _authInfo;
        private readonly IChannelSettings _channelInfo;

        /// <summary>
        /// Nothing here removes the subscription, so the handler stays attached for the
        /// distributor's lifetime.
        /// </summary>
        public void SetAsyncDistributor(IFrameDecodingAsyncDistributor asyncDistributor)
        {
            asyncDistributor.AddDecodedHandler(AsyncDistrOnDecoded);
        }

        /// <summary>
        /// Runs on the decoding side. With no handler set the frame is dropped without touching the
        /// dispatcher.
        /// </summary>
        private void AsyncDistrOnDecoded(int width, int height, int offset, int stride, byte[] pixels, int bpp)
        {
            try
            {
                if (_handler != null)
                {
                    // Invoke blocks the decoding thread until the handler returns. The null check
                    // is repeated inside the lambda because SetFramesHandler may replace the
                    // handler before the dispatcher runs it.
                    System.Windows.Application.Current.Dispatcher.Invoke(
                        () => _handler?.Invoke(width, height, offset, stride, pixels, bpp),
                        Gardalor.SDKCommon.DefaultPluginDispatcherPriority);
                }
            }
            catch (Exception e)
            {
                // Exceptions from the dispatch or the handler are logged, so one bad frame does
                // not end delivery.
                LoggerFactory.LogException(e, string.Empty);
            }
        }

        /// <summary>
        /// Replaces any earlier handler. Passing null stops frame delivery.
        /// </summary>
        public void SetFramesHandler(OnFrameReceivedHandler handler)
        {
            _handler = handler;
        }

        public object GetAdditionalInfoFromServer(object request)
        {
            // Goes to the remote video-analytics server when the channel has one, because it uses
            // ServerUrls rather than _serverUrls.
            return ArchiveConnection.ExecuteRequest(new AdditionalPluginInfoRequest(ServerUrls, _authInfo, _pluginId, request));
        }

        public IChannelSettings GetChannelSettingsInfo()
        {
            return  _channelInfo;
        }
    }
}
