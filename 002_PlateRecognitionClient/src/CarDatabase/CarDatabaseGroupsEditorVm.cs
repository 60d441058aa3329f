/*
 * View model for editing car database groups. It loads groups from a PlateDatabaseClientCache into
 * the observable Groups list, wrapping each in a CarDatabaseGroupVm. Add and edit work on a
 * detached SelectedCarGroup while IsInEditMode is true. SaveGroup then decides, by whether that
 * group's Id is already in Groups, whether to add it or to update the matching list item. Deletion
 * works on SelectedCarGroupList after a confirmation dialog. Successful changes raise
 * GroupsUpdated; errors are logged and not rethrown.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media;
using Gardalor.GUI;
using GUISDK.Controls;
using GUISDK.Helpers;
using Localization.Strings.AutoVPRSPlugin;
using PlateRecognition.Client.Common;
using PlateRecognition.Common;

namespace PlateRecognition.Client.CarDatabase
{
  internal class CarDatabaseGroupsEditorVm : BaseViewModel
  {
    /// <summary>
    /// Raised after a group has been added, updated or removed through the cache.
    /// </summary>
    public event Action GroupsUpdated;
    /// <summary>
    /// Raised by SaveGroup before the add or update starts.
    /// </summary>
    public event Action GroupsUpdating;
    /// <summary>
    /// Carries a brush built from the ArgbColor of the group just put into edit mode, so the view
    /// can show its colour.
    /// </summary>
    public event Action<SolidColorBrush> ColorSetted;
    /// <summary>
    /// Carries a localized message, used when a save would create a duplicate group name.
    /// </summary>
    public event Action<string> ShowErrorInfo;

    public CarDatabaseGroupsEditorVm(PlateDatabaseClientCache plateDatabaseClientCache)
    {
      SelectedCarGroupList = new List<CarDatabaseGroupVm>();
      _plateDatabaseClientCache = plateDatabaseClientCache;

      SaveGroupCommand = new RelayCommand(SaveGroup);
      CancelEditingCommand = new RelayCommand(CancelEditing);
      AddGroupCommand = new RelayCommand(StartAddingGroupMode);
      DeleteGroupCommand = new RelayCommand(DeleteGroup);
      EditGroupCommand = new RelayCommand(EditGroup);
      Groups = new ObservableCollection<CarDatabaseGroupVm>();
    }

    /// <summary>
    /// Read by the CanExecute of every group's DoubleClickCommand, so double-click does nothing
    /// while this is true.
    /// </summary>
    public bool IsCtrlPressed { get; set; }

    public bool IsInEditMode
    {
      get => NotifyPropertyGet(() => IsInEditMode);

      set => NotifyPropertySet(() => IsInEditMode, value);
    }

    public List<CarDatabaseGroupVm> SelectedCarGroupList
    {
      get => NotifyPropertyGet(() => SelectedCarGroupList);

      private set => NotifyPropertySet(() => SelectedCarGroupList, value);
    }

    public CarDatabaseGroupVm SelectedCarGroup
    {
      get => NotifyPropertyGet(() => SelectedCarGroup);

      set => NotifyPropertySet(() => SelectedCarGroup, value);
    }

    public ObservableCollection<CarDatabaseGroupVm> Groups
    {
      get => NotifyPropertyGet(() => Groups);

      private set => NotifyPropertySet(() => Groups, value);
    }

    public ICommand EditGroupCommand { get; }

    public ICommand DeleteGroupCommand { get; }

    public ICommand AddGroupCommand { get; }

    public ICommand CancelEditingCommand { get; }

    public ICommand SaveGroupCommand { get; }

    /// <summary>
    /// Drops the detached copy being edited, so the list item stays as it was.
    /// </summary>
    public void CancelEditing(object o)
    {
      IsInEditMode = false;
      SelectedCarGroup = null;
    }

    /// <summary>
    /// Runs the load on the thread pool without awaiting it, and logs any exception that escapes.
    /// </summary>
    public void StartLoadingGroups()
    {
      Task.Run(async () =>
      {
        try
        {
          await LoadGroupsAsync();
        }
        catch (Exception e)
        {
          PlateRecognitionCommon.Logger.LogException(e, @"Failed to load group");
        } 
      });
    }

    /// <summary>
    /// Clears Groups before fetching. If the fetch or wrapping throws, the error is only logged, so
    /// Groups may be left empty or partly filled.
    /// </summary>
    public async Task LoadGroupsAsync()
    {
      Groups.Clear();
      try
      {
        var groups = await _plateDatabaseClientCache.GetGroupsAsync();
        foreach (var carGroup in groups)
        {
          var carDatabaseGroup = new CarDatabaseGroupVm(carGroup)
          {
            DoubleClickCommand = new RelayCommand(OnCarGroupDoubleClick, o => !IsCtrlPressed)
          };

          Groups.Add(carDatabaseGroup);
        }
      }
      catch (CarCommandLicenseException e)
      {
        PlateRecognitionCommon.Logger.LogException(e, nameof(LoadGroupsAsync));
      }
      catch (Exception e)
      {
            PlateRecognitionCommon.Logger.LogException(e, nameof(LoadGroupsAsync));
      }
    }

    private void StartAddingGroupMode(object o)
    {
      // A fresh Guid cannot match any loaded group, so SaveGroup later treats this group as new.
      var gr = new CarGroup(Guid.NewGuid(), string.Empty, -1);
      SelectedCarGroup = new CarDatabaseGroupVm(gr)
      {
        DoubleClickCommand = new RelayCommand(OnCarGroupDoubleClick, o1 => !IsCtrlPressed)
      };
      var brush = new SolidColorBrush(BrushColorIntConverterHelper.GetColorFromInt(SelectedCarGroup.ArgbColor));
      ColorSetted?.Invoke(brush);
      IsInEditMode = true;
    }

    private async Task DeleteGroupAsync(Guid groupIdToRemove)
    {
      // An unknown id makes this a no-op, with nothing removed and no event raised.
      var group = Groups.FirstOrDefault(a => a.Id == groupIdToRemove);
      if (group == null)
          return;

      var carGroup = new CarGroup(group.Id, group.ExternalId, group.ExternalSysId, group.Name, group.ArgbColor,
          group.IsAlarm, group.IsBarrierAccess);
      try
      {
        // The local item is removed only after the cache call succeeds. If the call throws, the
        // group stays in the list and the failure is logged.
        await _plateDatabaseClientCache.RemoveGroupAsync(carGroup);
        Groups.Remove(group);
        GroupsUpdated?.Invoke();
      }
      catch (CarCommandLicenseException e)
      {
            PlateRecognitionCommon.Logger.LogException(e, nameof(DeleteGroup));
      }
      catch (Exception e)
      {
            PlateRecognitionCommon.Logger.LogException(e, nameof(DeleteGroup));
      }
    }

    private async void SaveGroup(object o)
    {
      IsInEditMode = false;
      GroupsUpdating?.Invoke();
      // True when the edited group's Id is not in Groups. That holds for a group from
      // StartAddingGroupMode; EditGroup keeps the original Id.
      var isNew = Groups.FirstOrDefault(a => a.Id == SelectedCarGroup.Id) == null;
      // Snapshot of the edited values, passed to the cache.
      var carGroup = new CarGroup(SelectedCarGroup.Id, SelectedCarGroup.ExternalId, SelectedCarGroup.ExternalSysId,
          SelectedCarGroup.Name, SelectedCarGroup.ArgbColor, SelectedCarGroup.IsAlarm, SelectedCarGroup.IsBarrierAccess);
      try
      {
        if (isNew)
          await AddNewGroup(carGroup);
        else
          await UpdateGroupAsync(carGroup);
      }
      catch (Exception e)
      {
            PlateRecognitionCommon.Logger.LogException(e, @"Failed to save group");
      }
    }

    private async void DeleteGroup(object o)
    {
      string msg = "";
      // With nothing selected, no dialog is shown.
      if (SelectedCarGroupList.Count == 0)
        return;
      // With exactly one selected, the message names SelectedCarGroup; with more, it shows the
      // count.
      if (SelectedCarGroupList.Count == 1)
        msg = string.Format(CarCatalog.SureRemoveGroup, SelectedCarGroup.Name);
      else if(SelectedCarGroupList.Count > 1)
        msg = string.Format(CarCatalog.SureRemoveCatalogAll, SelectedCarGroupList.Count);
      if (!McMessageBox.ConfirmDlg(AncestorHelper.FindActiveWindow(), msg))
        return;

      try
      {
        // Iterates over a copy, so changes to the selection list during the awaited deletions do
        // not disturb the loop. Deletions run one after another. Each DeleteGroupAsync logs its
        // own failures, so the remaining groups are still attempted.
        foreach (var selectedGroup in SelectedCarGroupList.ToList())
          await DeleteGroupAsync(selectedGroup.Id);
      }
      catch (Exception e)
      {
            PlateRecognitionCommon.Logger.LogException(e, @"Failed to delete group");
      }
    }

    private void OnCarGroupDoubleClick(object obj)
    {
      // Opening the editor by double-click needs exactly one selected group.
      if (SelectedCarGroupList.Count == 1)
        EditGroup(obj);
    }

    private void EditGroup(object o)
    {
      var carGroup = SelectedCarGroup;
      if (carGroup == null)
        return;
      // Edits go to a new view model built from the same CarGroup. The list item changes only when
      // UpdateGroupAsync copies the values back.
      SelectedCarGroup = new CarDatabaseGroupVm(carGroup.CarGroup)
      {
        Name = carGroup.Name,
        ArgbColor = carGroup.ArgbColor,
        IsAlarm = carGroup.IsAlarm,
        IsBarrierAccess = carGroup.IsBarrierAccess,
        DoubleClickCommand = new RelayCommand(OnCarGroupDoubleClick, o1 => !IsCtrlPressed)
      };
      var brush = new SolidColorBrush(BrushColorIntConverterHelper.GetColorFromInt(SelectedCarGroup.ArgbColor));
      ColorSetted?.Invoke(brush);
      IsInEditMode = true;
    }

    private async Task AddNewGroup(CarGroup carGroup)
    {
      try
      {
        // Names are compared exactly, excluding the group itself. On a clash the error is shown
        // and SelectedCarGroup is kept.
        if (Groups.Any(gr => gr.Name == carGroup.Name && gr.Id != carGroup.Id))
        {
          ShowErrorInfo?.Invoke(CarCatalog.ErorrTheSameGroupName);
          return;
        }

        await _plateDatabaseClientCache.AddGroupAsync(carGroup);
        // The edited view model becomes the list item itself, after the cache accepts the group.
        Groups.Add(SelectedCarGroup);
        SelectedCarGroup = null;
        GroupsUpdated?.Invoke();
      }
      catch (CarCommandLicenseException e)
      {
            PlateRecognitionCommon.Logger.LogException(e, @"AddNewGroupAsync");
      }
      catch (Exception e)
      {
            PlateRecognitionCommon.Logger.LogException(e, @"AddNewGroupAsync");
      }
    }

    private async Task UpdateGroupAsync(CarGroup carGroup)
    {
      try
      {
        // Same duplicate-name rule as AddNewGroup. Renaming a group to its own current name passes
        // because its Id is excluded.
        if (Groups.Any(gr => gr.Name == carGroup.Name && gr.Id != carGroup.Id))
        {
            ShowErrorInfo?.Invoke(CarCatalog.ErorrTheSameGroupName);
            return;
        }

        var group = Groups.FirstOrDefault(a => a.Id == SelectedCarGroup.Id);
        if (group == null)
          return;

        // The list item is updated before the cache call. If that call throws, the local change
        // stays and the failure is only logged.
        group.ArgbColor = SelectedCarGroup.ArgbColor;
        group.IsAlarm = SelectedCarGroup.IsAlarm;
        group.IsBarrierAccess = SelectedCarGroup.IsBarrierAccess;
        group.Name = SelectedCarGroup.Name;
        SelectedCarGroup = null;

        await _plateDatabaseClientCache.UpdateGroupAsync(carGroup);
        GroupsUpdated?.Invoke();
      }
      catch (CarCommandLicenseException e)
      {
            PlateRecognitionCommon.Logger.LogException(e, nameof(UpdateGroupAsync));
      }
      catch (Exception e)
      {
            PlateRecognitionCommon.Logger.LogException(e, nameof(UpdateGroupAsync));
      }
    }

    /// <summary>
    /// Source and sink for all group reads, adds, updates and removals.
    /// </summary>
    private readonly PlateDatabaseClientCache _plateDatabaseClientCache;
  }
}
