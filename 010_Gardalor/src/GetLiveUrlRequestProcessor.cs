/*
 * Registers "getliveurl" without authentication as an RtspProcessorBase subclass whose
 * UseTcpTransport override always returns false.
 */
using Gardalor.ClientServer;

[RawRequestProcessorRegInfo(
	RequestName          = "getliveurl",
	RequestProcessorType = typeof(GetLiveUrlRequestProcessor),
	NeedAuth             = false)]
internal class GetLiveUrlRequestProcessor : RtspProcessorBase
{
	/// <summary>
	/// Never assigned, so it keeps the bool default of false.
	/// </summary>
	private readonly bool _useTcpTransport;

	public GetLiveUrlRequestProcessor(Gardalor.Config.IChannelsConfigReader channelsConfigReader, Gardalor.Config.ConfigProviding.IServerSettingsCache serverSettingsCache, Gardalor.Config.ILicenseParametersReader licenseParametersReader, Gardalor.Config.ISingleServerConfigReader singleServerConfigReader, Gardalor.ConfigProviding.IServersConfigReader multiServersCommonConfigReader)
		: base(channelsConfigReader, serverSettingsCache, licenseParametersReader, singleServerConfigReader, multiServersCommonConfigReader)
	{
	}

	protected override bool UseTcpTransport => _useTcpTransport;

}
