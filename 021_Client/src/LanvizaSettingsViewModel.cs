/*
 * Root data context for the settings window, pairing a general-settings view model with a
 * channel-specific one, each built once from the settings passed in. The configurator reads both
 * back through the two properties after the dialog is accepted.
 */
using System.Diagnostics;
using GUISDK.Helpers;
using Lanviza.Settings.ChannelSpecificSettings;
using Lanviza.Settings.GeneralSettings;

internal class LanvizaSettingsViewModel : BaseViewModel {

    #region Constructors

    public LanvizaSettingsViewModel(LanvizaGeneralSettings generalSettings, LanvizaChannelSpecificSettings channelSpecificSettings) {
        // The general settings go to FtpConnectionTestViewModel, not to
        // ConnectionSettingsViewModel.
        _generalSettingsVm = new FtpConnectionTestViewModel(generalSettings);
        _channelSpecificSettingsVm = new ChannelSpecificSettingsViewModel(channelSpecificSettings);
    }

    #endregion

    #region Public Properties

    public FtpConnectionTestViewModel GeneralSettingsVm => _generalSettingsVm;

    public ChannelSpecificSettingsViewModel ChannelSpecificSettingsVm => _channelSpecificSettingsVm;

    #endregion

    #region Private Fields

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly FtpConnectionTestViewModel _generalSettingsVm;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ChannelSpecificSettingsViewModel _channelSpecificSettingsVm;

    #endregion
}
