/*
 * Holds the view models behind the channel and event-receiving settings screens and builds the
 * checkable object tree shown in the device tree. A channel view model forwards the device tree
 * and each new object index to its event-receiving view model. That view model creates an
 * ObjectTreeBuilder once the tree is set and asks it to rebuild. The builder lays out an
 * all-objects folder, one folder per object kind, that kind's group hierarchy, and the objects
 * under their groups. Objects start checked when they appear in the initial settings, and the
 * checked objects are read back per kind to build new settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExternalSystems.Common;
using ExternalSystems.Common.Events;
using GUISDK;
using GUISDK.Helpers;
using GUISDK.Controls.Trees.ViewModels.TreeViewModels;
using Localization;

namespace ExternalSystems.GuiCommon.ChannelSettings
{
    /// <summary>
    /// Pairs a channel's starting settings with the event-receiving view model and passes tree work
    /// on to it.
    /// </summary>
    public abstract class ChannelSettingsViewModel<TChannelSettings> : BaseViewModel
    {
        protected readonly TChannelSettings InitialChannelSettings;

        public abstract TChannelSettings GetChannelSettings();

        protected ChannelSettingsViewModel(TChannelSettings initialChannelSettings,
            EventReceivingSettingsViewModel eventReceivingSettigsVm)
        {
            InitialChannelSettings = initialChannelSettings;
            EventReceivingSettigsVm = eventReceivingSettigsVm;
        }

        public EventReceivingSettingsViewModel EventReceivingSettigsVm { get; }

        /// <summary>
        /// Becomes true only in UpdateObjects, after the tree was rebuilt; nothing here sets it
        /// back to false.
        /// </summary>
        public bool IsConnected
        {
            get => NotifyPropertyGet(() => IsConnected);
            private set => NotifyPropertySet(() => IsConnected, value);
        }

        /// <summary>
        /// Call this before UpdateObjects, because it creates the tree builder that
        /// UpdateObjectTree uses.
        /// </summary>
        public void SetDeviceTree(ExtendedTree deviceTree)
        {
            EventReceivingSettigsVm.SetDeviceTree(deviceTree);
        }
        
        public void UpdateObjects(ExternalObjectsIndex objectsInfo)
        {
            EventReceivingSettigsVm.UpdateObjectTree(objectsInfo);
            // Set only after the rebuild returns, so a rebuild that throws leaves the flag as it
            // was.
            IsConnected = true;
        }
    }
}

/// <summary>
/// Checkable tree node with a fixed folder icon, also used as the base for group nodes.
/// </summary>
internal class FolderViewModel : CheckableTreeViewModelWithIcon
{
    public FolderViewModel(string name) : base(name, "ConfiguratorFilledFolder19Px")
    {
    }
}

internal static class DictionaryExtensions
{
    /// <summary>
    /// Returns the stored value, or stores a new TValue under the key and returns that, so changes
    /// to a returned list show up in the dictionary; for example, an empty dictionary asked for key
    /// A gains one entry holding an empty list.
    /// </summary>
    public static TValue GetOrCreate<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
        where TValue : new()
    {
        if (dictionary.TryGetValue(key, out TValue value))
        {
            return value;
        }

        value = new TValue();
        dictionary[key] = value;
        return value;
    }
}

/// <summary>
/// The builder is null until SetDeviceTree runs, and both UpdateObjectTree and
/// GetMonitoringObjectsByType dereference it, so they need SetDeviceTree to have been called first.
/// </summary>
public abstract class EventReceivingSettingsViewModel : BaseViewModel
{
    private ObjectTreeBuilder? _innerModel;
    private readonly EventReceivingSettings _initialEventReceivingSettings;

    public abstract EventReceivingSettings GetEventReceivingSettings();

    protected EventReceivingSettingsViewModel(EventReceivingSettings initialEventReceivingSettings)
    {
        _initialEventReceivingSettings = initialEventReceivingSettings;
        // Seeded from the initial settings; nothing shown writes later changes back into them.
        IsFilteringByObjects = _initialEventReceivingSettings.IsObjectFilteringEnabled;
    }

    public bool IsFilteringByObjects
    {
        get => NotifyPropertyGet(() => IsFilteringByObjects);
        set => NotifyPropertySet(() => IsFilteringByObjects, value);
    }

    /// <summary>
    /// Each call makes a new builder with no object nodes, so earlier nodes are dropped until the
    /// next UpdateObjectTree.
    /// </summary>
    internal void SetDeviceTree(ExtendedTree deviceTree)
    {
        _innerModel = new ObjectTreeBuilder(deviceTree, _initialEventReceivingSettings);
    }
    
    internal void UpdateObjectTree(ExternalObjectsIndex objectsInfo)
    {
        _innerModel!.UpdateTree(objectsInfo);
    }

    /// <summary>
    /// Gives subclasses a fresh dictionary of the currently checked objects per kind on every call.
    /// </summary>
    protected Dictionary<ExternalSystemObjectTypes, List<MonitoringObject>> GetMonitoringObjectsByType()
    {
        return _innerModel!.GetCheckedMonitoringObjects();
    }
}

internal class ObjectTreeBuilder
{
    private readonly ExtendedTree _deviceTree;
    private readonly EventReceivingSettings _initialEventReceivingSettings;

    /// <summary>
    /// Per-kind lists of object nodes that persist across rebuilds and are emptied rather than
    /// removed, so a kind seen once keeps its key.
    /// </summary>
    private readonly Dictionary<ExternalSystemObjectTypes, List<ObjectViewModel>> _objectTreeModels = new();

    public ObjectTreeBuilder(ExtendedTree deviceTree, EventReceivingSettings initialEventReceivingSettings)
    {
        _deviceTree = deviceTree;
        _initialEventReceivingSettings = initialEventReceivingSettings;
    }

    public void UpdateTree(ExternalObjectsIndex objectsInfo)
    {
        // Empties the device tree and the per-kind lists first, so repeated updates do not
        // duplicate nodes.
        ClearModel();

        TreeViewModel root = _deviceTree.GetRoot();
        FolderViewModel allObjectsRootSection = new FolderViewModel(Strings.Plugins.Integration.Common.Settings.ChannelSettings.AllObjectsRootSectionName);
        root.Children.Add(allObjectsRootSection);
        
        // get old checked statuses
        foreach (ExternalSystemObjectTypes type in objectsInfo.MonitorableObjectsByType.Keys)
        {
            List<IMonitorableObject> allObjects = objectsInfo.MonitorableObjectsByType[type];
            // GetOrCreate adds an empty list to objectsInfo.ExternalObjectsByType for kinds with no groups;
            // such a kind's objects then find no group, and Single throws.
            List<IExternalObject> typeAllGroups = objectsInfo.ExternalObjectsByType.GetOrCreate(type);
            List<ObjectViewModel> typeObjectTreeModels = _objectTreeModels.GetOrCreate(type);
            // A copy, so GetOrCreate below can add empty lists without changing the settings' own
            // dictionary; for a kind absent from the settings the copy gets an empty list and
            // every object of that kind starts unchecked.
            Dictionary<ExternalSystemObjectTypes, List<MonitoringObject>> checkedObjects = new(_initialEventReceivingSettings.MonitoringObjects);
            List<MonitoringObject> typeCheckedObjects = checkedObjects.GetOrCreate(type);
                            
            AddObjectTypeSection(type, allObjects.ToList(), typeAllGroups.ToList(), typeObjectTreeModels,
                typeCheckedObjects, allObjectsRootSection);
        }
                
        root.SetExpandRecursiveFromParent(true);
        // Expansion follows the initial filtering flag, not the current IsFilteringByObjects
        // value.
        _deviceTree.ExpandAllTree(_initialEventReceivingSettings.IsObjectFilteringEnabled);
    }

    /// <summary>
    /// Returns an entry for every kind in the model, possibly with an empty list; only object nodes
    /// are read, never folders or groups.
    /// </summary>
    public Dictionary<ExternalSystemObjectTypes, List<MonitoringObject>> GetCheckedMonitoringObjects()
    {
        Dictionary<ExternalSystemObjectTypes, List<MonitoringObject>> dict = new();
        foreach (ExternalSystemObjectTypes type in _objectTreeModels.Keys)
        {
            List<MonitoringObject> list = new List<MonitoringObject>();
            dict[type] = list;
            
            List<ObjectViewModel> objectTreeModels = _objectTreeModels[type];
            foreach (ObjectViewModel objectTreeModel in objectTreeModels)
            {
                // A null (indeterminate) check state counts as unchecked.
                if (!objectTreeModel.IsChecked.GetValueOrDefault())
                {
                    continue;
                }

                MonitoringObject monitoringObjectDto = objectTreeModel.ObjectDto.ToMonitoringObject();
                list.Add(monitoringObjectDto);
            }
        }

        return dict;
    }

    private void AddObjectTypeSection(ExternalSystemObjectTypes type,
        List<IMonitorableObject> typeObjects,
        List<IExternalObject> typeAllGroups,
        List<ObjectViewModel> typeObjectTreeModels,
        List<MonitoringObject> typeCheckedObjects,
        FolderViewModel allObjectsRootSection)
    {
        // One folder per kind, labelled with the kind's localized description.
        FolderViewModel folderTreeModel = new FolderViewModel(type.GetLocalizedDescription());
        allObjectsRootSection.Children.Add(folderTreeModel);

        // The icon name from the kind's attribute, passed to every object node of this kind.
        string fileExtension = type.GetStringValue();
            
        // Groups are built before objects so each object can find its parent group among them.
        List<ObjectGroupViewModel> allGroupTreeModels = CreateGroupModels(typeAllGroups, folderTreeModel);
            
        foreach (IMonitorableObject objectItem in typeObjects)
        {
            void CreateModel()
            {
                IMonitorableObject objectData = objectItem;
                ObjectViewModel objectTreeModel = new ObjectViewModel(objectData, fileExtension);
                var monitoringObject = objectData.ToMonitoringObject();
                // Each object must match exactly one group by id; none or duplicate ids throw
                // InvalidOperationException.
                ObjectGroupViewModel groupTreeModel = allGroupTreeModels.Single(model =>
                    model.ObjectGroupDto.Id == objectData.ParentId);
                groupTreeModel.Children.Add(objectTreeModel);
                // Checks are restored from the initial settings on every rebuild, matching by Key
                // within this kind, so checks made since are replaced.
                objectTreeModel.IsChecked = typeCheckedObjects.Any(g => g.Key == monitoringObject.Key);
                typeObjectTreeModels.Add(objectTreeModel);
            }

            CreateModel();
        }
    }

    /// <summary>
    /// Builds groups level by level: first groups with no parent id, then groups whose parent was
    /// added in the previous level. Groups whose parent never appears, or that form a cycle, are
    /// left out.
    /// </summary>
    private List<ObjectGroupViewModel> CreateGroupModels(List<IExternalObject> allGroups,
        FolderViewModel folderTreeModel)
    {
        List<ObjectGroupViewModel> groupModels = new List<ObjectGroupViewModel>();
        // Holds groups not yet placed; the loop ends when all are placed or a level comes out
        // empty.
        List<IExternalObject> bindingPoints = allGroups.ToList();
        var filtered = allGroups.Where(s => string.IsNullOrEmpty(s.ParentId));
        List<IExternalObject> lastLevelClassificationGroups = filtered.ToList();
        while (bindingPoints.Count > 0 && lastLevelClassificationGroups.Count > 0)
        {
            foreach (IExternalObject _classificationGroup in lastLevelClassificationGroups)
            {
                void Do()
                {
                    IExternalObject classificationGroup = _classificationGroup;
                    ObjectGroupViewModel treeModel = new ObjectGroupViewModel(classificationGroup);
                    // With duplicate group ids the first one built is used as parent; when none
                    // matches, the group goes straight under the kind folder.
                    FolderViewModel parentModel = groupModels.FirstOrDefault(g =>
                        g.ObjectGroupDto.Id == classificationGroup.ParentId) ?? folderTreeModel;
                    parentModel.Children.Add(treeModel);
                    bindingPoints.Remove(classificationGroup);
                    groupModels.Add(treeModel);
                }

                Do();
            }

            // The next level is the unplaced groups whose parent id is one of the ids just placed;
            // for example, groups A (no parent), B (parent A) and C (parent B) are placed as
            // levels [A], [B], [C].
            var nextLevelClassificationGroups = bindingPoints
                .Where(g => lastLevelClassificationGroups.Select(clg => clg.Id).Contains(g.ParentId))
                .ToList();
            lastLevelClassificationGroups = nextLevelClassificationGroups;
        }

        return groupModels;
    }

    private void ClearModel()
    {
        // Clears the lists in place, keeping their keys in the dictionary.
        _deviceTree.Collection.Clear();
        foreach (List<ObjectViewModel> models in _objectTreeModels.Values)
        {
            models.Clear();
        }
    }
}

/// <summary>
/// Leaf node for one monitorable object, keeping its source object so a checked node can be turned
/// back into a MonitoringObject.
/// </summary>
[System.Diagnostics.DebuggerDisplay("{ObjectDto.Name}")]
internal class ObjectViewModel : CheckableTreeViewModelWithIcon
{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly IMonitorableObject _objectDto;

    public ObjectViewModel(IMonitorableObject objectDto, string fileExtension) : base(objectDto.Name, fileExtension)
    {
        _objectDto = objectDto;
    }

    public IMonitorableObject ObjectDto => _objectDto;
}

/// <summary>
/// Folder node for one group, whose Id is what child groups and objects are matched against.
/// </summary>
[System.Diagnostics.DebuggerDisplay("{ObjectGroupDto.Name}")]
internal class ObjectGroupViewModel : FolderViewModel
{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly IExternalObject _objectGroupDto;

    public ObjectGroupViewModel(IExternalObject objectGroupDto) : base(objectGroupDto.Name)
    {
        _objectGroupDto = objectGroupDto;
    }

    public IExternalObject ObjectGroupDto => _objectGroupDto;
}
