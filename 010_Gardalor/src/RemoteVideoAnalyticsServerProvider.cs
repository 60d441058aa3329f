using System;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;

/// <summary>
/// The video-analytics server of a camera is the server its bindings in the common config name
/// (ChannelBindings.VideoAnalyticsServerId), at that server's addresses.
/// </summary>
public class RemoteVideoAnalyticsServerProvider : IRemoteVideoAnalyticsServerProvider
{
    private readonly ICommonConfigReader _commonConfigReader;

    public RemoteVideoAnalyticsServerProvider(ICommonConfigReader commonConfigReader)
    {
        _commonConfigReader = commonConfigReader;
    }

    public Task<ServerUrls> GetVideoAnalyticsServerUrlsAsync(SecChannel secChannel, AuthInfo authInfo)
    {
        SecServer server = _commonConfigReader.GetCommonConfig().GetVideoAnalyticsServerByChannel(secChannel.Id);
        if (server == null)
        {
            throw new AnalyticsServerException("The camera " + secChannel.Name + " (" + secChannel.Id + ") is bound to no video-analytics server");
        }
        return Task.FromResult(server.GetServerUrls(NetworkProtocolSettings.GetProtocol()));
    }

    public Task<bool> TestAnalyticsConnectionAsync(Gardalor.VideoAnalyticsServer.AddCameraToAnalyticsServerRequest request, AuthInfo authInfo)
    {
        CommonConfig config = _commonConfigReader.GetCommonConfig();
        SecServer server = config.GetVideoAnalyticsServerByChannel(request.CameraId);
        bool isSystemAccount = authInfo != null && authInfo.UserName == config.SuperUser && authInfo.Password == config.SuperPass;
        return Task.FromResult(isSystemAccount && server != null && server.Id == GlobalSettings.GetServerId());
    }
}
