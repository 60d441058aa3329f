using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GUISDK;
using GUISDK.Controls.Trees.ViewModels.TreeViewModels;
using GUISDK.Helpers;
using PaxtonPlugin.Client;
using PaxtonPlugin.Settings;

/// <summary>
/// The object section of the Paxton settings dialog: the server's users, devices, doors and operators as
/// a checkable tree (checked as the channel's lists have them), read back into the channel's filter.
/// </summary>
internal class ChannelSettingsViewModel : BaseViewModel
{
    private readonly PaxtonChannelSettings _settings;
    private readonly Dictionary<string, List<ObjectItem>> _branches = new Dictionary<string, List<ObjectItem>>();
    private IExtendedTree _deviceTree;

    public ChannelSettingsViewModel(PaxtonChannelSettings settings)
    {
        _settings = settings;
        IsFilteringByObjects = settings.IsFilteringByObjects;
    }

    public TreeViewModel Root { get; } = new TreeViewModel(string.Empty);

    public bool IsConnected
    {
        get { return NotifyPropertyGet(() => IsConnected); }
        set { NotifyPropertySet(() => IsConnected, value); }
    }

    public bool IsFilteringByObjects
    {
        get { return NotifyPropertyGet(() => IsFilteringByObjects); }
        set { NotifyPropertySet(() => IsFilteringByObjects, value); }
    }

    public void SetDeviceTree(IExtendedTree deviceTree)
    {
        _deviceTree = deviceTree;
        ShowTree();
    }

    /// <summary>Loads the lists with the given connection; a failure leaves the dialog disconnected.</summary>
    public async Task RefreshObjectLists(PaxtonConnectionInfo connection)
    {
        try
        {
            var client = new PaxtonClient(connection.Settings);
            Doors doors = await client.GetDoors();
            var allDoors = doors.Items.Concat(doors.Groups.SelectMany(group => group.Items)).Cast<PaxtonObject>().ToList();
            Root.Children.Clear();
            _branches.Clear();
            AddBranch("Users", await client.GetUsers(), _settings.UserIdList);
            AddBranch("Devices", await client.GetDevices(), _settings.DeviceIdList);
            AddBranch("Doors", allDoors, _settings.DoorIdList);
            AddBranch("Operators", await client.GetOperators(), _settings.OperatorIdList);
            ShowTree();
            IsConnected = true;
        }
        catch (Exception ex)
        {
            PaxtonIntegrationPlugin.Logger?.LogException(ex, "Paxton. The object lists could not be loaded");
            IsConnected = false;
        }
    }

    public PaxtonChannelSettings GetGeneralSettingsForSave()
    {
        if (_branches.Count == 0)
        {
            _settings.IsFilteringByObjects = IsFilteringByObjects;
            return _settings;
        }

        return new PaxtonChannelSettings
        {
            IsFilteringByObjects = IsFilteringByObjects,
            UserIdList = Checked("Users"),
            DeviceIdList = Checked("Devices"),
            DoorIdList = Checked("Doors"),
            OperatorIdList = Checked("Operators")
        };
    }

    private void AddBranch(string name, List<PaxtonObject> objects, List<int> selected)
    {
        var folder = new CheckableTreeViewModelWithIcon(name, "ConfiguratorFilledFolder19Px");
        var items = objects.Select(o => new ObjectItem(o) { IsChecked = selected.Contains(o.Id) }).ToList();
        items.ForEach(folder.Children.Add);
        Root.Children.Add(folder);
        _branches[name] = items;
    }

    private List<int> Checked(string branch)
    {
        return _branches[branch].Where(item => item.IsChecked == true).Select(item => item.Object.Id).ToList();
    }

    private void ShowTree()
    {
        if (_deviceTree == null)
        {
            return;
        }

        _deviceTree.Collection.Clear();
        foreach (TreeViewModel branch in Root.Children)
        {
            _deviceTree.Collection.Add(branch);
        }
    }

    private class ObjectItem : CheckableTreeViewModelWithIcon
    {
        public ObjectItem(PaxtonObject paxtonObject) : base(paxtonObject.Name, "Entrance16")
        {
            Object = paxtonObject;
        }

        public PaxtonObject Object { get; }
    }
}
