/*
 * Lists a channel's network ports. First come the ports declared by its device type, each paired
 * with any saved setting for that port key. Then comes at most one synthetic entry, RTSP for RTP
 * devices or HTTP/HTTPS for the rest, built from the port in the channel's address point.
 * PortsDescriptionsChanged is raised only when RaisePortsDescriptionsChanged is called.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using Gardalor.Config;
using Gardalor.IPDevice;
using Gardalor.IpDevices.NetworkPorts;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util;
using Configurator.TabCameras.NetworkPortsSetup;
using Configurator.TabCameras.NetworkPortsSetup.Model;

namespace Configurator.Common
{
	/// <summary>
	/// Провайдер доступных описаний портов.
	/// </summary>
	internal class NetworkPortsDescriptionsProvider : INetworkPortsDescriptionsProvider
	{
		/// <summary>
		/// These are the name and comment values for the synthetic entries. The HTTPS pair is also
		/// used for an RTP channel with a secure connection.
		/// </summary>
		private const string HttpsPortName = "HttpsPortName";
		private const string HttpsPortComment = "HttpsPortComment";
		private const string HttpPortName = "HttpPortName";
		private const string HttpPortComment = "HttpPortComment";

		private const string RtspPortName = "RtspPortName";
		private const string RtspPortComment = "RtspPortComment";
	    private const int RtspDefaultPort = 554;
        /// <summary>
        /// Уведомление об изменении описаний портов.
        /// </summary>
        public event System.Action PortsDescriptionsChanged;

        /// <summary>
        /// Вызвать событие смены описаний портов.
        /// </summary>
        public void RaisePortsDescriptionsChanged()
        {
            PortsDescriptionsChanged?.Invoke();
        }

		/// <summary>
		/// Получить описания доступных портов для указанного устройства.
		/// </summary>
		/// <param name="addHttpPortDescription">Добавить описание порта HTTP/HTTPS</param>
		public IEnumerable<NetworkPortDescription> GetPortsDescriptions(SecChannel chDef, bool addHttpPortDescription)
		{
			// A null channel yields an empty list.
			var result = new List<NetworkPortDescription>();

			if (chDef == null)
				return result;

			var externalNetworkPortInfoDictionary = chDef.ExternalNetworkPorts;
			try
			{
				// A device type missing from DevTypes raises KeyNotFoundException. That returns
				// the list still empty, so the synthetic entries are skipped as well.
				var availableNetworkPorts =
					DevTypesManager.GetInstance().DevTypes[chDef.DevTypeId].ExternalNetworkPortDescriptors;
				if (availableNetworkPorts != null)
				{
					foreach (var portDescriptor in availableNetworkPorts)
					{
						// If a saved setting exists for the descriptor's PortKey, it is attached;
						// otherwise the descriptor is listed alone.
						if (externalNetworkPortInfoDictionary.ContainsKey(portDescriptor.PortKey))
						{
							result.Add(new NetworkPortDescription(portDescriptor, externalNetworkPortInfoDictionary[portDescriptor.PortKey]));
						}
						else
						{
							result.Add(new NetworkPortDescription(portDescriptor));
						}
					}
				}
			}
			catch (KeyNotFoundException)
			{
				// не нашли описания портов для камеры
				return result;
			}

            // RTPS камеры не имеют режима работы Http. Но для них указывается порт RTSP
            if (chDef.DevTypeId == DeviceHelper.RtpDeviceGuid)
            {
                // The default is 443 when the connection is secure and 554 otherwise. The string
                // is parsed into rtspPort, and the second argument of the port info is true only
                // when the parsed port differs from the default. Example: not secure, parsed 8554,
                // so the flag is true.
                var defaultPort = chDef.IsSecureConnectionEnabled ? 443 : RtspDefaultPort;
			    // A port that cannot be parsed drops the RTSP entry, as in the HTTP branch below.
			    int rtspPort;
			    if (!int.TryParse(UrlHelper.GetAddrPointPart(chDef.AddressPoint, AddrPointPart.giPortPart, defaultPort.ToString()), out rtspPort))
			        return result;
                var rtspPortName = chDef.IsSecureConnectionEnabled ? HttpsPortName : RtspPortName;
                var rtspPortComment = chDef.IsSecureConnectionEnabled ? HttpsPortComment : RtspPortComment;
                // The descriptor carries the default port in both slots; the actual port from the
                // address point goes only into the port info.
                var rtpsPortDescription = new ExternalNetworkPortDescriptor(defaultPort, defaultPort, 
                    rtspPortName, rtspPortComment, NetworkPortType.Tcp_RequestDependent, ProtocolType.Tcp); 
                var rtspPortInfo = new ExternalNetworkPortInfo(rtspPort, rtspPort != defaultPort);

                var externalNetworkPortDescription = new NetworkPortDescription(rtpsPortDescription, rtspPortInfo);
                result.Add(externalNetworkPortDescription);
            }

			// An RTP channel gets its RTSP entry above and never an HTTP one, so at most one
			// synthetic entry is appended, and it always comes last.
			if (addHttpPortDescription && chDef.DevTypeId != DeviceHelper.RtpDeviceGuid)
			{
				// The default is 443 when secure and 80 otherwise. A parsed value other than the
				// default sets the flag in the port info.
				var defaultPort = chDef.IsSecureConnectionEnabled ? 443 : 80;
				int httpPort;
				if (!int.TryParse(
					UrlHelper.GetAddrPointPart(
						chDef.AddressPoint, AddrPointPart.giPortPart, defaultPort.ToString()), out httpPort))
					return result;
				var httpPortName = chDef.IsSecureConnectionEnabled ? HttpsPortName : HttpPortName;
				var httpPortComment = chDef.IsSecureConnectionEnabled ? HttpsPortComment : HttpPortComment;
				var p = new ExternalNetworkPortDescriptor(defaultPort, defaultPort, httpPortName, httpPortComment, NetworkPortType.Tcp_RequestDependent, ProtocolType.Tcp);
				var externalHttpPortInfo = new ExternalNetworkPortInfo(httpPort, httpPort != defaultPort);
				var networkPortDescription = new NetworkPortDescription(p, externalHttpPortInfo);
				result.Add(networkPortDescription);
			}

			return result;
		}
	}
}
