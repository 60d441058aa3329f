/*
 * Wraps another RTSP settings provider and remembers each server's RTSP port, so channels served
 * by the same server cost only one lookup. Server addresses are always passed straight through to
 * the wrapped provider.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor.Config;

namespace Configurator.TabCameras.TabConnection.RtspUrl
{
    internal class CachingRtspSettingsProvider : IRtspSettingsProvider
    {
        private readonly IRtspSettingsProvider _rtspSettingsProvider;
        private readonly CommonConfig _commonConfig;

        /// <summary>
        /// Keyed by server Id, not channel Id. Entries are never removed, so whatever port the
        /// wrapped provider returned, including any fallback value, stays for the life of this
        /// object.
        /// </summary>
        private readonly Dictionary<Guid, int> _serverIdToPortMap = new Dictionary<Guid, int>();

        public CachingRtspSettingsProvider(IRtspSettingsProvider rtspSettingsProvider, CommonConfig commonConfig)
        {
            _rtspSettingsProvider = rtspSettingsProvider;
            _commonConfig = commonConfig;
        }

        public string GetServerAddress(Guid channelId) => _rtspSettingsProvider.GetServerAddress(channelId);

        public async Task<int> GetRtspPortAsync(Guid channelId)
        {
            var secServer = _commonConfig.GetServerByChannel(channelId);
            var serverId = secServer.Id;

            if (!_serverIdToPortMap.TryGetValue(serverId, out int rtspPort))
            {
                rtspPort = await _rtspSettingsProvider.GetRtspPortAsync(channelId);
                _serverIdToPortMap[serverId] = rtspPort;
            }

            return rtspPort;
        }
    }
}
