/*
 * Serves as the base for requests that return an RTSP URL for a camera; subclasses decide only,
 * through UseTcpTransport, whether the URL uses TCP transport. RefreshCachedConfig makes sure the
 * request has an RTSP port parameter before the base refresh runs. ProcessLocally reads that port
 * back and builds the URL with RtspUrlProvider from the request's host name and camera ID, then
 * sends it with status OK.
 */
using System;
using System.Net;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Config.ConfigProviding;
using Gardalor.ConfigProviding;

abstract class RtspProcessorBase : DortevikRequestProcessorBase
{
	protected RtspProcessorBase(Gardalor.Config.IChannelsConfigReader channelsConfigReader,
                                IServerSettingsCache serverSettingsCache,
                                ILicenseParametersReader licenseParametersReader,
                                ISingleServerConfigReader singleServerConfigReader,
                                IServersConfigReader multiServersCommonConfigReader) 
        : base(serverSettingsCache, licenseParametersReader, singleServerConfigReader, multiServersCommonConfigReader)
	{
		_serverSettingsReader = serverSettingsCache;
		_rtspUrlProvider = new RtspUrlProvider(channelsConfigReader);
	}

	protected override void RefreshCachedConfig()
	{
		// A port already present in the request parameters is kept. Otherwise the cached server
		// RTSP port is written in, or 554 if the settings or their RTSP part are null.
		if (string.IsNullOrEmpty(GetRequest().GetParameters()[RtspPortParameterKey]))
		{
            GetRequest().GetParameters()[RtspPortParameterKey] = (_serverSettingsReader.GetCachedServerSettings()?.RtspServerSettings?.Port ?? 554).ToString();
		}
		
		// The base refresh runs only after the port parameter is guaranteed to be filled in.
		base.RefreshCachedConfig();
	}

	protected override void ProcessLocally()
	{
		var cameraId = ParseCameraId();
        var hostName = GetRequest().GetHostName();
		var tcpPort = GetRequest().GetParameters()[RtspPortParameterKey];

        var urlObject = new RtspUrlResponse
		{
            RtspUrl = _rtspUrlProvider.BuildRtspUrl(hostName, tcpPort, cameraId, UseTcpTransport)
		};

		SendResponse(urlObject, HttpStatusCode.OK);
	}

    protected abstract Boolean UseTcpTransport
    {
        get;
    }

	const string RtspPortParameterKey = "DortevikProxyRtspPort";

	readonly RtspUrlProvider _rtspUrlProvider;
	readonly IServerSettingsCache _serverSettingsReader;
}
