using System;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Config;
using Gardalor.SettingsChangeMonitoring;
namespace Configurator
{
    /// <summary>
    /// Pairs the channel description with the description of the security object that owns it, for
    /// plugins.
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
    /// blocked frames to it.
    /// </summary>
    public class SettingsHost : ISettingsHost
    {
        private readonly Gardalor.Config.CommonConfig _config;
        private OnFrameReceivedHandler _handler;
        public readonly Guid Id = Guid.NewGuid();

        public SettingsHost(string serverUrl, Gardalor.AuthInfo authInfo, Guid pluginId, IChannelSettings chlInfo, Gardalor.Config.CommonConfig  config)
        {
            _config = config;
            _serverUrl = serverUrl;
            _authInfo = authInfo;
            _pluginId = pluginId;
            _channelInfo = chlInfo;
        }

        public string ServerUrl { get { return _serverUrl; } }

        public string UserName { get { return _authInfo.UserName; } }

        public string PassHash { get { return _authInfo.Password; } }

        public Object CommonConfig
        {
            get { return _config; }
        }

        private readonly string _serverUrl;
        private readonly Guid _pluginId;
        private readonly Gardalor.AuthInfo _authInfo;
        private readonly IChannelSettings _channelInfo;

        public void SetAsyncDistributor(global::AsyncFrameDistributor asyncDistributor)
        {
            // The handler is added and never removed here, so the distributor keeps this host
            // alive while it lives.
            asyncDistributor.AddDecodedHandler(AsyncDistrOnDecoded);
        }

        private void AsyncDistrOnDecoded(Gardalor.DecodingSystem.DecodedFrameStatus decodedFrameStatus, global::DecodedFrame frame)
        {
            try
            {
                // Only frames of Blocked status are forwarded; every other status is dropped
                // silently.
                if (decodedFrameStatus == Gardalor.DecodingSystem.DecodedFrameStatus.Blocked)
                {
                    var blockedFrame = frame as global::BlockedFrame;
                    if (blockedFrame != null && _handler != null)
                    {
                        // The plugin handler runs synchronously on the UI thread, so the decoding
                        // thread waits until the plugin returns.
                        System.Windows.Application.Current.Dispatcher.Invoke((Action) (() =>
                                                                                           {
                                                                                               // The third argument is always 0.
                                                                                               _handler(blockedFrame.GetData(),
                                                                                                        blockedFrame.GetWidth(), 0,
                                                                                                        blockedFrame.GetHeight(),
                                                                                                        blockedFrame.GetStride(),
                                                                                                        global::FrameFormat.FromRaw(blockedFrame.GetPixelFormat()));
                                                                                           }),
                                                    Gardalor.SDKCommon.DefaultPluginDispatcherPriority);
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed so that a faulty plugin cannot stop the
                // decoding thread.
                Logger.Error(e, string.Empty);
            }
        }

        /// <summary>
        /// Passing null stops forwarding, because the decode callback checks for a handler.
        /// </summary>
        public void SetFramesHandler(OnFrameReceivedHandler handler)
        {
            _handler = handler;
        }

        public object GetAdditionalInfoFromServer()
        {
            return global::RequestSender.SendRequest(new Gardalor.ClientServer.AdditionalPluginInfoRequest(_serverUrl,_authInfo, _pluginId));
        }

        public IChannelSettings GetChannelSettingsInfo()
        {
            return  _channelInfo;
        }
    }
}
