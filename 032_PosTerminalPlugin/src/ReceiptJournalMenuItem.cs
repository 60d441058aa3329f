/*
 * Provides the menu entry for the receipt journal, with a localized title and a report icon. The
 * entry counts as active only when an enabled channel has a particular event processor attached.
 * Opening it passes the tool set to the journal window launcher.
 */
using System;
using System.Linq;
using Gardalor;
using Gardalor.GUI;
using Localization;

internal class ReceiptJournalMenuItem : IClientPluginMenuItem
{
    private readonly string _header = Strings.Plugins.Integration.PosTerminal.ReceiptJournal.Title;
    private readonly string _icon = "Report";

    public string Header
    {
        get { return _header; }
    }

    public string ImageName
    {
        get { return _icon; }
    }

    public bool HasActivePlugins(IPluginClientToolSet pluginToolSet)
    {
        var channels = pluginToolSet.ConfigReader.GetChannels();
        var posEventProcessorId = new Guid("87054AD1-6EC0-4CD0-8DBC-FDF8D9D29B8C");

        // Disabled channels are ignored, so a processor attached only to them leaves the entry
        // inactive.
        var enumeratedChannels = channels
            .Where(channelDescription => !channelDescription.IsDisabled);
        var hasChannelsWithProcessor = enumeratedChannels
            .Any(ChannelDescription => ChannelDescription.AttachedEventProcessors.Contains(posEventProcessorId));

        return hasChannelsWithProcessor;
    }

    public void ShowWindow(IPluginClientToolSet pluginToolSet)
    {
        ReceiptJournalWindowLauncher.ShowReceiptJournal(pluginToolSet);
    }
}
