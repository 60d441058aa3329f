using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;

/// <summary>Finds the video-analytics server that analyses a camera.</summary>
public interface IRemoteVideoAnalyticsServerProvider : IService
{
    /// <summary>The addresses of the camera's video-analytics server, for the given credentials.</summary>
    Task<ServerUrls> GetVideoAnalyticsServerUrlsAsync(SecChannel secChannel, AuthInfo authInfo);
}
