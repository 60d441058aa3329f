/*
 * Answers the getdeviceinfo request, which needs no authentication, with a DeviceInfoResponse. The
 * response holds fixed vendor and firmware strings, the model name from ApplicationMode, this
 * server's ID as the serial number, and PTZ marked as supported.
 */
using System.Net;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Config.ConfigProviding;
using Gardalor.ConfigProviding;
using Newtonsoft.Json;

[RawRequestProcessorRegInfo(NeedAuth = false, RequestName = "getdeviceinfo", RequestProcessorType = typeof(DeviceInfoProcessor))]
class DeviceInfoProcessor : DortevikRequestProcessorBase
{
	readonly ISingleServerConfigReader _serverConfigReader;

	public DeviceInfoProcessor(ISingleServerConfigReader serverConfigReader, 
                               IServerSettingsCache serverSettingsCache,
                               ILicenseParametersReader licenseParametersReader,
                               ISingleServerConfigReader singleServerConfigReader,
                               IServersConfigReader multiServersCommonConfigReader)
        : base(serverSettingsCache, licenseParametersReader, singleServerConfigReader, multiServersCommonConfigReader)
	{
        _serverConfigReader = serverConfigReader;
	}

	protected override void ProcessLocally()
	{
        // Whatever TryGetServerId returns is used unchanged as SerialNumber, and the response is
        // still sent with status OK.
        var guid = _serverConfigReader.TryGetServerId();

		var deviceInfo = new DeviceInfoResponse
		{
            FirmwareVersion = "3.6.84",
            Vendor = "Example Video Systems",
            Model = ApplicationMode.GetModelName(),
            SerialNumber = guid,
            Ptz = "supported"
		};
        SendResponse(deviceInfo, HttpStatusCode.OK);
	}
}
