/*
 * Backs the IP-change dialog. FillDeviceList keeps the discovered devices whose model driver can
 * change addresses and adds them uniquely by current address. Multiselection sets the selection of
 * all listed devices at once. ApplyCommand picks the devices to change, hands them to
 * ChangeAdresses subscribers, and closes the window with DialogResult true. The other commands
 * close the window or raise GroupIpChanging. Each command is created on first access and then
 * reused.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using GUISDK;
using GUISDK.Helpers;
using Gardalor.GUI;
using IpAdjustingStrings = Localization.Strings.Configurator.CamDiscovery.IpAdjusting;
using Gardalor;
using Gardalor.IpDevices.Discovery;
using Gardalor.IpDevices.IP;
using Configurator.CamDiscovery.DiscoveryProcessing;
using System.Collections.Generic;

namespace Configurator.CamDiscovery.ViewModels
{
    internal class DevicesIpChangerViewModel : BaseViewModel
    {
        /// <summary>
        /// Raised with empty EventArgs when GroupIpChangingCommand executes.
        /// </summary>
        public event EventHandler GroupIpChanging;
        /// <summary>
        /// Receives the devices picked by Apply. With no subscriber, Apply skips filtering and just
        /// closes the window.
        /// </summary>
        public event EventHandler<EventArg<IEnumerable<DeviceIpViewModel>>> ChangeAdresses;

        /// <summary>
        /// Marked InjectableField and never assigned here, so it has to be set from outside before
        /// Apply finds no devices to change.
        /// </summary>
        [InjectableField]
        readonly IUserInteractiveService _userInteractiveService;
        ObservableCollection<DeviceIpViewModel> _deviceList = new ObservableCollection<DeviceIpViewModel>();
        bool _multiselection;
        ICommand _applyCommad;
        ICommand _closeCommad;
        ICommand _groupIpChangingCommand;

        /// <summary>
        /// The setter replaces the collection and notifies. The methods below work on the backing
        /// field directly.
        /// </summary>
        public ObservableCollection<DeviceIpViewModel> DeviceList
        {
            get => _deviceList;
            set
            {
                _deviceList = value;
                OnPropertyChanged(nameof(DeviceList));
            }
        }

        /// <summary>
        /// Appends the devices that pass the checks below. Existing entries stay, so repeated calls
        /// accumulate.
        /// </summary>
        public void FillDeviceList(IEnumerable<BrirarelDevInfo> deviceList)
        {
            foreach (var item in deviceList.Select(devInfo =>
                     {
                         // Only devices whose verification type is still Undefined are offered.
                         // Any other value drops the device.
                         if (devInfo.DeviceVerificationType != VerificationType.Undefined)
                             return null;

                         // Resolves the model Guid by matching the model name inside the brand's
                         // model list. When no name matches, Find yields Guid.Empty, which the
                         // next check rejects.
                         var modelId = UniversalDevDriverManager.GetInstance().ModelsByBrand[devInfo.DefinedBrand].Find(x => UniversalDevDriverManager.GetInstance().ModelNames[x] == devInfo.DefinedModel);
                         // Drops models whose driver has no ChangeIpAddress handler.
                         if (modelId == Guid.Empty || UniversalDevDriverManager.GetInstance().DevTypes[modelId].ChangeIpAddress == null)
                             return null;

                         // Drivers that require a link-local address are skipped when the device
                         // reported none.
                         if (UniversalDevDriverManager.GetInstance().DevTypes[modelId].ChangeIpAddressRequirements.HasFlag(ChangeIpAddressRequirements.LinkLocalAddress) && string.IsNullOrEmpty(devInfo.LinkLocalAddress))
                             return null;

                         return new DeviceIpViewModel(modelId, devInfo);
                     }))
            {
                if (item == null)
                    continue;

                // De-duplicates by CurrentAddress. A device whose address is already listed is
                // ignored, even if its other data differ.
                if (_deviceList.All(x => x.CurrentAddress != item.CurrentAddress))
                    _deviceList.Add(item);
            }
        }

        /// <summary>
        /// Setting the value overwrites IsSelected on every listed device with the same value,
        /// selecting or clearing all of them.
        /// </summary>
        public bool Multiselection
        {
            get => _multiselection;
            set
            {
                _multiselection = value;
                foreach (var device in DeviceList)
                {
                    device.IsSelected = _multiselection;
                }
                OnPropertyChanged(nameof(Multiselection));
            }
        }

        public ICommand ApplyCommand =>
            _applyCommad ?? (_applyCommad = new RelayCommand(i => OnApplyCommandClick(i)));

        /// <summary>
        /// The command parameter must be the dialog Window; it is cast to set DialogResult and
        /// close.
        /// </summary>
        void OnApplyCommandClick(object o)
        {
            if (ChangeAdresses != null)
            {
                // A device is sent when it is in DHCP mode or when its new address differs from
                // its current one. An unchanged address with DHCP off is skipped.
                var adressesForChanging = _deviceList.Where(x => x.IsDHCPMode || x.CurrentAddress != x.NewAddress).ToArray();

                if (adressesForChanging.Length == 0)
                {
                    // Returns early, so the window stays open when there is nothing to change.
                    _userInteractiveService.ShowInfo(IpAdjustingStrings.NoDevicesToAdjustNotify);
                    return;
                }

                // Subscribers run synchronously before the window closes.
                ChangeAdresses(this, new EventArg<IEnumerable<DeviceIpViewModel>>(adressesForChanging));
            }
            ((Window)o).DialogResult = true;
            ((Window)o).Close();
        }

        /// <summary>
        /// Closes without setting DialogResult, unlike Apply.
        /// </summary>
        public ICommand CloseCommand =>
            _closeCommad ?? (_closeCommad = new RelayCommand(o => ((Window)o).Close()));

        public ICommand GroupIpChangingCommand =>
            _groupIpChangingCommand ?? (_groupIpChangingCommand = new RelayCommand(o => OnGroupIpChanging()));

        void OnGroupIpChanging()
        {
            GroupIpChanging?.Invoke(this, new EventArgs());
        }
    }
}
