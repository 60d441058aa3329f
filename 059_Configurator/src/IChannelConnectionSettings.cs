using System.Collections.Generic;
using Gardalor.Config;
using Gardalor.IpDevices;
using Gardalor.RealTimeFrameProviding;
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator
{
    /// <summary>
    /// How the program connects to the cameras a settings page edits: address, credentials, secure
    /// connection, decoding, ports, ONVIF settings and the camera features. A null flag means the
    /// cameras differ.
    /// </summary>
    internal interface IChannelConnectionSettings
    {
        IChannelGeneralSettings ChannelGeneralSettings { get; }

        ICameraFeaturesSettings CameraFeaturesSettings { get; }

        /// <summary>The camera's address as the user gives it: host, or host:port.</summary>
        string Ip { get; set; }

        string AddressPoint { get; }

        string Login { get; set; }

        string Password { get; set; }

        bool IsIpv6Active { get; set; }

        bool? IsSecureConnectionEnabled { get; set; }

        bool? IsUseDXVA { get; set; }

        bool? IsUseAlternativeDecoder { get; set; }

        Dictionary<int, ExternalNetworkPortInfo> ExternalNetworkPorts { get; set; }

        OnvifSettings OnvifSettings { get; set; }

        int GetCountOfChannelsWithProxyIsActive();

        int GetCountOfChannelsWithDxvaIsActive();

        int GetCountOfChannelsWithAltDecoderIsActive();

        /// <summary>How the device is reached (for the device's driver).</summary>
        ConnectionParameters ExtractConnectionParameters();

        /// <summary>The parameters of the device's enabled streams.</summary>
        List<SubStreamParameters> ExtractSubStreamParameters();
    }
}
