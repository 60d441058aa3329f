using System;
using System.Threading.Tasks;
using Gardalor.ClientServer;

namespace Configurator.Common
{
    /// <summary>The remote video analytics server a channel's analysis runs on.</summary>
    internal interface IRemoteAnalyticsServerProvider
    {
        Task<ServerUrls> GetServerByChannelId(Guid channelId);
    }
}
