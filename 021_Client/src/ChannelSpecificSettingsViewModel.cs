/*
 * Keeps the channel's event filter settings editable as a device list. The constructor copies the
 * filtering flag and turns each saved device name into a DeviceItemViewModel. The add command and
 * each item's delete request then grow and shrink DeviceViewModels, and BuildSettings reads the
 * flag and the current names back into a new settings object. Every item, whether loaded or added,
 * is made by GetDeviceViewModel, so each one has its delete request wired.
 */
#region Using Directives

using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Gardalor.GUI;
using GUISDK.Helpers;
using Lanviza.Settings.ChannelSpecificSettings;
using Strings = Localization.Strings.Plugins.Integration.Lanviza.Settings.ChannelSpecificSettings;

#endregion

internal class ChannelSpecificSettingsViewModel : BaseViewModel
{
    #region Own properties

    public ICommand AddDeviceCommand { get; }

    public ObservableCollection<DeviceItemViewModel> DeviceViewModels { get; set; }

    public bool IsFilteringByObjects
    {
        get => NotifyPropertyGet(() => IsFilteringByObjects);
        set => NotifyPropertySet(() => IsFilteringByObjects, value);
    }

    #endregion

    #region Constructors

    public ChannelSpecificSettingsViewModel(LanvizaChannelSpecificSettings settings)
    {
        IsFilteringByObjects = settings.EventReceivingSettings.IsFilteringByObjects;

        DeviceViewModels = LoadFilterObjects(settings);

        AddDeviceCommand = new RelayCommand(AddDevice);
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Creates a fresh settings object and leaves the one given to the constructor untouched. Names
    /// are taken in list order with no deduplication, so two items both named the same give two
    /// equal names.
    /// </summary>
    public LanvizaChannelSpecificSettings BuildSettings()
    {
        var isFilteringByObjects = IsFilteringByObjects;

        var deviceNames = DeviceViewModels.Select(deviceViewModel => deviceViewModel.DeviceName);

        var settings = new LanvizaChannelSpecificSettings
        {
            EventReceivingSettings = new LanvizaEventReceivingSettings
            {
                IsFilteringByObjects = isFilteringByObjects,
                DeviceNames = [.. deviceNames]
            }
        };

        return settings;
    }

    #endregion

    #region Private methods

    /// <summary>
    /// A new item starts with the localized placeholder name and in edit mode, so the user can type
    /// a real name right away.
    /// </summary>
    private void AddDevice(object parameter)
    {
        var deviceName = Strings.DeviceName;

        var deviceViewModel = GetDeviceViewModel(deviceName);
        deviceViewModel.IsInEditMode = true;

        DeviceViewModels.Add(deviceViewModel);
    }

    private DeviceItemViewModel GetDeviceViewModel(string deviceName)
    {
        var deviceViewModel = new DeviceItemViewModel
        {
            DeviceName = deviceName
        };

        deviceViewModel.DeleteRequested += OnDeleteDeviceRequested;

        return deviceViewModel;
    }

    /// <summary>
    /// Unsubscribes before removing, so the removed item no longer holds a delegate back to this
    /// view model.
    /// </summary>
    private void OnDeleteDeviceRequested(DeviceItemViewModel deviceViewModel)
    {
        deviceViewModel.DeleteRequested -= OnDeleteDeviceRequested;

        DeviceViewModels.Remove(deviceViewModel);
    }

    private ObservableCollection<DeviceItemViewModel> LoadFilterObjects(LanvizaChannelSpecificSettings settings)
    {
        var channelViewModels = new ObservableCollection<DeviceItemViewModel>();

        foreach (var deviceName in settings.EventReceivingSettings.DeviceNames)
        {
            var deviceViewModel = GetDeviceViewModel(deviceName);
            channelViewModels.Add(deviceViewModel);
        }

        return channelViewModels;
    }

    #endregion
}
