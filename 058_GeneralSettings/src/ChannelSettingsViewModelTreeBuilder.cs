/*
 * Builds a tree of devices, doors and readers from a DeviceSyncPayload under the device tree's
 * root, checking each item whose name appears in the saved channel settings, and later reads back
 * which items are checked. RebuildTree must run before the three getters, because the lists it
 * fills are the only link between tree nodes and results; until then the getters return empty
 * lists. Each rebuild first clears the tree's collection and the three lists.
 */
using System.Collections.Generic;
using System.Linq;
using GUISDK;
using Localization.Strings.Plugins.Integration.ZkBioSecurity.Settings;
using ZkBioSecurity.Settings.ChannelSettings;

class ChannelSettingsViewModelTreeBuilder
{
    private readonly ExtendedTree _deviceTree;
    private readonly ZkBioSecurityChannelSettings _initialChannelSettings;

    /// <summary>
    /// Checkable nodes kept per category, so the getters can read their check state without walking
    /// the tree.
    /// </summary>
    private readonly List<ObjectTreeViewModel> _deviceViewModels = new List<ObjectTreeViewModel>();
    private readonly List<ObjectTreeViewModel> _doorViewModels = new List<ObjectTreeViewModel>();
    private readonly List<ObjectTreeViewModel> _readerViewModels = new List<ObjectTreeViewModel>();

    public ChannelSettingsViewModelTreeBuilder(ExtendedTree deviceTree, ZkBioSecurityChannelSettings initialChannelSettings)
    {
        _deviceTree = deviceTree;
        _initialChannelSettings = initialChannelSettings;
    }

    public List<ZkBioSecurityMonitoringObject> GetDeviceMonitoringObjects()
    {
        return GetSelectedMonitoringObjects(_deviceViewModels);
    }

    public List<ZkBioSecurityMonitoringObject> GetDoorMonitoringObjects()
    {
        return GetSelectedMonitoringObjects(_doorViewModels);
    }
    
    public List<ZkBioSecurityMonitoringObject> GetSelectedReaders()
    {
        return GetSelectedMonitoringObjects(_readerViewModels);
    }

    /// <summary>
    /// Adds one all-objects folder under the root, with one branch each for devices, doors and
    /// readers in that order, then applies the saved expansion setting.
    /// </summary>
    public void RebuildTree(DeviceSyncPayload message)
    {
        ClearCollections();

        var rootVm = _deviceTree.GetRoot();
        var allObjectsRootVm = new FolderTreeViewModel(ChannelSettings.AllObjectsRootSectionName);
        rootVm.Children.Add(allObjectsRootVm);

        BuildObjectsTreeBranch(
            ChannelSettings.DevicesTreeSectionName, 
            _deviceViewModels, 
            message.Devices.ToList<AccessRecord>(), 
            _initialChannelSettings.EventReceivingSettings.DeviceMonitoringList,
            allObjectsRootVm,
            "Hierarchy26Px");
        
        BuildObjectsTreeBranch(
            ChannelSettings.DoorsTreeSectionName,
            _doorViewModels,
            message.Doors.ToList<AccessRecord>(),
            _initialChannelSettings.EventReceivingSettings.DoorMonitoringList,
            allObjectsRootVm,
            "IntercomDoorOpen32Px");
        
        BuildObjectsTreeBranch(
            ChannelSettings.ReadersTreeSectionName,
            _readerViewModels,
            message.Readers.ToList<AccessRecord>(),
            _initialChannelSettings.EventReceivingSettings.ReaderMonitoringList,
            allObjectsRootVm,
            "Entrance16");
        
        // Sets recursive expansion from the root, then passes the saved object-filtering flag to
        // ExpandAllTree.
        rootVm.SetExpandRecursiveFromParent(true);
        _deviceTree.ExpandAllTree(_initialChannelSettings.EventReceivingSettings.IsObjectFilteringEnabled);
    }

    private static void BuildObjectsTreeBranch(
        string branchName,
        List<ObjectTreeViewModel> objectsVms,
        List<AccessRecord> objects,
        List<ZkBioSecurityMonitoringObject> initialMonitoringObjects,
        TreeViewModel allObjectsRootVm,
        string iconName)
    {
        var monitoringObjectsVm = new FolderTreeViewModel(branchName);
        allObjectsRootVm.Children.Add(monitoringObjectsVm);

        foreach (var monitoringObject in objects)
        {
            // Matching is by name only, not by id: an object renamed since the settings were saved
            // starts unchecked, and a new object that shares a saved name starts checked.
            var objectVm = new ObjectTreeViewModel(monitoringObject, iconName)
            {
                IsChecked = initialMonitoringObjects.Any(device => device.Name == monitoringObject.GetName())
            };

            monitoringObjectsVm.Children.Add(objectVm);
            objectsVms.Add(objectVm);
        }
    }

    private static List<ZkBioSecurityMonitoringObject> GetSelectedMonitoringObjects(List<ObjectTreeViewModel> objectsVms)
    {
        var monitoringObjects = new List<ZkBioSecurityMonitoringObject>();
        
        foreach (var objectVm in objectsVms)
        {
            // Any value other than true is skipped as unselected, including null if the property
            // is nullable.
            if (objectVm.IsChecked != true)
                continue;

            // Id and Name come from the synced record, so the result holds the current id even
            // though the initial match was made by name.
            var monitoringObject = new ZkBioSecurityMonitoringObject
            {
                Id = objectVm.ObjectDto.GetId(),
                Name = objectVm.ObjectDto.GetName()
            };
            
            monitoringObjects.Add(monitoringObject);
        }

        return monitoringObjects;
    }

    /// <summary>
    /// Clearing the lists along with the tree keeps the getters from returning nodes left over from
    /// a previous rebuild.
    /// </summary>
    private void ClearCollections()
    {
        _deviceTree.Collection.Clear();
        _deviceViewModels.Clear();
        _doorViewModels.Clear();
        _readerViewModels.Clear();
    }
}
