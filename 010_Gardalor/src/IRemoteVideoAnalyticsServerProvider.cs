using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;

/// <summary>Finds the video-analytics server that analyses a camera.</summary>
public interface IRemoteVideoAnalyticsServerProvider : IService
{
    /// <summary>The addresses of the camera's video-analytics server, for the given credentials.</summary>
    Task<ServerUrls> GetVideoAnalyticsServerUrlsAsync(SecChannel secChannel, AuthInfo authInfo);

    /// <summary>
    /// The balancer's check before a video-analytics server takes a camera: the config binds the camera to
    /// this server as its video-analytics server and the caller is the system's account.
    /// </summary>
    Task<bool> TestAnalyticsConnectionAsync(Gardalor.VideoAnalyticsServer.AddCameraToAnalyticsServerRequest request, AuthInfo authInfo);
}
