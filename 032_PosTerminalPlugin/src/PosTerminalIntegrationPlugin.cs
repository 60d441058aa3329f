using System.Runtime.InteropServices;
using Gardalor;
using PosTerminalPlugin.EventsReceiving.Events;

/// <summary>
/// The POS terminal plug-in: its two events and their event processor (server), and the receipt
/// journal in the client's menu.
/// </summary>
[Guid("3C0E5B1A-7D2F-4A8E-9B61-5F0D2C7A4E93")]
[PluginGUILocalizedName("Plugins.Integration.PosTerminal.PluginName")]
class PosTerminalIntegrationPlugin : IPlugin
{
    public string Name => "Plugins.Integration.PosTerminal.PluginName";

    public void Initialize(IPluginHost host)
    {
        host.RegisterExternalEvent(typeof(PosTerminalReceiptRowEvent));
        host.RegisterExternalEvent(typeof(PosTerminalFinishedReceiptEvent));
        host.RegisterEventProcessor(typeof(PosTerminalEventProcessor));
        host.RegisterClientMenuItem(typeof(ReceiptJournalMenuItem));
    }
}
