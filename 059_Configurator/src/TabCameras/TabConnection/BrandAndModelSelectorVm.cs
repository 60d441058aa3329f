using System;
using System.Collections.ObjectModel;
using System.Linq;
using Configurator.Common;
using GUISDK.GuiEngine;
using GUISDK.Helpers;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>
    /// The brand, model and device type lists of the connection page. Choosing a model sets the
    /// channel's device model and the defaults of that model.
    /// </summary>
    internal class BrandAndModelSelectorVm : BaseViewModel
    {
        private readonly IDeviceInfoProvider _deviceInfoProvider;
        private readonly IChannelConnectionSettings _channelConnectionSettings;
        private readonly ICameraStreamsSettingsEditor _cameraStreamsSettingsEditor;
        private readonly IAllDevicesInfo _allDevicesInfo;

        public BrandAndModelSelectorVm(IDeviceInfoProvider deviceInfoProvider, IChannelConnectionSettings channelConnectionSettings,
            ICameraStreamsSettingsEditor cameraStreamsSettingsEditor, IAllDevicesInfo allDevicesInfo, IWindowPresenter windowPresenter,
            BasicCameraSettingsVm basicCameraSettingsVm)
        {
            _deviceInfoProvider = deviceInfoProvider;
            _channelConnectionSettings = channelConnectionSettings;
            _cameraStreamsSettingsEditor = cameraStreamsSettingsEditor;
            _allDevicesInfo = allDevicesInfo;
            BasicCameraSettingsVm = basicCameraSettingsVm;
            Validator = new BrandAndModelValidator();
            Validator.ValidationResultChanged += () => ValidationResultChanged?.Invoke();

            var comparer = new BrandNameComparer(allDevicesInfo.GetDevModelReferences());
            Brands = new ObservableCollection<string>(allDevicesInfo.GetDevBrandNames().OrderBy(brand => brand, comparer));
            DeviceTypes = new ObservableCollection<ComboboxDeviceItem>();
            Models = new ObservableCollection<ComboboxDeviceItem>();

            var devTypeId = channelConnectionSettings.ChannelGeneralSettings.DevTypeId;
            _selectedBrand = deviceInfoProvider.GetDeviceBrandName(devTypeId);
            FillModels();
            _selectedModel = Models.FirstOrDefault(model => model.DevTypeId == devTypeId);
            FillDeviceTypes();
            _selectedDeviceType = DeviceTypes.FirstOrDefault(type => type.ItemType == CurrentItemType());
            Validate();
        }

        public event Action TestableSettingsChanged;

        public event Action ValidationResultChanged;

        public BrandAndModelValidator Validator { get; }

        public BasicCameraSettingsVm BasicCameraSettingsVm { get; }

        public Guid DevTypeId => _channelConnectionSettings.ChannelGeneralSettings.DevTypeId;

        public ObservableCollection<string> Brands { get; }

        public ObservableCollection<ComboboxDeviceItem> Models { get; }

        public ObservableCollection<ComboboxDeviceItem> DeviceTypes { get; }

        private string _selectedBrand;

        public string SelectedBrand
        {
            get => _selectedBrand;
            set
            {
                _selectedBrand = value;
                OnPropertyChanged(nameof(SelectedBrand));
                FillModels();
                SelectedModel = Models.Count == 1 ? Models[0] : null;
            }
        }

        private ComboboxDeviceItem _selectedModel;

        public ComboboxDeviceItem SelectedModel
        {
            get => _selectedModel;
            set
            {
                _selectedModel = value;
                OnPropertyChanged(nameof(SelectedModel));
                FillDeviceTypes();
                SelectedDeviceType = DeviceTypes.FirstOrDefault();
            }
        }

        private ComboboxDeviceItem _selectedDeviceType;

        /// <summary>Choosing the kind of device (with its model) sets the channel's model and that model's defaults.</summary>
        public ComboboxDeviceItem SelectedDeviceType
        {
            get => _selectedDeviceType;
            set
            {
                _selectedDeviceType = value;
                OnPropertyChanged(nameof(SelectedDeviceType));
                if (value != null && _selectedModel != null)
                {
                    _channelConnectionSettings.ChannelGeneralSettings.DevTypeId = _selectedModel.DevTypeId;
                    BrandAndModelActions.ResetOnvifSettings(_selectedModel.DevTypeId, _channelConnectionSettings, _cameraStreamsSettingsEditor);
                    BasicCameraSettingsVm.CreateNewParamsForSelectedDevice(value.ItemType, _selectedModel.DevTypeId);
                    TestableSettingsChanged?.Invoke();
                }

                Validate();
            }
        }

        private void FillModels()
        {
            Models.Clear();
            if (string.IsNullOrEmpty(_selectedBrand))
                return;

            foreach (var modelId in _allDevicesInfo.GetModelsList(_selectedBrand))
                Models.Add(new ComboboxDeviceItem(_deviceInfoProvider.GetDeviceModelName(modelId), modelId, DeviceItemType.None));
        }

        /// <summary>A camera model makes cameras; a recorder or video server model may also take one channel only (recorder mode).</summary>
        private void FillDeviceTypes()
        {
            DeviceTypes.Clear();
            if (_selectedModel == null)
                return;

            var devTypeId = _selectedModel.DevTypeId;
            if (_deviceInfoProvider.DeviceIsDoorphone(devTypeId))
                DeviceTypes.Add(new ComboboxDeviceItem(DeviceItemType.Doorphone.ToString(), devTypeId, DeviceItemType.Doorphone));
            else if (_deviceInfoProvider.DeviceIsDvr(devTypeId) || _deviceInfoProvider.DeviceIsVideoServer(devTypeId))
            {
                DeviceTypes.Add(new ComboboxDeviceItem(DeviceItemType.VideoServer.ToString(), devTypeId, DeviceItemType.VideoServer));
                DeviceTypes.Add(new ComboboxDeviceItem(DeviceItemType.Recorder.ToString(), devTypeId, DeviceItemType.Recorder));
            }
            else
                DeviceTypes.Add(new ComboboxDeviceItem(DeviceItemType.Camera.ToString(), devTypeId, DeviceItemType.Camera));

            if (!_deviceInfoProvider.OnlyCamerasAreSupported(devTypeId) && DeviceTypes.All(type => type.ItemType != DeviceItemType.Recorder))
                DeviceTypes.Add(new ComboboxDeviceItem(DeviceItemType.Recorder.ToString(), devTypeId, DeviceItemType.Recorder));
        }

        private DeviceItemType CurrentItemType()
        {
            if (BasicCameraSettingsVm.IsSpecialRecorderLicenseActive)
                return DeviceItemType.Recorder;
            return BasicCameraSettingsVm.IsDoorphone == true ? DeviceItemType.Doorphone : DeviceTypes.FirstOrDefault()?.ItemType ?? DeviceItemType.None;
        }

        private void Validate()
        {
            Validator.UpdateBrandValidationObject(_selectedBrand);
            Validator.UpdateModelValidationObject(_selectedModel?.Name);
            Validator.UpdateTypeValidationObject(_selectedDeviceType);
        }
    }
}
