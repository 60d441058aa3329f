/*
 * Builds a tree of sites and cameras showing which channels a group may configure, and writes the
 * checked channels back as configure permissions. CreateTree walks the site hierarchy breadth
 * first from the root site. It adds a header for each site and a leaf for each channel under an
 * all-objects root, and checks each leaf for the group named by the selected-item provider.
 * SaveChanges resolves that same group by Id and then allows or forbids configuration of every
 * channel in the config.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.GUI;
using GUISDK.Helpers;
using GUISDK.Themes;
using Localization.Strings;

namespace Configurator.TabPermissions.ObjectAndCamerasTree
{
    internal class ChannelsTreeBuilder : ITreeBuilder
    {
        /// <summary>
        /// Supplies the Id of the group whose rights are shown and saved; the Id is read when
        /// building and when saving, not in the constructor.
        /// </summary>
        readonly ISelectedItemProvider _selectedItemProvider;
        readonly CommonConfig _config;
        readonly bool _isReadOnly;

        public ChannelsTreeBuilder(ISelectedItemProvider selectedItemProvider, CommonConfig config, bool isReadOnly)
        {
            _selectedItemProvider = selectedItemProvider;
            _config = config;
            _isReadOnly = isReadOnly;
        }

        public List<SimpleTreeItem> CreateTree()
        {
            // The returned list holds only the root, with sites and cameras nested below it in
            // Items. With no channels at all the list stays empty and no root is shown.
            var treeItems = new List<SimpleTreeItem>();

            if (_config.ChannelsConfig.SecChannels.Any() == false)
                return treeItems;

            var sobjsToTraverse = new Queue<SecObject>();
            var tree = new ConfigureChannelTreeItem(Guid.Empty,
                                   _isReadOnly,
                                   true,
                                   null,
                                   Strings.Configurator.PermissionsEditor.AllObjectsAndCamerasHeader,
                                   true)
                          {
                              IsExpanded = true
                          };

            // The two queues stay in step: each site dequeued is paired with the tree item made
            // for it, because CreateHeaderItem enqueues to both at once. Example: a root site with
            // sites A and B leaves the queues as [A, B] and [itemA, itemB].
            var treeItemsToTraverse = new Queue<SimpleTreeItem>();
            treeItemsToTraverse.Enqueue(tree);
            treeItems.Add(tree);
            sobjsToTraverse.Enqueue(_config.ChannelsConfig.RootSecObject);

            while (sobjsToTraverse.Count > 0)
            {
                var sc = sobjsToTraverse.Dequeue();
                var parItem = treeItemsToTraverse.Dequeue();

                // Child sites are added before channels, so under each parent the site headers
                // come ahead of its cameras.
                foreach (var childSobj in sc.childObjects)
                    CreateHeaderItem(sobjsToTraverse, childSobj, parItem, treeItemsToTraverse);

                foreach (var ch in sc.channels)
                    CreateChildItem(ch, parItem);
            }

            return treeItems;
        }

        private void CreateHeaderItem(Queue<SecObject> sobjsToTraverse, SecObject childSobj, SimpleTreeItem parItem, Queue<SimpleTreeItem> treeItems)
        {
            sobjsToTraverse.Enqueue(childSobj);
            var icon = PathIconDictionary.GetTemplateByName("HomeMini24Px");
            // Site headers carry Guid.Empty rather than the site's Id, as the root does; only
            // leaves carry a channel Id.
            var headerItem = new ConfigureChannelTreeItem(Guid.Empty,
                                                               _isReadOnly,
                                                               true,
                                                               icon,
                                                               childSobj.Name,
                                                               parItem,
                                                               true) { IsExpanded = true };
            parItem.Items.Add(headerItem);

            treeItems.Enqueue(headerItem);
        }

        private void CreateChildItem(SecChannel ch, SimpleTreeItem parItem)
        {
            var icon = PathIconDictionary.GetTemplateByName("CameraMini24Px");
            var childItem = new ConfigureChannelTreeItem(ch.Id,
                                                                 _isReadOnly,
                                                                 true,
                                                                 icon,
                                                                 ch.Name,
                                                                 parItem,
                                                                 false) { IsExpanded = true };
            parItem.Items.Add(childItem);

            // The group is looked up again for every channel, and the check shows the stored
            // configure grant for that channel.
            var id = _selectedItemProvider.Id;
            var group = _config.GetGroupById(id);
            
            childItem.IsChecked = _config.IsGrantedConfigureForGroup(group, ch.Id);
        }

        public void SaveChanges(List<SimpleTreeItem> checkedItems)
        {
            var id = _selectedItemProvider.Id;
            var group = _config.GetGroupById(id);

            // Operators and groups without the configure flag lose configure access to every
            // channel, whatever is checked in the tree.
            if (group.IsOperator || group.CanConfigureChannels == false)
            {
                foreach (var channel in _config.ChannelsConfig.SecChannels)
                    _config.ForbidChannelToConfigure(channel.Id, group);
            }
            else
            {
                foreach (var channel in _config.ChannelsConfig.SecChannels)
                {
                    // Every channel in the config is written, so any channel without a matching Id
                    // among checkedItems is forbidden. Each checked item is cast to
                    // ConfigureChannelTreeItem so its Id can be compared.
                    if (checkedItems.Cast<ConfigureChannelTreeItem>().Any(a => a.Id == channel.Id))
                        _config.AllowChannelToConfigure(channel.Id, group);
                    else
                        _config.ForbidChannelToConfigure(channel.Id, group);
                }
            }
        }
    }
}
