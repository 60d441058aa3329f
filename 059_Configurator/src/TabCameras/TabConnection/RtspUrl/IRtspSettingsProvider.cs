/*
 * Per channel, gives the server address synchronously and the RTSP port asynchronously.
 */
using System;
using System.Threading.Tasks;

namespace Configurator.TabCameras.TabConnection.RtspUrl
{
    internal interface IRtspSettingsProvider
    {
        string GetServerAddress(Guid channelId);

        Task<int> GetRtspPortAsync(Guid channelId);
    }
}
