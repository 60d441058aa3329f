/*
 * View model for an automation tab that works on one security object chosen in a channel tree.
 * Setting SelectedItem looks up the SecObject through CommonConfig.ChannelsConfig and rebuilds two
 * per-channel summaries, one counting scheduled tasks and one counting scenarios. The commands
 * edit every channel of that object at once: they clear or add scheduled tasks, clear scenarios,
 * or add one scenario action. Adding a scenario action takes two steps. An editor window works on
 * a temporary SecChannel kept in _lastFakeChannelForScenarios, and its SuccesfullyOk callback
 * copies the edited actions to each channel. Mutating commands end with FillSecObject so the
 * summaries match the data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Schedule;
using Gardalor.Scenario;
using Configurator.TabAutomation.TabScenario;
using Configurator.TabAutomation.TabSchedule;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using Localization;
using Action = System.Action;

namespace Configurator.TabAutomation
{
    internal class AutomationVmForSecObject : BaseViewModel
    {
        public CommonConfig CommonConfig { get; }

        public ICommand ClearAllScenarioCommand { get; }
        public ICommand AddNewScenarioCommand { get; }
        public ICommand ClearAllTasksCommand { get; }
        public ICommand AddNewTasksCommand { get; }
        public ICommand GoToCameraCommand { get; }

        public event Action GoToCameraRequested;
        public event Action GoToVideoAnalyticsRequested;


        /// <summary>
        /// Assigned anew by each AddNewScenarioActionToAllCamerasInObject call and read back by
        /// AddScenarioActionsOnAllChannels when the editor reports success.
        /// </summary>
        private Gardalor.Config.SecChannel _lastFakeChannelForScenarios;
        private readonly IActionSettingsControlFactory _actionSettingsControlFactory;
        private readonly IWindowPresenter _windowPresenter;
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly IPluginClientToolSet _pluginClientToolSet;
        private readonly IFieldDependenciesInjector _dependenciesInjector;

        #region ctors
        /// <summary>
        /// canUserModifyCameras only sets ScheduledTasksAndScenariosAvailable. The collections must
        /// exist before FillScenariosAndActionsForAdd runs, because it adds to AddedScenarios and
        /// AddedActions.
        /// </summary>
        public AutomationVmForSecObject(CommonConfig config, IActionSettingsControlFactory actionSettingsControlFactory, IWindowPresenter windowPresenter, IUserInteractiveService userInteractiveService, IPluginClientToolSet pluginClientToolSet, bool canUserModifyCameras)
        {
            _actionSettingsControlFactory = actionSettingsControlFactory;
            _windowPresenter = windowPresenter;
            _userInteractiveService = userInteractiveService;
            CommonConfig = config;
            _pluginClientToolSet = pluginClientToolSet;
            ScheduledTasksAndScenariosAvailable = canUserModifyCameras;

            CameraTasksInfos = new ObservableCollection<CameraTasksInfo>();
            CameraScenarioInfos = new ObservableCollection<CameraTasksInfo>();
            AddedScenarios = new ObservableCollection<ScenarioItemForAddVm>();
            AddedActions = new ObservableCollection<ActionItemForAddVm>();

            ClearAllTasksCommand = new RelayCommand(ClearAllTasksInObjects);
            AddNewTasksCommand = new RelayCommand(AddNewTasksToAllCamerasInObject);

            ClearAllScenarioCommand = new RelayCommand(ClearAllScenarioInObjects);
            AddNewScenarioCommand = new RelayCommand(AddNewScenarioActionToAllCamerasInObject);

            GoToCameraCommand = new RelayCommand(GoToCamera);

            _dependenciesInjector = FieldDependenciesInjectorProvider.GetDependenciesInjector();
            FillScenariosAndActionsForAdd();
        }


        #endregion

        public ObservableCollection<ScenarioItemForAddVm> AddedScenarios
        {
            get => NotifyPropertyGet(() => AddedScenarios);
            private set => NotifyPropertySet(() => AddedScenarios, value);
        }

        public ObservableCollection<ActionItemForAddVm> AddedActions
        {
            get => NotifyPropertyGet(() => AddedActions);
            private set => NotifyPropertySet(() => AddedActions, value);
        }

        public ScenarioItemForAddVm SelectedScenarioItem
        {
            get => NotifyPropertyGet(() => SelectedScenarioItem);
            set => NotifyPropertySet(() => SelectedScenarioItem, value);
        }

        public ActionItemForAddVm SelectedActionItem
        {
            get => NotifyPropertyGet(() => SelectedActionItem);
            set => NotifyPropertySet(() => SelectedActionItem, value);
        }

        public ObservableCollection<CameraTasksInfo> CameraScenarioInfos
        {
            get => NotifyPropertyGet(() => CameraScenarioInfos);
            private set => NotifyPropertySet(() => CameraScenarioInfos, value);
        }

        public ObservableCollection<CameraTasksInfo> CameraTasksInfos
        {
            get => NotifyPropertyGet(() => CameraTasksInfos);
            private set => NotifyPropertySet(() => CameraTasksInfos, value);
        }

        public bool IsSecObjectEmpty
        {
            get => NotifyPropertyGet(() => IsSecObjectEmpty);
            private set => NotifyPropertySet(() => IsSecObjectEmpty, value);
        }

        /// <summary>
        /// Every assignment, even of the same node or null, rebuilds the summaries through
        /// FillSecObject.
        /// </summary>
        public ChannelTreeViewModel SelectedItem
        {
            get { return NotifyPropertyGet(() => SelectedItem); }
            set
            {
                NotifyPropertySet(() => SelectedItem, value);

                FillSecObject();
            }
        }

        public bool ScheduledTasksAndScenariosAvailable
        {
            get => NotifyPropertyGet(() => ScheduledTasksAndScenariosAvailable);
            private set => NotifyPropertySet(() => ScheduledTasksAndScenariosAvailable, value);
        }

        /// <summary>
        /// Resolves the selected node's Description.Id to a SecObject, giving null when nothing is
        /// selected; every command returns early on null.
        /// </summary>
        public SecObject SelectedSecObjectOrNull => SelectedItem == null ? null : CommonConfig.ChannelsConfig.GetSecObject((SelectedItem.Description).Id);

        /// <summary>
        /// Both lists are cleared before the lookup, so when no object resolves the view shows
        /// empty lists while IsSecObjectEmpty keeps its previous value.
        /// </summary>
        private void FillSecObject()
        {
            CameraTasksInfos.Clear();
            CameraScenarioInfos.Clear();

            var secObject = SelectedSecObjectOrNull;
            if (secObject == null)
                return;

            var cams = secObject.GetAllChannels();
            IsSecObjectEmpty = cams.Count == 0;
            foreach (SecChannel cam in cams)
            {
                var tasksCount = cam.SheduledTasksList.Count.ToString();
                // A channel with no device type, or one that is only a registrator channel, shows
                // the CannotSet text instead of its number.
                if (cam.DevTypeId == Guid.Empty || cam.IsOnlyRegistratorChannel)
                    tasksCount = Strings.Configurator.MainMenu.CannotSet;
                CameraTasksInfos.Add(new CameraTasksInfo { ChannelName = cam.Name, TasksCount = tasksCount });

                var scenarioCount=0;
                // Counts the events that have a GUI name, are not excluded from scenarios and have
                // an entry in the channel's EventHandlers. For example, with three such events of
                // which two have entries, the row shows "2". Entries for other events are not
                // counted, and an entry holding an empty action list still counts.
                foreach (EventDescription description in EventAndActionDescriptionsProvider.Instance.EventDescriptions.Values)
                {
                    if (!string.IsNullOrEmpty(description.GUIName) && !description.NotUseInScenarios
                        && cam.EventHandlers.TryGetValue(description.GUID, out _))
                    {
                        scenarioCount++;
                    }
                }
                var scenarioString = scenarioCount.ToString();
                if (cam.DevTypeId == Guid.Empty || cam.IsOnlyRegistratorChannel)
                    scenarioString = Strings.Configurator.MainMenu.CannotSet;
                CameraScenarioInfos.Add(new CameraTasksInfo { ChannelName = cam.Name, TasksCount = scenarioString });
            }
        }

        /// <summary>
        /// Removes all scheduled tasks from every channel of the object, including channels shown
        /// as CannotSet, then refreshes and reports success.
        /// </summary>
        private void ClearAllTasksInObjects(object o)
        {
            var secObject = SelectedSecObjectOrNull;
            if (secObject == null)
                return;

            var cams = secObject.GetAllChannels();
            foreach (SecChannel cam in cams)
                cam.SheduledTasksList.Clear();

            FillSecObject();
            _userInteractiveService.ShowInfo(Strings.Configurator.MainMenu.Success);
        }

        private void AddNewTasksToAllCamerasInObject(object o)
        {
            var secObject = SelectedSecObjectOrNull;
            if (secObject == null)
                return;

            var cams = secObject.GetAllChannels();

            // The wizard's video-analytics request is forwarded only while CreateScheduledTask
            // runs; the handler is detached as soon as it returns.
            var wizard = new ScheduleWizardProvider();
            wizard.GoToVideoAnalyticsRequested += GoToVideoAnalytics;
            var task = wizard.CreateScheduledTask(Guid.Empty, null, _actionSettingsControlFactory, null, _pluginClientToolSet);
            wizard.GoToVideoAnalyticsRequested -= GoToVideoAnalytics;
            // When the wizard returns null, nothing is added and the summaries are left as they
            // were.
            if (task == null)
                return;

            foreach (SecChannel cam in cams)
            {
                try
                {
                    // Each channel gets its own copy with a new id rather than sharing one task
                    // object. A failure on one channel is logged and the loop goes on with the
                    // rest. No success message is shown here.
                    var copyTask = task.GetCopyWithNewId();
                    cam.SheduledTasksList.Add(copyTask);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, $"error while add task to channel {cam.Id}");
                }
            }

            FillSecObject();
        }

        /// <summary>
        /// Empties each channel's whole EventHandlers dictionary, so scenario entries for every
        /// event are removed, not only the listed ones.
        /// </summary>
        private void ClearAllScenarioInObjects(object o)
        {
            var secObject = SelectedSecObjectOrNull;
            if (secObject == null)
                return;

            var cams = secObject.GetAllChannels();
            foreach (SecChannel cam in cams)
                cam.EventHandlers.Clear();

            FillSecObject();
            _userInteractiveService.ShowInfo(Strings.Configurator.MainMenu.Success);
        }

        private void GoToCamera(object o)
        {
            GoToCameraRequested?.Invoke();
        }

        private void GoToVideoAnalytics()
        {
            GoToVideoAnalyticsRequested?.Invoke();
        }

        private void AddNewScenarioActionToAllCamerasInObject(object o)
        {
            // Both a scenario and an action must be chosen, otherwise nothing happens.
            if (SelectedActionItem == null || SelectedScenarioItem == null)
                return;
            var actionType = SelectedActionItem.ActionType;
            var scenarioAction = new ScenarioAction();

            // Any exception while creating or preparing the action is logged, and the command
            // stops before a window opens.
            try
            {
                scenarioAction.Action = Activator.CreateInstance(actionType) as IAction;
                _dependenciesInjector.InjectDependencies(scenarioAction.Action);
                // Record enable and disable actions are marked as started by the security object.
                // SetCameraOutputAction gets a 1 ms repeat interval and MobilePushServiceAction
                // gets 60000 ms.
                if (scenarioAction.Action is EnableRecAction)
                    ((EnableRecAction)scenarioAction.Action).Initiator = RecordInitiatorTypes.SecurityObject;
                else if (scenarioAction.Action is DisableRecAction)
                    ((DisableRecAction)scenarioAction.Action).Initiator = RecordInitiatorTypes.SecurityObject;
                else if (scenarioAction.Action is SetCameraOutputAction)
                    scenarioAction.RepeatIntervalMs = 1;
                else if (scenarioAction.Action is MobilePushServiceAction)
                    scenarioAction.RepeatIntervalMs = 60000;
            }
            catch (Exception exception)
            {
                Log.Error(exception, string.Empty);
                return;
            }

            var scenarioId = SelectedScenarioItem.ScenarioId;
            var hint = scenarioAction.Action is MobilePushServiceAction
                ? Strings.Configurator.ChannelSettingsEditor.MobilePushScenarioActionHintCaption
                : Strings.Configurator.ScenarioControl.ActionSettings;

            // A new channel with Id Guid.Empty is built on each call.
            // AddScenarioActionsOnAllChannels later compares action targets against this Id.
            _lastFakeChannelForScenarios = new SecChannel
            {
                Id = Guid.Empty,
                DevTypeId = new Guid("B499B4C5-4109-475d-8F08-341A5A5E70BD"),
                MainStreamSettings = { StreamFormat = 0 },
                AlternativeStreamSettings = { StreamFormat = 0 }
            };
            // Leaves the temporary channel with exactly one EventHandlers entry, keyed by the
            // chosen scenario id, which AddScenarioActionsOnAllChannels reads with FirstOrDefault.
            _lastFakeChannelForScenarios.EventHandlers.Add(SelectedScenarioItem.ScenarioId, new List<ScenarioAction>());
            // SuccesfullyOk is attached before ShowOkCancel, and the editor view model is disposed
            // when the using block ends.
            using (var vm = new SystemScenarioActionEditorVm(_lastFakeChannelForScenarios, scenarioId,
                       scenarioAction, hint, CommonConfig, true, -1,
                       _actionSettingsControlFactory, SelectedItem.Description.Id))
            {
                vm.SuccesfullyOk += AddScenarioActionsOnAllChannels;

                var options = new WindowPresenterOptions(false, WindowBottomButtons.OkCancel,
                    WindowPresenterColorScheme.Engine, true);
                _windowPresenter.ShowOkCancel(vm, options);
            }
        }

        /// <summary>
        /// Copies the actions held under the temporary channel's single scenario entry to every
        /// channel of the selected object. It returns early when there is no object, no editor has
        /// run yet, or the entry is missing.
        /// </summary>
        private void AddScenarioActionsOnAllChannels()
        {
            var secObject = SelectedSecObjectOrNull;
            if (secObject == null)
                return;

            if (_lastFakeChannelForScenarios == null)
                return;
            if (_lastFakeChannelForScenarios.EventHandlers.Count == 0)
                return;

            var scenario = _lastFakeChannelForScenarios.EventHandlers.FirstOrDefault();
            var cams = secObject.GetAllChannels();
            foreach (SecChannel cam in cams)
            {
                foreach (ScenarioAction sa in scenario.Value)
                {
                    // Every channel gets its own deep copy. The copy's action has its dependencies
                    // injected and is initialized with a host built for that channel.
                    var clone = sa.DeepCopy();
                    _dependenciesInjector.InjectDependencies(clone.Action);
                    clone.Action.Initialize(ActionHostFactory.Create(cam.Id));

                    // When the only target is the temporary channel's Guid.Empty id, it is
                    // retargeted to the current channel. Otherwise, targets bound to a different
                    // server than the current channel are dropped: for a channel on server A, a
                    // target list [x on A, y on B] becomes [x]. An empty list is left as is. Both
                    // branches read CommonConfig.ChannelsBindings by indexer for the channel and
                    // for each target.
                    if (clone.ChannelIdList.Count == 1 && clone.ChannelIdList[0] == _lastFakeChannelForScenarios.Id)
                        clone.ChannelIdList[0] = cam.Id;
                    else if (clone.ChannelIdList.Count > 0)
                    {
                        var channelServerId = CommonConfig.ChannelsBindings[cam.Id].ServerId;
                        // ToList materialises the ids to drop before removing them, so
                        // ChannelIdList is not changed while it is being enumerated.
                        foreach (var id in clone.ChannelIdList.Select(guid=>new{guid,chServerId = CommonConfig.ChannelsBindings[guid].ServerId}).Where(a=>a.chServerId != channelServerId).Select(a=>a.guid).ToList())
                        {
                            clone.ChannelIdList.Remove(id);
                        }
                    }

                    clone.OwnerChannelId = cam.Id;
                    // Creates the scenario entry when the channel lacks it. Otherwise the clone is
                    // appended unless the list already Contains an equal ScenarioAction.
                    if (!cam.EventHandlers.TryGetValue(scenario.Key, out List<ScenarioAction> list))
                    {
                        list = new List<ScenarioAction>{clone};
                        cam.EventHandlers.Add(scenario.Key, list);
                    }
                    else if (!list.Contains(clone))
                        cam.EventHandlers[scenario.Key].Add(clone);
                }
            }

            // Selections are cleared after copying so that the next add starts with nothing
            // chosen.
            SelectedScenarioItem = null;
            SelectedActionItem = null;

            FillSecObject();
        }

        /// <summary>
        /// Runs once from the constructor. It uses the same event filter that FillSecObject counts
        /// by, and offers only server action types flagged IsUsedInScenarios.
        /// </summary>
        private void FillScenariosAndActionsForAdd()
        {
            foreach (EventDescription description in EventAndActionDescriptionsProvider.Instance.EventDescriptions.Values)
            {
                if (!string.IsNullOrEmpty(description.GUIName) && !description.NotUseInScenarios)
                {
                    var item = new ScenarioItemForAddVm(description.GUID, description.GUIName, false);
                    AddedScenarios.Add(item);
                }
            }

            foreach (ActionDescription description in EventAndActionDescriptionsProvider.Instance.ServerActionTypes.Values)
            {
                if (description.IsUsedInScenarios)
                {
                    var item = new ActionItemForAddVm(description.ActionType, description.Name);
                    AddedActions.Add(item);
                }
            }
        }
    }

    /// <summary>
    /// One summary row, used both in the task list and in the scenario list. TasksCount is a string
    /// so that it can hold either a count or the CannotSet text.
    /// </summary>
    internal class CameraTasksInfo : BaseViewModel
    {
        public string ChannelName
        {
            get => NotifyPropertyGet(() => ChannelName);
            set => NotifyPropertySet(() => ChannelName, value);
        }

        public string TasksCount
        {
            get => NotifyPropertyGet(() => TasksCount);
            set => NotifyPropertySet(() => TasksCount, value);
        }
    }
}
