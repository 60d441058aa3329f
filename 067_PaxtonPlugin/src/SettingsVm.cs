/*
 * View model behind the Paxton settings window, made of a general section and a channel section.
 * It passes two signals from the general section to the channel section: a refresh request reloads
 * the channel's object lists using the connection info, and a connection-state change sets the
 * channel's IsConnected. SetSettings reads both sections to build the settings to save.
 */
using GUISDK.Helpers;
using Gardalor;
using PaxtonPlugin.Settings;

internal class SettingsVm : BaseViewModel
{
    private readonly GeneralSettingsViewModel _settingsSectionVm;
    private readonly ChannelSettingsViewModel _objectsSettingsSectionVm;

    public SettingsVm(PaxtonGeneralSettings paxtonGeneralSettings, PaxtonChannelSettings paxtonChannelSettings)
    {
        _settingsSectionVm = new GeneralSettingsViewModel(paxtonGeneralSettings);
        GeneralSettingsVm.RefreshDeviceListRequest += GeneralSettingsVmOnRefreshDeviceListRequest;
        GeneralSettingsVm.SettingsThatLeadDisconnectChanged += GeneralSettingsVmOnSettingsThatLeadDisconnectChanged;
        _objectsSettingsSectionVm = new ChannelSettingsViewModel(paxtonChannelSettings);
    }

    public GeneralSettingsViewModel GeneralSettingsVm => _settingsSectionVm;

    public ChannelSettingsViewModel ChannelSettingsVm => _objectsSettingsSectionVm;


    /// <summary>
    /// The object lists are reloaded with the connection info that the general section supplies.
    /// </summary>
    private void GeneralSettingsVmOnRefreshDeviceListRequest(PaxtonConnectionInfo settings)
    {
        ChannelSettingsVm.RefreshObjectLists(settings);
    }

    /// <summary>
    /// The flag the general section raises is passed on unchanged, so the channel section follows
    /// the current connection state.
    /// </summary>
    private void GeneralSettingsVmOnSettingsThatLeadDisconnectChanged(bool isConnected)
    {
        ChannelSettingsVm.IsConnected = isConnected;
    }
}
