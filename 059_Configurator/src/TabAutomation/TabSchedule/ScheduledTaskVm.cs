/*
 * Presents one ScheduledTask for display. FillProperties copies its name and description,
 * substituting a placeholder for an empty description. It then picks a schedule view model by the
 * task's runtime type and builds one ActionVm per action, named through the server action type
 * table and numbered from 1. The constructor calls it once, and calling it again refreshes the
 * same object for another task.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Gardalor.Schedule;
using Configurator.Common;
using Configurator.TabAutomation.TabSchedule.Action;
using Configurator.TabAutomation.TabSchedule.Schedule;
using GUISDK.Helpers;
using Localization;
using Localization.Strings.Configurator;

namespace Configurator.TabAutomation.TabSchedule
{
  internal class ScheduledTaskVm : BaseViewModel
  {
    private readonly IServerActionTypeProvider _serverActionTypeProvider;

    public ScheduledTaskVm(ScheduledTask task, IServerActionTypeProvider serverActionTypeProvider,
      ObservableCollection<GUISDK.ContextMenuItem> contextMenuItems, bool canModify)
    {
      _serverActionTypeProvider = serverActionTypeProvider;
      ContextMenuItems = contextMenuItems;
      CanModify = canModify;

      FillProperties(task);
    }

    public ScheduledTask ScheduledTask { get; set; }

    public ObservableCollection<GUISDK.ContextMenuItem> ContextMenuItems { get; set; }

    public string TaskName
    {
      get { return NotifyPropertyGet(() => TaskName); }
      set { NotifyPropertySet(() => TaskName, value); }
    }

    public string TaskDescription
    {
      get { return NotifyPropertyGet(() => TaskDescription); }
      set { NotifyPropertySet(() => TaskDescription, value); }
    }

    public BaseScheduleVm ScheduleVm
    {
      get { return NotifyPropertyGet(() => ScheduleVm); }
      set { NotifyPropertySet(() => ScheduleVm, value); }
    }

    public List<ActionVm> Actions
    {
      get { return NotifyPropertyGet(() => Actions); }
      set { NotifyPropertySet(() => Actions, value); }
    }

    public bool CanModify
    {
      get { return NotifyPropertyGet(() => CanModify); }
      // Only the constructor sets this value.
      private set { NotifyPropertySet(() => CanModify, value); }
    }

    public void FillProperties(ScheduledTask task)
    {
      ScheduledTask = task;
      TaskName = task.TaskName;
      TaskDescription = string.IsNullOrEmpty(task.TaskDescription)
        ? Strings.Configurator.ScheduledTasksControl.NoDescription
        : task.TaskDescription;

      ScheduleVm = GetScheduleVmByTask(task);

      Actions = GetActionsByTask(task);
      SetIndexesActionVm();
    }

    private BaseScheduleVm GetScheduleVmByTask(ScheduledTask task)
    {
      if (task is ScheduledOnceOnlyTask) return new OnceOnlyScheduleVm(task as ScheduledOnceOnlyTask);
      if (task is ScheduledEveryDayTask) return new EveryDayScheduleVm(task as ScheduledEveryDayTask);
      if (task is ScheduledEveryWeekTask) return new EveryWeekScheduleVm(task as ScheduledEveryWeekTask);
      if (task is ScheduledEveryMonthTask) return new EveryMonthScheduleVm(task as ScheduledEveryMonthTask);
      // Every other task goes to ByIntervalScheduleVm through an as cast, which yields null for a
      // type that is not ScheduledByIntervalTask.
      return new ByIntervalScheduleVm(task as ScheduledByIntervalTask);
    }

    private List<ActionVm> GetActionsByTask(ScheduledTask task)
    {
      return task.Actions.Select(action =>
      {
        // The display name is looked up by the GUID of the action's runtime type, not of its
        // declared type.
        var actionName = _serverActionTypeProvider.ServerActionTypes[action.GetType().GUID].Name;
        return new ActionVm(action, actionName);
      }).ToList();
    }

    private void SetIndexesActionVm()
    {
      // Numbering starts at 1 and follows the order of Actions, e.g. three actions get 1, 2 and 3.
      var ind = 1;
      foreach (var action in Actions)
      {
        action.IndexActionInCollection = ind;
        ind++;
      }
    }
  }
}
