/*
 * Builds a port availability checker for a channel. The host part is taken from the channel's
 * address point, and the channel's IPv6 flag is passed along.
 */
using Gardalor.Config;
using Gardalor.Util;
using Configurator.TabCameras.NetworkPortsSetup.Model;

namespace Configurator.Common
{
	/// <summary>
	/// Фабрика проверщиков доступности сетевых портов устройства.
	/// </summary>
	internal class NetworkPortAvailabilityCheckerFactory : INetworkPortAvailabilityCheckerFactory
	{
		public INetworkPortAvailabilityChecker Create(SecChannel chDef)
		{
			var host = UrlHelper.GetAddrPointPart(chDef.AddressPoint, AddrPointPart.giHostPart, chDef.AddressPoint);
			return new NetworkPortAvailableChecker(host, chDef.IsIpv6Enabled);
		}
	}
}
