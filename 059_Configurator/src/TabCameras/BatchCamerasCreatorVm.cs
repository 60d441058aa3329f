/*
 * Drives the dialog for creating several cameras in one step: it holds how many to create, the
 * first address, its IP family and a port, and marks each of these valid or invalid as it is set.
 * Changing the IP family re-checks the address, and OK is enabled only while every property is
 * valid.
 */
using System.Collections.ObjectModel;
using GUISDK.GuiEngine;
using Configurator.CamDiscovery.DiscoveryProcessing;
using Localization;

namespace Configurator.TabCameras
{
    [View(typeof(BatchCamerasCreator))]
	internal class BatchCamerasCreatorVm : ViewModelWithOkCancelOptions
	{
		#region .ctor

        public BatchCamerasCreatorVm(string ipAddress, IpIndexType ipType, string port) :
            base(Strings.Configurator.CameraSettingsEditor.GroupCopyCameras, Strings.Configurator.ChannelsConfigEditor.SaveChannelsConfigMenuItem)
        {
            // FirstAddress is checked against the default IP family first; setting
            // SelectedIpIndexType last runs CheckAddress again with the family that was passed in.
            CamerasCount = 1;
            FirstAddress = ipAddress;
            Port = port;

            IpTypesList = new ObservableCollection<IpIndexType>
            {
                IpIndexType.Ipv4, IpIndexType.Ipv6
            };
            SelectedIpIndexType = ipType;
        }
        #endregion

        #region Properties

        public ObservableCollection<IpIndexType> IpTypesList { get; }

        public IpIndexType SelectedIpIndexType
        {
            get
            {
                return NotifyPropertyGet(() => SelectedIpIndexType);
            }
            set
            {
                NotifyPropertySet(() => SelectedIpIndexType, value);
                CheckAddress();
            }
        }

        public int CamerasCount
        {
            get
            {
                return NotifyPropertyGet(() => CamerasCount);
            }
            set
            {
                NotifyPropertySet(() => CamerasCount, value);
                // Accepts 1 to 999 cameras. The value is stored even when it is invalid, so the
                // view can show it marked as an error.
                if (value > 0 && value < 1000)
                {
                    MarkPropertyValid(() => CamerasCount);
                }
                else
                {
                    MarkPropertyInvalid(() => CamerasCount);
                }
            }
        }

        public string FirstAddress
        {
            get
            {
                return NotifyPropertyGet(() => FirstAddress);
            }
            set
            {
                NotifyPropertySet(() => FirstAddress, value);
                CheckAddress();
            }
        }
        
        public string Port
        {
            get
            {
                return NotifyPropertyGet(() => Port);
            }
            set
            {
                NotifyPropertySet(() => Port, value);
                CheckPort();
            }
        }

        #endregion

        /// <summary>
        /// A null address is invalid for both families, and an IP family other than these two
        /// leaves the address marked invalid.
        /// </summary>
        private void CheckAddress()
        {
            var isValidAddress = false;
            switch (SelectedIpIndexType)
            {
                case IpIndexType.Ipv4:
                    isValidAddress = FirstAddress != null && IPAddressHelper.IsIpv4Address(FirstAddress);
                    break;
                case IpIndexType.Ipv6:
                    isValidAddress = FirstAddress != null && IPAddressHelper.IsIpv6Address(FirstAddress);
                    break;
            }
            if (isValidAddress)
            {
                MarkPropertyValid(() => FirstAddress);
            }
            else
            {
                MarkPropertyInvalid(() => FirstAddress);
            }
        }

        private void CheckPort()
        {
            // An empty port is valid; otherwise it must be an integer from 1 to 65535. For example
            // "80" passes, while "0", "70000" and "abc" fail.
            if (string.IsNullOrEmpty(Port))
            {
                MarkPropertyValid(() => Port);
                return;
            }

            int port;

            if (int.TryParse(Port, out port) && port > 0 && port <= 65535)
            {
                MarkPropertyValid(() => Port);
            }
            else
            {
                MarkPropertyInvalid(() => Port);
            }
        }

        protected override bool CanProcessOk(object o)
        {
            // Uses the marks set by the property setters. A property that was never assigned has
            // no mark.
            return AreAllPropertiesValid;
        }
	}
}
