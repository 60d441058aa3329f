/*
 * Builds fresh ObservableCollections of SecServerComboboxItem for server pickers. Each collection
 * filters ISecServerProvider entries by their IsReplication and IsVideoAnalyticsServer flags and
 * copies each kept server's name, id and operating system. Main servers are those with neither
 * flag. Replication servers have IsReplication set and not the analytics flag. Video analytics
 * servers are all analytics servers. The reservation list is the main list with an Empty entry
 * first.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Configurator.Common;

namespace Configurator.TabCameras.TabConnection
{
    class ServerComboboxItemsGetter
    {
        /// <summary>
        /// Keeps the input order. An empty source gives an empty collection.
        /// </summary>
        internal ObservableCollection<SecServerComboboxItem> GetMainServerComboboxItems(IEnumerable<ISecServerProvider> servers)
        {
            var res = new ObservableCollection<SecServerComboboxItem>();
            foreach (var server in servers)
            {
                if (!server.IsReplication && !server.IsVideoAnalyticsServer)
                {
                    var comboboxItem = new SecServerComboboxItem()
                    {
                        Name = server.Name,
                        ServerId = server.Id,
                        OperatingSystem = server.PlatformInformation.OperatingSystem
                    };
                    res.Add(comboboxItem);
                }
            }
            return res;
        }

        internal ObservableCollection<SecServerComboboxItem> GetReservationServerComboboxItems(IEnumerable<ISecServerProvider> servers)
        {
            var comboboxItems = GetMainServerComboboxItems(servers);
            // Empty is always placed at index 0, even when no main server exists, so choosing no
            // reservation server stays possible.
            comboboxItems.Insert(0, SecServerComboboxItem.Empty);
            return comboboxItems;
        }

        internal ObservableCollection<SecServerComboboxItem> GetReplicationServerComboboxItems(IEnumerable<ISecServerProvider> servers)
        {
            var res = new ObservableCollection<SecServerComboboxItem>();
            foreach (var server in servers)
            {
                if (server.IsReplication && !server.IsVideoAnalyticsServer)
                {
                    var comboboxItem = new SecServerComboboxItem()
                    {
                        Name = server.Name,
                        ServerId = server.Id,
                        OperatingSystem = server.PlatformInformation.OperatingSystem
                    };
                    res.Add(comboboxItem); 
                }
            }
            // Empty is added only when at least one replication server was found. Otherwise the
            // list stays empty, with no lone Empty entry.
            if (res.Count > 0)
            {
                res.Insert(0, SecServerComboboxItem.Empty);
            }

            return res;
        }

        internal ObservableCollection<SecServerComboboxItem> GetVideoAnalyticsServerComboboxItems(IEnumerable<ISecServerProvider> servers)
        {
            var res = new ObservableCollection<SecServerComboboxItem>();
            foreach (var server in servers)
            {
                // IsReplication is not checked here, so an analytics server that is also a
                // replication server appears in this list.
                if (server.IsVideoAnalyticsServer)
                {
                    var comboboxItem = new SecServerComboboxItem()
                    {
                        Name = server.Name,
                        ServerId = server.Id,
                        OperatingSystem = server.PlatformInformation.OperatingSystem
                    };
                    res.Add(comboboxItem);
                }
            }
            // As with replication servers, Empty is added only when the list is not empty.
            if (res.Count > 0)
            {
                res.Insert(0, SecServerComboboxItem.Empty);
            }

            return res;
        }
    }
}
