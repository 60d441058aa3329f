/// <summary>
/// Turns the event receiving choices edited in the base view model into a DorraTro-specific
/// settings object for a channel.
/// </summary>
internal class ChannelEventReceivingSettingsVm: EventReceivingSettingsViewModel
{
    public ChannelEventReceivingSettingsVm(ExternalSystems.Common.Events.EventReceivingSettings eventReceivingSettings) : base(eventReceivingSettings)
    {
    }

    public override ExternalSystems.Common.Events.EventReceivingSettings GetEventReceivingSettings()
    {
        var monitoringObjects = GetMonitoringObjectsByType();
        // Starting from an empty object means the filtering flag and the chosen monitoring objects
        // are the only values copied from the editor.
        var eventReceivingSettings = global::DorraTro.Settings.ChannelSettings.DorraTroEventReceivingSettings.CreateEmpty();
        eventReceivingSettings.IsObjectFilteringEnabled = IsFilteringByObjects;
        eventReceivingSettings.MonitoringObjects = monitoringObjects;
        return eventReceivingSettings;
    }
}
