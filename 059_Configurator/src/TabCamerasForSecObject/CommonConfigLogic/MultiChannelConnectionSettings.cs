using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.IpDevices;
using Gardalor.RealTimeFrameProviding;
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    /// <summary>
    /// Connection settings for every channel of one secured object at once. Address and ports belong to
    /// each camera: they are not shared. A login or password typed here goes to every channel when the
    /// text settings are applied (ApplyTextSettings). A null value leaves every channel as it is.
    /// </summary>
    internal class MultiChannelConnectionSettings : IChannelConnectionSettings
    {
        private readonly List<SecChannel> _secChannels;
        private bool? _isUseDxva;
        private bool? _isUseAlternativeDecoder;
        private string _login;
        private string _password;

        public MultiChannelConnectionSettings(List<SecChannel> secChannels, IOneChannelConnectionFeatures channelConnectionFeatures)
        {
            _secChannels = secChannels;
            ChannelGeneralSettings = new MultiChannelGeneralSettings(secChannels);
            CameraFeaturesSettings = new MultiChannelCameraFeaturesSettings(secChannels, channelConnectionFeatures);
            _login = GetCommonValue(channel => channel.Login);
            _password = GetCommonValue(channel => channel.Password);
        }

        public IChannelGeneralSettings ChannelGeneralSettings { get; }

        public ICameraFeaturesSettings CameraFeaturesSettings { get; }

        public string Ip
        {
            get => null;
            set { }
        }

        public string AddressPoint => null;

        /// <summary>The channels' login when they all have the same one, else null.</summary>
        public string Login
        {
            get => _login;
            set => _login = value;
        }

        public string Password
        {
            get => _password;
            set => _password = value;
        }

        /// <summary>Gives every channel the login and password typed for the group (those left null stay as they are).</summary>
        public void ApplyTextSettings()
        {
            foreach (SecChannel secChannel in _secChannels)
            {
                if (_login != null)
                {
                    secChannel.Login = _login;
                }

                if (_password != null)
                {
                    secChannel.Password = _password;
                }
            }
        }

        private string GetCommonValue(System.Func<SecChannel, string> value)
        {
            List<string> values = _secChannels.Select(value).Distinct().ToList();
            return values.Count == 1 ? values[0] : null;
        }

        public bool IsIpv6Active
        {
            get => false;
            set { }
        }

        public bool? IsSecureConnectionEnabled
        {
            get => CameraFeaturesSettings.IsSecureConnectionEnabled;
            set => CameraFeaturesSettings.IsSecureConnectionEnabled = value;
        }

        public bool? IsUseDXVA
        {
            get => _isUseDxva;
            set
            {
                _isUseDxva = value;
                if (!value.HasValue)
                    return;

                foreach (var secChannel in _secChannels)
                    secChannel.IsUseDXVA = value.Value;
            }
        }

        public bool? IsUseAlternativeDecoder
        {
            get => _isUseAlternativeDecoder;
            set
            {
                _isUseAlternativeDecoder = value;
                if (!value.HasValue)
                    return;

                foreach (var secChannel in _secChannels)
                    secChannel.IsUseAlternativeDecoder = value.Value;
            }
        }

        public Dictionary<int, ExternalNetworkPortInfo> ExternalNetworkPorts
        {
            get => null;
            set { }
        }

        public OnvifSettings OnvifSettings
        {
            get => null;
            set { }
        }

        /// <summary>The first channel's: the channels of a group are set up alike.</summary>
        public ConnectionParameters ExtractConnectionParameters() => ChannelConnectionSettings.ExtractConnectionParameters(_secChannels.First());

        public List<SubStreamParameters> ExtractSubStreamParameters() => ChannelConnectionSettings.ExtractSubStreamParameters(_secChannels.First());

        public int GetCountOfChannelsWithProxyIsActive() => _secChannels.Count(channel => channel.IsProxyEnabled);

        public int GetCountOfChannelsWithDxvaIsActive() => _secChannels.Count(channel => channel.IsUseDXVA);

        public int GetCountOfChannelsWithAltDecoderIsActive() => _secChannels.Count(channel => channel.IsUseAlternativeDecoder);
    }
}
