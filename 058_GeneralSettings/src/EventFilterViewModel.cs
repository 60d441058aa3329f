/*
 * Edits the event-receiving filters of a channel. It starts from stored settings and builds a
 * device tree once SetDeviceTree supplies one. It rebuilds that tree from each incoming payload
 * and produces new channel settings from the tree's current selections. SetDeviceTree has to be
 * called before HandleEvent or BuildChannelSettings, because both use the builder it creates.
 */
using GUISDK;
using GUISDK.Helpers;
using Localization;
using ZkBioSecurity.Settings.ChannelSettings;

internal class EventFilterViewModel : BaseViewModel
{
    private readonly ZkBioSecurityChannelSettings _settings;
    /// <summary>
    /// This stays null until SetDeviceTree runs.
    /// </summary>
    private ChannelSettingsViewModelTreeBuilder _deviceTreeViewModels;

    public EventFilterViewModel(ZkBioSecurityChannelSettings settings)
    {
        _settings = settings;
        // Only the filtering flag is read from the stored settings; the monitoring lists come from
        // the tree.
        IsFilteringByObjects = settings.EventReceivingSettings.IsObjectFilteringEnabled;
    }

    public bool IsFilteringByObjects
    {
        get { return NotifyPropertyGet(() => IsFilteringByObjects); }
        set { NotifyPropertySet(() => IsFilteringByObjects, value); }
    }

    public bool IsConnected
    {
        get { return NotifyPropertyGet(() => IsConnected); }
        private set { NotifyPropertySet(() => IsConnected, value); }
    }

    public void SetDeviceTree(ExtendedTree deviceTree)
    {
        _deviceTreeViewModels = new ChannelSettingsViewModelTreeBuilder(deviceTree, _settings);
    }

    public void HandleEvent(DeviceSyncPayload message)
    {
        _deviceTreeViewModels.RebuildTree(message);
        // Set after the first payload is handled; nothing here resets it to false.
        IsConnected = true;
    }

    public ZkBioSecurityChannelSettings BuildChannelSettings()
    {
        var allDevices = _deviceTreeViewModels.GetDeviceMonitoringObjects();
        var allDoors = _deviceTreeViewModels.GetDoorMonitoringObjects();
        var allReaders = _deviceTreeViewModels.GetSelectedReaders();

        var eventReceivingSettings = new EventReceivingSettings
        {
            DeviceMonitoringList = allDevices,
            DoorMonitoringList = allDoors,
            ReaderMonitoringList = allReaders,
            IsObjectFilteringEnabled = IsFilteringByObjects
        };

        // The returned model fills only EventReceivingSettings and copies nothing else from
        // _settings.
        var model = new ZkBioSecurityChannelSettings
        {
            EventReceivingSettings = eventReceivingSettings
        };
        return model;
    }
}
