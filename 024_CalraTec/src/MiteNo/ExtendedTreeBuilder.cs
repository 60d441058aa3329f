using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GUISDK;
using GUISDK.Controls.Trees.ViewModels.TreeViewModels;
using Strings = Localization.Strings.Plugins.Integration.RusGuard.Settings.ChannelSettingsTab;

namespace MiteNo
{
    /// <summary>
    /// Fills a settings tree (an ExtendedTree's root) with check boxes: the employee groups of the
    /// employee filter, or the networks, servers and devices of the device filter, each under one node
    /// that stands for all of them; reads back what is checked.
    /// </summary>
    internal class ExtendedTreeBuilder : IDisposable
    {
        private readonly TreeViewModel _root;
        private readonly Dictionary<CheckableTreeViewModelWithIcon, Guid> _groupNodes = new Dictionary<CheckableTreeViewModelWithIcon, Guid>();
        private readonly Dictionary<CheckableTreeViewModelWithIcon, Guid> _driverNodes = new Dictionary<CheckableTreeViewModelWithIcon, Guid>();
        private CheckableTreeViewModelWithIcon _allNode;

        public ExtendedTreeBuilder(TreeViewModel root)
        {
            _root = root;
        }

        public event EventHandler<GroupSelectionChangedEventArgs> GroupSelectionChanged;

        /// <summary>Whether the node of all networks' devices is checked.</summary>
        public bool AreAllNetworkDriversAllowed => _allNode?.IsChecked == true;

        /// <summary>
        /// The groups under the node of all groups, each named with the groups above it; a group is
        /// checked when the settings allow it. Groups are not nested in the tree: the filter allows the
        /// employees of a group itself, so checking a group leaves the groups above and below it as
        /// they are.
        /// </summary>
        public void BuildTree(List<GroupViewModel> groups, EmployeeFilterSettings settings)
        {
            _root.Children.Clear();
            _allNode = new CheckableTreeViewModelWithIcon(Strings.AllEmployeeGroups, "ConfiguratorFilledFolder19Px");
            _allNode.PropertyChanged += OnNodePropertyChanged;
            _root.Children.Add(_allNode);
            var children = new HashSet<GroupViewModel>(groups.SelectMany(g => g.ChildGroups));
            foreach (GroupViewModel group in groups.Where(g => !children.Contains(g)))
            {
                AddGroup(group, null, settings);
            }

            _allNode.VerifyTreeModel();
            _root.SetExpandRecursiveFromParent(true);
        }

        /// <summary>
        /// The networks with their device servers and devices (nested as the devices are) under the
        /// node of all devices, which is checked when the settings allow all devices.
        /// </summary>
        public void BuildTree(List<NetworkViewModel> networks, DriverFilterSettings settings)
        {
            _root.Children.Clear();
            _allNode = new CheckableTreeViewModelWithIcon(Strings.AllNetworkDevices, "ConfiguratorFilledFolder19Px");
            _root.Children.Add(_allNode);
            foreach (NetworkViewModel network in networks ?? new List<NetworkViewModel>())
            {
                var networkNode = new CheckableTreeViewModelWithIcon(network.Info.Name, "Hierarchy26Px");
                _allNode.Children.Add(networkNode);
                foreach (ServerViewModel server in network.Servers)
                {
                    var serverNode = new CheckableTreeViewModelWithIcon(server.Info.Name, "Hierarchy26Px");
                    networkNode.Children.Add(serverNode);
                    AddDrivers(serverNode, server.Drivers);
                }
            }

            _allNode.VerifyTreeModel();
            if (settings.AllowAllDevices)
            {
                _allNode.IsChecked = true;
            }

            _root.SetExpandRecursiveFromParent(true);
        }

        public IEnumerable<Guid> GetAllowedGroupIds()
        {
            return _groupNodes.Where(node => node.Key.IsChecked == true).Select(node => node.Value).ToList();
        }

        /// <summary>The checked devices under the node given, or under all networks when it is null.</summary>
        public IEnumerable<Guid> GetSelectedDrivers(TreeViewModel parent)
        {
            return _driverNodes.Where(node => node.Key.IsChecked == true && (parent == null || IsUnder(node.Key, parent)))
                .Select(node => node.Value).ToList();
        }

        public void Dispose()
        {
            if (_allNode != null)
            {
                _allNode.PropertyChanged -= OnNodePropertyChanged;
            }

            foreach (CheckableTreeViewModelWithIcon node in _groupNodes.Keys)
            {
                node.PropertyChanged -= OnNodePropertyChanged;
            }
        }

        private void AddGroup(GroupViewModel group, string parentPath, EmployeeFilterSettings settings)
        {
            string path = parentPath == null ? group.Group.Name : parentPath + " / " + group.Group.Name;
            var node = new CheckableTreeViewModelWithIcon(path, "ConfiguratorFilledFolder19Px");
            _allNode.Children.Add(node);
            foreach (GroupViewModel child in group.ChildGroups)
            {
                AddGroup(child, path, settings);
            }

            Guid id = Guid.Parse(group.Group.ID);
            _groupNodes[node] = id;
            node.PropertyChanged += OnNodePropertyChanged;
            if (settings.AllowedGroups.Contains(id))
            {
                node.IsChecked = true;
            }
        }

        private void AddDrivers(TreeViewModel parent, IEnumerable<DriverViewModel> drivers)
        {
            foreach (DriverViewModel driver in drivers)
            {
                var node = new CheckableTreeViewModelWithIcon(driver.Info.Name, "Entrance16");
                parent.Children.Add(node);
                _driverNodes[node] = Guid.Parse(driver.Info.Id);
                AddDrivers(node, driver.ChildDrivers);
                if (driver.IsSelected)
                {
                    node.IsChecked = true;
                }
            }
        }

        private void OnNodePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(TreeViewModel.IsSelected))
            {
                return;
            }

            var node = (CheckableTreeViewModelWithIcon)sender;
            bool isAll = node == _allNode;
            Guid id = isAll || !_groupNodes.TryGetValue(node, out Guid groupId) ? Guid.Empty : groupId;
            GroupSelectionChanged?.Invoke(this, new GroupSelectionChangedEventArgs(node.IsSelected, isAll, id));
        }

        private static bool IsUnder(TreeViewModel node, TreeViewModel parent)
        {
            for (TreeViewModel current = node.Parent; current != null; current = current.Parent)
            {
                if (current == parent)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
