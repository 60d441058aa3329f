/*
 * Handles the getcameras request, which needs no authentication, by replying with a list of camera
 * statuses. It first narrows the configured channels to those bound to this server, using the
 * cached multi-server config. If the request carries the proxy flag header, it answers from this
 * server's real-time channels only. Otherwise it collects cameras from all configured servers
 * through their HTTP APIs. Either way the result is wrapped in a CameraListResponse and sent with
 * status OK.
 */
using System;
using System.Linq;
using System.Net;
using System.Collections.Generic;
using System.ServiceModel;
using Gardalor;
using Gardalor.Config;
using Gardalor.Config.ConfigProviding;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;

[RawRequestProcessorRegInfo(NeedAuth = false, RequestName = "getcameras", RequestProcessorType = typeof(CamerasListProcessor))]
class CamerasListProcessor : DortevikRequestProcessorBase
{
    readonly Gardalor.RealTimeFrameProviding.IRtChannelsProvider _rtChannelsProvider;
    readonly Gardalor.Config.IChannelsConfigReader _channelsConfigReader;

    public CamerasListProcessor(IServerSettingsCache serverSettingsCache, 
                                ILicenseParametersReader licenseParametersReader, 
                                ISingleServerConfigReader singleServerConfigReader, 
                                IServersConfigReader multiServersCommonConfigReader, 
                                Gardalor.RealTimeFrameProviding.IRtChannelsProvider rtChannelsProvider, 
                                Gardalor.Config.IChannelsConfigReader channelsConfigReader)
        : base(serverSettingsCache, licenseParametersReader, singleServerConfigReader, multiServersCommonConfigReader)
    {
        _rtChannelsProvider = rtChannelsProvider;
        _channelsConfigReader = channelsConfigReader;
    }

    protected override void ProcessLocally()
    {
        // Channel bindings map channel IDs to their owning server, so keeping only the keys whose
        // binding names this ServerId gives the IDs this server hosts.
        var serverChannels = DortevikRequestProcessorBase.CachedMultiServerConfig.ChannelBindings
                .Where(cb => cb.Value.ServerId == ServerId)
                .Select(cb => cb.Key)
                .ToList();

        // Only configured channels whose ID appears in serverChannels are kept. That collection is
        // a list, so each Contains call is a linear scan.
        var channels = _channelsConfigReader.SecChannels.Where(camera => serverChannels.Contains(camera.Id))
                .ToList();
        IEnumerable<ChannelStatusDto> cameras;
        // A non-empty proxy flag header sends the request down the local branch, which builds
        // statuses from this server's real-time channels and does not query other servers.
        if (!string.IsNullOrEmpty(GetRequest().GetHeaders()[ProxyDortevikRequestFlagKey])) 
        {
            var provider = new ChannelStatusProvider(_rtChannelsProvider, channels);
            cameras = provider.GetChannelStatuses();
            
            SendCameras(cameras);
            return;
        }

        // Without the header, every server in the cached multi-server config is asked for its
        // cameras through HttpApiServersCamerasCollector.
        var camerasProvider = new HttpApiServersCamerasCollector(CachedMultiServerConfig.Servers);
        cameras = camerasProvider.GetAllCameras();
        SendCameras(cameras);
    }

    private void SendCameras(IEnumerable<ChannelStatusDto> cameras)
    {
        var cameraList = new CameraListResponse
        {
            Cameras = cameras
        };

        SendResponse(cameraList, HttpStatusCode.OK);
    }
}
