using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.IpDevices;
using Gardalor.RealTimeFrameProviding;
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator
{
    /// <summary>The connection settings of one channel.</summary>
    internal class ChannelConnectionSettings : ChannelSettingsBase, IChannelConnectionSettings
    {
        public ChannelConnectionSettings(SecChannel secChannel)
            : base(secChannel)
        {
            ChannelGeneralSettings = new ChannelGeneralSettings(secChannel);
            CameraFeaturesSettings = new ChannelCameraFeaturesSettings(secChannel);
        }

        public IChannelGeneralSettings ChannelGeneralSettings { get; }

        public ICameraFeaturesSettings CameraFeaturesSettings { get; }

        public string Ip
        {
            get => SecChannel.AddressPoint;
            set => SecChannel.AddressPoint = value;
        }

        public string AddressPoint => SecChannel.AddressPoint;

        public string Login
        {
            get => SecChannel.Login;
            set => SecChannel.Login = value;
        }

        public string Password
        {
            get => SecChannel.Password;
            set => SecChannel.Password = value;
        }

        public bool IsIpv6Active
        {
            get => SecChannel.IsIpv6Enabled;
            set => SecChannel.IsIpv6Enabled = value;
        }

        public bool? IsSecureConnectionEnabled
        {
            get => SecChannel.IsSecureConnectionEnabled;
            set => SecChannel.IsSecureConnectionEnabled = value ?? false;
        }

        public bool? IsUseDXVA
        {
            get => SecChannel.IsUseDXVA;
            set => SecChannel.IsUseDXVA = value ?? false;
        }

        public bool? IsUseAlternativeDecoder
        {
            get => SecChannel.IsUseAlternativeDecoder;
            set => SecChannel.IsUseAlternativeDecoder = value ?? false;
        }

        public Dictionary<int, ExternalNetworkPortInfo> ExternalNetworkPorts
        {
            get => SecChannel.ExternalNetworkPorts;
            set => SecChannel.ExternalNetworkPorts = value;
        }

        public OnvifSettings OnvifSettings
        {
            get => SecChannel.OnvifSettings;
            set => SecChannel.OnvifSettings = value;
        }

        /// <summary>The camera features of the channel as they stand (sound, I/O...).</summary>
        public ConnectionParameters ExtractConnectionParameters() => ExtractConnectionParameters(SecChannel);

        public List<SubStreamParameters> ExtractSubStreamParameters() => ExtractSubStreamParameters(SecChannel);

        internal static ConnectionParameters ExtractConnectionParameters(SecChannel secChannel)
        {
            return new ConnectionParameters
            {
                Address = secChannel.AddressPoint,
                Login = secChannel.Login,
                Password = secChannel.Password,
                IsSecureConnection = secChannel.IsSecureConnectionEnabled,
                IsIpv6 = secChannel.IsIpv6Enabled
            };
        }

        internal static List<SubStreamParameters> ExtractSubStreamParameters(SecChannel secChannel)
        {
            return secChannel.StreamsSettings.Values.Where(settings => settings.IsEnabled).Select(settings => settings.Parameters).ToList();
        }

        public ICameraFeaturesSettings GetCurCameraSettings()
        {
            return CameraFeaturesSettings;
        }

        public int GetCountOfChannelsWithProxyIsActive() => SecChannel.IsProxyEnabled ? 1 : 0;

        public int GetCountOfChannelsWithDxvaIsActive() => SecChannel.IsUseDXVA ? 1 : 0;

        public int GetCountOfChannelsWithAltDecoderIsActive() => SecChannel.IsUseAlternativeDecoder ? 1 : 0;
    }
}
