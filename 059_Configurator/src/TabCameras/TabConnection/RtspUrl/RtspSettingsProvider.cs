/*
 * Supplies a channel's server address and RTSP port. The port is read from the server's own
 * settings through an HTTP request carrying the stored auth info. Any failure while fetching falls
 * back to port 554 instead of throwing.
 */
using System;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.Network;
using Gardalor.Util.TaskUtility;

namespace Configurator.TabCameras.TabConnection.RtspUrl
{
    internal class RtspSettingsProvider : IRtspSettingsProvider
    {
        /// <summary>
        /// The initial port value, and the value kept whenever the settings request fails.
        /// </summary>
        private const int DefaultRtspPort = 554;

        private readonly AuthInfo _authInfo;
        private readonly CommonConfig _commonConfig;

        public RtspSettingsProvider(AuthInfo authInfo, CommonConfig commonConfig)
        {
            _authInfo = authInfo;
            _commonConfig = commonConfig;
        }

        public string GetServerAddress(Guid channelId) => _commonConfig.GetServerByChannel(channelId).Ip;

        public async Task<int> GetRtspPortAsync(Guid channelId)
        {
            var secServer = _commonConfig.GetServerByChannel(channelId);
            var port = DefaultRtspPort;

            try
            {
                // A failed request, or a reply that is not ServerSettings, throws here and ends in
                // the catch, leaving the port at the default.
                var settings = await GetServerSettingsAsync(secServer);
                port = settings.RtspServerSettings.Port;
            }
            catch (Exception e)
            {
                LoggerFactory.LogException(e, "Failed RTSP settings retrieve. Default settings are set.");
            }

            return port;
        }

        private async Task<ServerSettings> GetServerSettingsAsync(SecServer secServer)
        {
            var serverUrls = secServer.GetServerUrls(NetworkProtocol.Http);
            var serverSettingRequest = new ServerSettingsRequest(serverUrls, _authInfo);
            // The blocking request runs on a long-running task so the awaiting caller is not held
            // up while it completes.
            return await TaskLauncher.RunLongRunningTaskAsync(() => (ServerSettings) ArchiveConnection.ExecuteRequest(serverSettingRequest));
        }
    }
}
