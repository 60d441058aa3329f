/*
 * Fills the given tree control with a checkable channel tree and pre-checks the enabled channels
 * whose attached event processors include this plugin's id. All of that happens in the
 * constructor, after which callers read the user's final choice through GetCheckedChannelsGuids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Gardalor;
using GUISDK;

internal class ChannelFilterSelector
{
    private readonly CheckableChannelTreeBuilder _channelsTreeBuilder = new CheckableChannelTreeBuilder();

    public ChannelFilterSelector(IPluginsConfigReader pluginsConfigReader, IExtendedTree channelsExtendedTree)
    {
        var pluginId = new Guid("87054AD1-6EC0-4CD0-8DBC-FDF8D9D29B8C");

        // The same id list is passed to the tree builder and used for the initial checks, and
        // disabled channels are dropped before either.
        List<Guid> guids = pluginsConfigReader
            .GetChannels()
            .Where(channelDescription => !channelDescription.IsDisabled)
            .Where(channelDescription => channelDescription.AttachedEventProcessors.Contains(pluginId))
            .Select(channelDescription => channelDescription.Id).ToList();

        var rootSecObjectDescription = pluginsConfigReader.RootSecObjectDescription;

        _channelsTreeBuilder.BuildChannelsTree(channelsExtendedTree,
            rootSecObjectDescription,
            guids,
            true);

        _channelsTreeBuilder.ExpandAllTree(true);
        _channelsTreeBuilder.SetCheckedChannelsByGuid(guids);
    }

    public List<Guid> GetCheckedChannelsGuids()
    {
        return _channelsTreeBuilder.GetCheckedChannelsIds();
    }
}
