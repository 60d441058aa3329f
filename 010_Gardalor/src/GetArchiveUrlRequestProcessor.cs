/*
 * Registers "getarchiveurl" without authentication as an RtspProcessorBase subclass whose
 * UseTcpTransport override always returns true.
 */
using Gardalor.ClientServer;

[RawRequestProcessorRegInfo(
	RequestName           = "getarchiveurl",
	RequestProcessorType  = typeof(GetArchiveUrlRequestProcessor),
	NeedAuth              = false)]
internal class GetArchiveUrlRequestProcessor : RtspProcessorBase
{
	/// <summary>
	/// Set only by this initializer and read only through the UseTcpTransport override.
	/// </summary>
	private readonly bool _useTcpTransport = true;

	public GetArchiveUrlRequestProcessor(Gardalor.Config.IChannelsConfigReader channelsConfigReader, Gardalor.Config.ConfigProviding.IServerSettingsCache serverSettingsCache, Gardalor.Config.ILicenseParametersReader licenseParametersReader, Gardalor.Config.ISingleServerConfigReader singleServerConfigReader, Gardalor.ConfigProviding.IServersConfigReader multiServersCommonConfigReader)
		: base(channelsConfigReader, serverSettingsCache, licenseParametersReader, singleServerConfigReader, multiServersCommonConfigReader)
	{
	}

	protected override bool UseTcpTransport => _useTcpTransport;
}
