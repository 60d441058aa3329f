using System.Runtime.InteropServices;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using GUISDK.Helpers;
using PosTerminalPlugin.Settings;

/// <summary>
/// The POS terminal of a channel: reads its receipt printer's stream (ReceiptMonitor) and raises
/// each receipt row and each finished receipt as the channel's events. Its settings dialog is the
/// channel settings window.
/// </summary>
[Guid("87054AD1-6EC0-4CD0-8DBC-FDF8D9D29B8C")]
[PluginGUILocalizedName("Plugins.Integration.PosTerminal.PluginName")]
[PluginHasSettings]
class PosTerminalEventProcessor : EventProcessor
{
    ReceiptMonitor _receiptMonitor;

    public override void Start(PluginSettings settings)
    {
        var channelSettings = settings.channelSpecificSettings as PosTerminalChannelSettings ?? new PosTerminalChannelSettings();
        _receiptMonitor = new ReceiptMonitor(channelSettings);
        _receiptMonitor.ReceiptEventReceived += rawEvent => GenerateEvent(rawEvent, true);
    }

    public override void Stop()
    {
        _receiptMonitor?.Dispose();
        _receiptMonitor = null;
    }

    public override PluginSettings SetSettings(PluginSettings settings)
    {
        var channelSettings = settings.channelSpecificSettings as PosTerminalChannelSettings ?? new PosTerminalChannelSettings();
        var viewModel = new PosTerminalSettingsViewModel(channelSettings);
        var window = new PosTerminalSettingsWindow(viewModel) { Owner = AncestorHelper.FindActiveWindow() };
        if (window.ShowDialog() == true)
        {
            settings.channelSpecificSettings = viewModel.BuildSettings();
        }

        return settings;
    }
}
