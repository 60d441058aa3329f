/*
 * Manages the list of scheduled reports for one analytic: showing, adding through the schedule
 * wizard, editing, deleting and renaming them. _scheduledTasks holds every task returned by the
 * provider, for all analytics. ScheduledTasks holds view models only for this analytic's tasks,
 * and these wrap the same task instances, so saving the full list persists renames made in the
 * view models. Each change writes the whole list back through the provider and raises
 * AnalytictReportsChanged so the owner can refresh. The edit and delete context menu actions work
 * on SelectedScheduledTask, not on the row clicked, so selection must be set before they run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.Schedule;
using GUISDK;
using GUISDK.Helpers;

namespace Configurator.TabVideoAnalytics
{
    internal class AnalyticsReportsVm : BaseViewModel, IDisposable
    {
        private readonly Guid _analyticId;
        private readonly AnalyticScheduledTasksProvider _analyticScheduledTasksProvider;
        /// <summary>
        /// Full task list for all analytics. It is saved as a whole, so tasks of other analytics
        /// are kept when this analytic's tasks change.
        /// </summary>
        private readonly List<AnalyticScheduledTask> _scheduledTasks;
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly ScheduleWizardProvider _scheduleWizardProvider;
        private readonly IPluginClientToolSet _pluginClientToolSet;

        public AnalyticsReportsVm(
            Guid analyticId,
            AnalyticScheduledTasksProvider analyticScheduledTasksProvider,
            bool canModifyTasks,
            IUserInteractiveService userInteractiveService,
            IPluginClientToolSet pluginClientToolSet)
        {
            _analyticId = analyticId;
            _analyticScheduledTasksProvider = analyticScheduledTasksProvider;
            _scheduledTasks = _analyticScheduledTasksProvider.GetTasks();
            CanModifyTasks = canModifyTasks;
            _userInteractiveService = userInteractiveService;
            _pluginClientToolSet = pluginClientToolSet;
            _scheduleWizardProvider = new ScheduleWizardProvider();
            // All initial rows share one context menu collection, whose handlers act on the
            // current selection.
            ObservableCollection<ContextMenuItem> contextMenuItems = GetContextMenuItems();
            var analyticsScheduledReports = _scheduledTasks
                .Where(s => s.AnalyticId == analyticId)
                .Select(st => new AnalyticScheduledTaskVm(st, contextMenuItems, CanModifyTasks))
                .ToList();
            ScheduledTasks = new ObservableCollection<AnalyticScheduledTaskVm>(analyticsScheduledReports);
            foreach (var task in ScheduledTasks)
            {
                task.TaskNameChanged += OnTaskNameChanged;
            }

            // Selects the first report, or null when this analytic has none.
            SelectedScheduledTask = ScheduledTasks.FirstOrDefault();
            AddScheduledTaskCommand = new RelayCommand(AddReport);
        }

        /// <summary>
        /// Raised after any add, edit or delete has been saved, but not after a rename.
        /// </summary>
        public event Action AnalytictReportsChanged;

        /// <summary>
        /// Команда на добавление отчета
        /// </summary>
        public ICommand AddScheduledTaskCommand { get; }

        /// <summary>
        /// Список заымствованных ScheduleReports
        /// </summary>
        public ObservableCollection<AnalyticScheduledTaskVm> ScheduledTasks
        {
            get
            {
                return NotifyPropertyGet(() => ScheduledTasks);
            }

            private set
            {
                NotifyPropertySet(() => ScheduledTasks, value);
            }
        }

        /// <summary>
        /// Выбраный отчет
        /// </summary>
        public AnalyticScheduledTaskVm SelectedScheduledTask
        {
            get
            {
                return NotifyPropertyGet(() => SelectedScheduledTask);
            }

            set
            {
                NotifyPropertySet(() => SelectedScheduledTask, value);
            }
        }

        /// <summary>
        /// Разрешено ли менять отчеты
        /// </summary>
        public bool CanModifyTasks
        {
            get
            {
                return NotifyPropertyGet(() => CanModifyTasks);
            }

            private set
            {
                NotifyPropertySet(() => CanModifyTasks, value);
            }
        }

        /// <summary>
        /// Only detaches the rename handlers; the task view models themselves are not disposed
        /// here.
        /// </summary>
        public void Dispose()
        {
            foreach (var task in ScheduledTasks)
            {
                task.TaskNameChanged -= OnTaskNameChanged;
            }
        }

        private ObservableCollection<ContextMenuItem> GetContextMenuItems()
        {
            ObservableCollection<ContextMenuItem> contextMenuItems = new ObservableCollection<ContextMenuItem>();
            var editReport = ContextMenuItem.CreateContextMenuItem(Localization.Strings.Configurator.ScheduledTasksControl.EditTask, ContextMenuAction.Edit, true);
            editReport.ActionExecuted += EditReport;
            contextMenuItems.Add(editReport);
            var deleteReport = ContextMenuItem.CreateContextMenuItem(Localization.Strings.Configurator.ScheduledTasksControl.DeleteTask, ContextMenuAction.Delete, true);
            deleteReport.ActionExecuted += DeleteReport;
            contextMenuItems.Add(deleteReport);
            return contextMenuItems;
        }

        /// <summary>
        /// Opens the wizard on the selected task. A null result means nothing changes. Otherwise
        /// the edited task replaces the old one at the same index, is shown in the same row, and
        /// the list is saved.
        /// </summary>
        private void EditReport(ContextMenuAction contextMenuAction)
        {
            var editedTask = _scheduleWizardProvider.CreateAnalyticScheduledTask(string.Empty, SelectedScheduledTask.ScheduledTask, _pluginClientToolSet);
            if (editedTask == null)
            {
                return;
            }

            int changingTaskIndex = _scheduledTasks.FindIndex(analytic => analytic.Id == SelectedScheduledTask.ScheduledTask.Id);
            AnalyticScheduledTask existingTask = _scheduledTasks[changingTaskIndex];
            // Inserting at the old index pushes the old task one place right, and Remove then
            // drops it by reference, so the edited task keeps its position in the saved list.
            _scheduledTasks.Insert(changingTaskIndex, editedTask);
            SelectedScheduledTask.FillProperties(editedTask);
            _scheduledTasks.Remove(existingTask);
            _analyticScheduledTasksProvider.SaveTasks(_scheduledTasks);
            AnalytictReportsChanged?.Invoke();
        }

        private void DeleteReport(ContextMenuAction contextMenuAction)
        {
            // The handler is detached before the row is removed, so the removed view model no
            // longer triggers saves.
            SelectedScheduledTask.TaskNameChanged -= OnTaskNameChanged;
            _scheduledTasks.RemoveAll(analytic => analytic.Id == SelectedScheduledTask.ScheduledTask.Id);
            ScheduledTasks.Remove(SelectedScheduledTask);
            // After a delete the first remaining report is selected, or null if none remain.
            SelectedScheduledTask = ScheduledTasks.FirstOrDefault();
            _analyticScheduledTasksProvider.SaveTasks(_scheduledTasks);
            AnalytictReportsChanged?.Invoke();
        }

        /// <summary>
        /// Starts the wizard from a default once-only task with a generated unique name and this
        /// analytic's id. It saves and shows the result only if the wizard returns a task.
        /// </summary>
        private void AddReport(object obj)
        {
            string taskName = GetNewTaskName();
            var defaultTask = new ScheduledOnceOnlyTask(taskName, string.Empty)
            {
                AnalyticId = _analyticId
            };
            var newTask = _scheduleWizardProvider.CreateAnalyticScheduledTask(taskName, defaultTask, _pluginClientToolSet);
            if (newTask == null)
            {
                return;
            }

            _scheduledTasks.Add(newTask);
            // Each added row gets its own context menu collection, unlike the rows built in the
            // constructor.
            ObservableCollection<ContextMenuItem> reportContexts = GetContextMenuItems();
            var vm = new AnalyticScheduledTaskVm(newTask, reportContexts, CanModifyTasks);
            vm.TaskNameChanged += OnTaskNameChanged;
            ScheduledTasks.Add(vm);
            SelectedScheduledTask = vm;
            _analyticScheduledTasksProvider.SaveTasks(_scheduledTasks);
            AnalytictReportsChanged?.Invoke();
        }

        /// <summary>
        /// Forms "&lt;analytic name&gt; &lt;n&gt;" with the smallest n not used by a shown report.
        /// The loop reassigns the name before incrementing, so with "X 1" and "X 2" taken it tries
        /// "X 1", "X 1", "X 2", then "X 3" and returns "X 3".
        /// </summary>
        private string GetNewTaskName()
        {
            Dictionary<Guid, string> analytics = AnalyticsNamesProvider.GetClientAnalyticsNames(ConfiguratorSession.GetInstance());
            string analyticName = analytics.ContainsKey(_analyticId) ? analytics[_analyticId] : string.Empty;
            int taskNumber = 1;
            var newTaskName = $"{analyticName} {taskNumber}";
            while (ScheduledTasks.FirstOrDefault(task => string.Equals(task.TaskName, newTaskName)) != null)
            {
                newTaskName = $"{analyticName} {taskNumber}";
                taskNumber++;
            }

            return newTaskName;
        }

        /// <summary>
        /// The renamed name is already stored in the shared task instance, so saving the full list
        /// is enough; the task argument is not used.
        /// </summary>
        private void OnTaskNameChanged(ScheduledTask task)
        {
            _analyticScheduledTasksProvider.SaveTasks(_scheduledTasks);
        }
    }
}
