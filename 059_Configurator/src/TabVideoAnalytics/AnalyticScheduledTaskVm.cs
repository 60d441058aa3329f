/*
 * View model for one scheduled analytics report shown in a list: it copies the task's name,
 * camera/zone counts, delivery targets and schedule into bindable properties, and pushes name
 * edits back into the wrapped task. FillProperties does all the copying and is called both by the
 * constructor and again when the task is replaced after an edit, so it must be able to overwrite
 * every property. The inline name editor writes to TaskName while editing. When the edit mode is
 * switched off, the name is written back and TaskNameChanged lets the owner persist the change.
 * The context menu collection is supplied by the owner, so its actions are handled outside this
 * class.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using Gardalor.Action_;
using Gardalor.GUI;
using Gardalor.Schedule;
using Gardalor.ScheduledReports;
using Configurator.TabAutomation.TabSchedule.Schedule;
using GUISDK;
using GUISDK.Helpers;

namespace Configurator.TabVideoAnalytics
{
    internal class AnalyticScheduledTaskVm : BaseViewModel
    {
        /// <summary>
        /// ContextMenuItems and CanModify are set before FillProperties so that bindings see them
        /// together with the task data.
        /// </summary>
        public AnalyticScheduledTaskVm(AnalyticScheduledTask task, ObservableCollection<ContextMenuItem> contextMenuItems, bool canModify)
        {
            ContextMenuItems = contextMenuItems;
            CanModify = canModify;
            FillProperties(task);
        }

        /// <summary>
        /// Raised with the wrapped task each time name edit mode is turned off, after the new name
        /// has been copied into it.
        /// </summary>
        public event Action<AnalyticScheduledTask> TaskNameChanged;

        /// <summary>
        /// The task object being displayed; FillProperties replaces it, and IsNameInEditMode writes
        /// the edited name into it.
        /// </summary>
        public AnalyticScheduledTask ScheduledTask { get; set; }

        /// <summary>
        /// Пункты контекстного меню
        /// </summary>
        public ObservableCollection<ContextMenuItem> ContextMenuItems { get; set; }

        /// <summary>
        /// Имя отчета
        /// </summary>
        public string TaskName
        {
            get
            {
                return NotifyPropertyGet(() => TaskName);
            }

            set
            {
                NotifyPropertySet(() => TaskName, value);
            }
        }

        /// <summary>
        /// Находится ли имя отчета в режиме редактирования
        /// </summary>
        public bool IsNameInEditMode
        {
            get
            {
                return NotifyPropertyGet(() => IsNameInEditMode);
            }

            set
            {
                // Turning edit mode off commits the name. This runs on every false assignment,
                // including one where the name did not change, so the owner may save without any
                // change.
                NotifyPropertySet(() => IsNameInEditMode, value);
                if (!value)
                {
                    ScheduledTask.TaskName = TaskName;
                    TaskNameChanged?.Invoke(ScheduledTask);
                }
            }
        }

        /// <summary>
        /// Описание выбраных камер и объектов в отчете
        /// </summary>
        public string CamerasAndZonesHeader
        {
            get
            {
                return NotifyPropertyGet(() => CamerasAndZonesHeader);
            }

            set
            {
                NotifyPropertySet(() => CamerasAndZonesHeader, value);
            }
        }

        /// <summary>
        /// Нужно ли отображать количество объектов (может быть не активным если нет прав даже на просмотр камер, в этом случае и количество камер не отображается)
        /// </summary>
        public bool NeedShowZonesCount
        {
            get
            {
                return NotifyPropertyGet(() => NeedShowZonesCount);
            }

            set
            {
                NotifyPropertySet(() => NeedShowZonesCount, value);
            }
        }

        /// <summary>
        /// Строка с описанием папки, в которую надо сохранять последний отчет
        /// </summary>
        public string FolderPathDescription
        {
            get
            {
                return NotifyPropertyGet(() => FolderPathDescription);
            }

            set
            {
                NotifyPropertySet(() => FolderPathDescription, value);
            }
        }

        /// <summary>
        /// Строка с описанием адреса, на который посылать отчет
        /// </summary>
        public string AddressDescription
        {
            get
            {
                return NotifyPropertyGet(() => AddressDescription);
            }

            set
            {
                NotifyPropertySet(() => AddressDescription, value);
            }
        }

        /// <summary>
        /// ViewModel расписания
        /// </summary>
        public BaseScheduleVm ScheduleVm
        {
            get
            {
                return NotifyPropertyGet(() => ScheduleVm);
            }

            set
            {
                NotifyPropertySet(() => ScheduleVm, value);
            }
        }

        /// <summary>
        /// Можно ли менять отчет
        /// </summary>
        public bool CanModify
        {
            get
            {
                return NotifyPropertyGet(() => CanModify);
            }

            // Set only through the constructor, from the rights the owner passes in.
            private set
            {
                NotifyPropertySet(() => CanModify, value);
            }
        }

        /// <summary>
        /// Rebuilds every displayed property from the given task. Repeated calls with a new task
        /// reuse this view model and its context menu, so the list entry stays in place after an
        /// edit.
        /// </summary>
        public void FillProperties(AnalyticScheduledTask task)
        {
            ScheduledTask = task;
            IScheduledReportSettings reportSettings = task.ReportAction.ReportSettings;
            int camerasCount = reportSettings.ChannelIds.Count;
            // Zones are counted only for activity-monitoring report settings; other report types
            // always give zero here.
            int zonesCount = reportSettings is IActivityMonitoringScheduledReportSettings
                ? (reportSettings as IActivityMonitoringScheduledReportSettings).ZoneIds.Count
                : 0;
            TaskName = task.TaskName;
            // Example: 3 cameras and 2 zones give the header "3 / 2" and show the zone count; 3
            // cameras and 0 zones give just "3".
            NeedShowZonesCount = zonesCount != 0;
            CamerasAndZonesHeader = NeedShowZonesCount
                ? string.Format("{0} / {1}", camerasCount, zonesCount)
                : camerasCount.ToString();
            var reportAction = task.ReportAction;
            if (reportAction != null)
            {
                // Each delivery description is a localized label followed by a line break and the
                // target, or an empty string when that delivery is switched off.
                FolderPathDescription = reportAction.NeedSaveInFolder
                    ? Localization.Strings.Configurator.ScheduledTasksControl.InFolder + " " + Environment.NewLine + " " + task.ReportAction?.FolderPath
                    : string.Empty;
                // The address is the report action's mail recipient.
                AddressDescription = reportAction.NeedSendToEmail
                    ? Localization.Strings.Configurator.ScheduledTasksControl.ToEmail + ":" + Environment.NewLine + " " + task.ReportAction?.MailInfo.AddressTo
                    : string.Empty;
            }

            ScheduleVm = GetScheduleVmByTask(task);
        }

        /// <summary>
        /// Selects the schedule editor from the task's runtime type, testing once-only, daily,
        /// weekly and monthly tasks in that order.
        /// </summary>
        private BaseScheduleVm GetScheduleVmByTask(ScheduledTask task)
        {
            var onceOnlyTask = task as ScheduledOnceOnlyTask;
            if (onceOnlyTask != null)
            {
                return new OnceOnlyScheduleVm(onceOnlyTask);
            }

            var everyDayTask = task as ScheduledEveryDayTask;
            if (everyDayTask != null)
            {
                return new EveryDayScheduleVm(everyDayTask);
            }

            var everyWeekTask = task as ScheduledEveryWeekTask;
            if (everyWeekTask != null)
            {
                return new EveryWeekScheduleVm(everyWeekTask);
            }

            var everyMonthTask = task as ScheduledEveryMonthTask;
            if (everyMonthTask != null)
            {
                return new EveryMonthScheduleVm(everyMonthTask);
            }

            // All other task types fall through to the interval editor, with the task passed via
            // an as-cast.
            return new ByIntervalScheduleVm(task as ScheduledByIntervalTask);
        }
    }
}
