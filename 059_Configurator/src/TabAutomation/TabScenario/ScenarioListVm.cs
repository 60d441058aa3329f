/*
 * Keeps a channel's system and user scenarios as two lists with one selected scenario, and opens
 * dialogs to add a scenario, add or edit an action, and rename a user scenario. Every change goes
 * back into the channel definition (_chDef), and ReInitializeScenarios then rebuilds both lists
 * from it. Each rebuilt item is subscribed to delete, action-edit and scenario-edit events, after
 * the old items have been unsubscribed. Adding runs an AddScenarioVm dialog, then an action editor
 * dialog. The editor's OK and Cancel handlers rebuild the lists and restore the selection by
 * scenario id.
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
using Gardalor.Scenario;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using static Localization.Strings.Configurator.ScenarioControl;
using static Localization.Strings.Configurator.ScheduleWizardFolder.ScheduleWizardActionsPage;
using static Localization.Strings.Configurator.ScheduleWizardFolder.ScheduleWizardTaskPage;


namespace Configurator.TabAutomation.TabScenario
{
    class ScenarioListVm : BaseViewModel
    {
        /// <summary>
        /// Rejects any settings object that is not ChannelGeneralSettings, then builds both lists.
        /// It selects the first user scenario if at least one exists, and otherwise the first
        /// system scenario.
        /// </summary>
        public ScenarioListVm(ChannelSettingsBase channelGeneralSettings, CommonConfig commonConfig, bool canModifyScenarios,
            IUserInteractiveService userInteractiveService)
        {
            // Checked before the cast below, so a wrong settings type fails with ArgumentException
            // rather than InvalidCastException.
            if (!(channelGeneralSettings is ChannelGeneralSettings))
            {
                throw new ArgumentException($"expected {nameof(ChannelGeneralSettings)}");
            }
            _chDef = ((ChannelGeneralSettings)channelGeneralSettings).SecChannel;
            _commonConfig = commonConfig;
            _userInteractiveService = userInteractiveService;
            CanModifyScenarios = canModifyScenarios;
            _scenarioItemCreator = new ScenarioItemCreator(_chDef);
            AddTaskCommand = new RelayCommand(AddTask);
            AddActionCommand = new RelayCommand(AddAction);
            ReInitializeScenarios();
            var scenarioType = UserScenarios != null && UserScenarios.Any() ? ScenarioType.User : ScenarioType.System;
            SetSelectedScenarioFirstOnList(scenarioType);
        }

        public ICommand AddTaskCommand { get; }
        public ICommand AddActionCommand { get; }

        public ObservableCollection<SystemScenarioItemVm> SystemScenarios
        {
            get { return NotifyPropertyGet(() => SystemScenarios); }
            private set { NotifyPropertySet(() => SystemScenarios, value); }
        }

        public ObservableCollection<UserScenarioItemVm> UserScenarios
        {
            get { return NotifyPropertyGet(() => UserScenarios); }
            private set { NotifyPropertySet(() => UserScenarios, value); }
        }

        public ScenarioItem SelectedScenario
        {
            get { return NotifyPropertyGet(() => SelectedScenario); }
            set { NotifyPropertySet(() => SelectedScenario, value); }
        }

        public bool CanModifyScenarios
        {
            get { return NotifyPropertyGet(() => CanModifyScenarios); }
            private set { NotifyPropertySet(() => CanModifyScenarios, value); }
        }

        public bool CanAddUserScenario
        {
            get { return NotifyPropertyGet(() => CanAddUserScenario); }
            private set { NotifyPropertySet(() => CanAddUserScenario, value); }
        }

        #region Добавление

        /// <summary>
        /// Compared in ReInitializeScenarios with the count of definitions in _chDef.UserScenarios,
        /// not with the filtered UserScenarios list. For example, with five definitions,
        /// CanAddUserScenario becomes false even if one of them is hidden because it has no
        /// actions.
        /// </summary>
        private const int UserScenariosMaxCount = 5;

        private readonly SecChannel _chDef;

        /// <summary>
        /// The constructor never assigns this or the factory below; the dialog methods read them.
        /// </summary>
        [InjectableField]
        private readonly IWindowPresenter _windowPresenter;

        [InjectableField]
        private readonly IActionSettingsControlFactory _actionSettingsControlFactory;

        private readonly CommonConfig _commonConfig;
        private readonly IUserInteractiveService _userInteractiveService;

        private readonly ScenarioItemCreator _scenarioItemCreator;

        /// <summary>
        /// The command parameter must be a boxed ScenarioType, or the cast throws. The result of
        /// the dialog is taken from the SuccesfullyOk flag once ShowOkCancel returns, and only then
        /// does the action editor open.
        /// </summary>
        private void AddTask(object o)
        {
            var scenarioType = (ScenarioType)o;
            var taskCaption = scenarioType == ScenarioType.System ? SystemTaskAdding : UserTaskAdding;

            var addScenarioVm = _scenarioItemCreator.CreateAddScenarioVmOrDefault(scenarioType, taskCaption, SelectedScenario,
                ScenarioOperation.ScenarioCreating);

            // The creator may return null, and then no dialog is shown.
            if (addScenarioVm == null)
            {
                return;
            }

            var isOk = false;
            addScenarioVm.SuccesfullyOk += () => { isOk = true; };

            var options = new WindowPresenterOptions(false, WindowBottomButtons.Standard, WindowPresenterColorScheme.LessBlueMoreWhite,
                dontUseWpfLayout: true);

            _windowPresenter.ShowOkCancel(addScenarioVm, options);

            if (isOk) AddActionInScenario(addScenarioVm, scenarioType);
        }

        private void AddAction(object obj)
        {
            AddActionOrEditScenario(obj, ScenarioOperation.ActionAdding);
        }

        /// <summary>
        /// Also subscribed to each item's EditScenarioExecuted. SelectedScenario must be non-null
        /// here, because its Id is read. The type is User only if that Id matches an entry in
        /// UserScenarios, and System in every other case.
        /// </summary>
        private void AddActionOrEditScenario(object o, ScenarioOperation operation)
        {
            var scenarioType = UserScenarios.Any(scenario => scenario.Id == SelectedScenario.Id)
                ? ScenarioType.User
                : ScenarioType.System;

            // Only ScenarioEditing gets the editing caption; every other operation is captioned as
            // adding an action.
            var caption = operation == ScenarioOperation.ScenarioEditing ? TaskEditing : ActionAdding;
            var addScenarioVm = _scenarioItemCreator.CreateAddScenarioVmOrDefault(scenarioType, caption, SelectedScenario, operation);
            if (addScenarioVm == null)
            {
                return;
            }

            var isOk = false;
            addScenarioVm.SuccesfullyOk += () => { isOk = true; };

            var options = new WindowPresenterOptions(false, WindowBottomButtons.Standard, WindowPresenterColorScheme.LessBlueMoreWhite,
                dontUseWpfLayout: true);

            _windowPresenter.ShowOkCancel(addScenarioVm, options);

            if (!isOk)
            {
                return;
            }

            // Editing only copies the name and the confirmation flag; adding goes on to the action
            // editor.
            if (operation == ScenarioOperation.ScenarioEditing)
            {
                UpdateUserScenario(addScenarioVm);
            }
            else
            {
                AddActionInScenario(addScenarioVm, scenarioType);
            }
        }

        /// <summary>
        /// Writes the name and NeedConfirmation from the dialog into both the selected view model
        /// and the matching definition in _chDef. It does nothing if the selection is not a user
        /// scenario or no definition has its Id. The lists are not rebuilt, so the view model is
        /// updated in place.
        /// </summary>
        private void UpdateUserScenario(AddScenarioVm addScenario)
        {
            var selectedScenarioVm = SelectedScenario as UserScenarioItemVm;
            var userChannelDescScenario = _chDef.UserScenarios.FirstOrDefault(scenario => scenario.Id == SelectedScenario.Id);

            if (selectedScenarioVm == null || userChannelDescScenario == null)
            {
                return;
            }

            // The chained assignment sets the definition first, then the view model, to the same
            // value.
            selectedScenarioVm.Name = userChannelDescScenario.Name = addScenario.SelectedScenario.Name;
            selectedScenarioVm.NeedConfirmation = userChannelDescScenario.NeedConfirmation =
                                                                                          addScenario.SelectedScenario.NeedConfirmation;
        }

        /// <summary>
        /// Maps the chosen action through FindItemOnAddAction and opens the editor in adding mode
        /// with index -1, since there is no existing slot. It then rebuilds the lists and reselects
        /// the scenario by its id, because rebuilding replaces every item instance.
        /// </summary>
        private void AddActionInScenario(AddScenarioVm addScenario, ScenarioType scenarioType)
        {
            var scenarioItem = addScenario.SelectedScenario;
            var actionItem = addScenario.SelectedAction;
            var actionItemFound = _scenarioItemCreator.FindItemOnAddAction(actionItem);
            OpenEditingAction(scenarioItem.ScenarioId, actionItemFound, true, -1, actionItem.Name, scenarioType);
            ReInitializeScenarios();
            SetSelectedScenarioById(scenarioType, scenarioItem.ScenarioId);
        }

        #endregion Добавление

        #region События Scenario

        /// <summary>
        /// After a delete the old selection may no longer exist, so the first scenario of the same
        /// type is selected.
        /// </summary>
        private void ItemOnDeleteMenuActionExecuted(ScenarioType scenarioType)
        {
            ReInitializeScenarios();
            SetSelectedScenarioFirstOnList(scenarioType);
        }

        /// <summary>
        /// Falls back across lists. With type User and no user scenarios, the first system scenario
        /// is chosen. With type System and an empty system list, the first user scenario is chosen,
        /// or null if that list is empty too.
        /// </summary>
        private void SetSelectedScenarioFirstOnList(ScenarioType scenarioType)
        {
            if ((scenarioType == ScenarioType.System && SystemScenarios.Count > 0) ||
                (scenarioType == ScenarioType.User && UserScenarios.Count == 0))
            {
                SelectedScenario = SystemScenarios.FirstOrDefault();
            }
            else
            {
                SelectedScenario = UserScenarios.FirstOrDefault();
            }
        }

        /// <summary>
        /// Leaves SelectedScenario null when the id is not in the chosen list.
        /// </summary>
        private void SetSelectedScenarioById(ScenarioType scenarioType, Guid id)
        {
            if (scenarioType == ScenarioType.System)
            {
                SelectedScenario = SystemScenarios.FirstOrDefault(scenario => scenario.Id == id);
            }
            else
            {
                SelectedScenario = UserScenarios.FirstOrDefault(scenario => scenario.Id == id);
            }
        }

        /// <summary>
        /// The action's position in its scenario is passed so the editor replaces that entry rather
        /// than adding one. IndexOf gives -1 if the action is not in the list.
        /// </summary>
        private void ItemOnActionEdited(ScenarioItem scenarioItem, ScenarioActionItemVm scenarioActionItemVm)
        {
            var scenarioIndex = scenarioItem.ScenarioActions.IndexOf(scenarioActionItemVm);
            OpenEditingAction(scenarioItem.Id, scenarioActionItemVm.Action, false, scenarioIndex, scenarioActionItemVm.Name,
                scenarioItem.ScenarioType);
        }

        #endregion

        #region Заполнение всех списков

        /// <summary>
        /// Both lists are rebuilt before the add flag is recomputed, and the flag also requires
        /// CanModifyScenarios.
        /// </summary>
        private void ReInitializeScenarios()
        {
            ReInitializeSystemScenarios();
            ReInitializeUserScenarios();
            CanAddUserScenario = CanModifyScenarios && _chDef.UserScenarios.Count < UserScenariosMaxCount;
        }

        private void ReInitializeUserScenarios()
        {
            if (UserScenarios == null)
            {
                UserScenarios = new ObservableCollection<UserScenarioItemVm>();
            }
            else
            {
                // Handlers are removed before clearing, so discarded items no longer call into
                // this view model.
                foreach (UserScenarioItemVm userScenario in UserScenarios) UnsubscribeScenarioFromActions(userScenario);
                UserScenarios.Clear();
            }

            // With a null or empty definition list, UserScenarios stays empty but non-null, which
            // the Count checks in SetSelectedScenarioFirstOnList rely on.
            if (_chDef.UserScenarios == null || !_chDef.UserScenarios.Any())
            {
                return;
            }

            foreach (var scenarioDesc in _chDef.UserScenarios)
            {
                // Definitions whose ScenarioActions is null get no list entry.
                if (scenarioDesc.ScenarioActions != null)
                {
                    var scenario = new UserScenarioItemVm(scenarioDesc, _chDef, CanModifyScenarios, _userInteractiveService);
                    SubscribeScenarioForActions(scenario);
                    UserScenarios.Add(scenario);
                }
            }
        }

        private void ReInitializeSystemScenarios()
        {
            if (SystemScenarios == null)
            {
                SystemScenarios = new ObservableCollection<SystemScenarioItemVm>();
            }
            else
            {
                foreach (SystemScenarioItemVm systemScenario in SystemScenarios) UnsubscribeScenarioFromActions(systemScenario);
                SystemScenarios.Clear();
            }

            // One system scenario is added for each event description that has a GUI name, is not
            // excluded from scenarios and has a handler list in _chDef.EventHandlers under its
            // GUID. The order follows the enumeration of the provider's EventDescriptions values.
            foreach (var eventDescription in EventAndActionDescriptionsProvider.Instance.EventDescriptions.Values)
            {
                if (string.IsNullOrEmpty(eventDescription.GUIName) || eventDescription.NotUseInScenarios)
                {
                    continue;
                }

                if (!_chDef.EventHandlers.TryGetValue(eventDescription.GUID, out List<ScenarioAction> scenarioActions))
                {
                    continue;
                }

                var scenario = new SystemScenarioItemVm(eventDescription.GUIName, eventDescription, _chDef, CanModifyScenarios,
                    _userInteractiveService, scenarioActions);
                SubscribeScenarioForActions(scenario);
                SystemScenarios.Add(scenario);
            }
        }

        private void UnsubscribeScenarioFromActions(ScenarioItem scenario)
        {
            scenario.DeleteMenuActionExecuted -= ItemOnDeleteMenuActionExecuted;
            scenario.ActionEdited -= ItemOnActionEdited;
            scenario.EditScenarioExecuted -= AddActionOrEditScenario;
        }

        private void SubscribeScenarioForActions(ScenarioItem scenario)
        {
            scenario.DeleteMenuActionExecuted += ItemOnDeleteMenuActionExecuted;
            scenario.ActionEdited += ItemOnActionEdited;
            scenario.EditScenarioExecuted += AddActionOrEditScenario;
        }

        #endregion

        /// <summary>
        /// Mobile push actions get a fixed hint caption; any other action's caption is built from
        /// the ActionSettings format with a space and the action name.
        /// </summary>
        private void OpenEditingAction(Guid id, ScenarioAction scenarioAction, bool isAddingMode, int selectedActionIndex,
            string actionName, ScenarioType scenarioType)
        {
            var caption = scenarioAction.Action is MobilePushServiceAction
                              ? Localization.Strings.Configurator.ChannelSettingsEditor
                                            .MobilePushScenarioActionHintCaption
                              : string.Format(ActionSettings, " ", actionName);

            OpenActionEditor(scenarioType, id, scenarioAction, caption, isAddingMode, selectedActionIndex);
        }

        /// <summary>
        /// User scenarios get an editor keyed by the GUID of the UserScenariosEvent type, with the
        /// scenario id passed last. System scenarios pass the scenario id in the second position
        /// instead. Both pass Guid.Empty for the remaining id.
        /// </summary>
        private void OpenActionEditor(ScenarioType scenarioType, Guid id, ScenarioAction scenarioAction, string header,
            bool isAddingMode, int selectedActionIndex)
        {
            ScenarioActionEditorVm viewModel;
            if (scenarioType == ScenarioType.User)
            {
                var userScenarioKind = typeof(Gardalor.RealTimeFrameProviding.SaveableEvents.UserActions.UserScenariosEvent).GUID;
                viewModel = new UserScenarioActionEditorVm(_chDef, userScenarioKind, scenarioAction, header, _commonConfig,
                    isAddingMode, selectedActionIndex, _actionSettingsControlFactory, Guid.Empty, id);
            }
            else
            {
                viewModel = new SystemScenarioActionEditorVm(_chDef, id, scenarioAction, header, _commonConfig,
                    isAddingMode, selectedActionIndex, _actionSettingsControlFactory, Guid.Empty);
            }

            // OK and Cancel both resync, so the lists match _chDef whichever way the editor
            // closes.
            viewModel.SuccesfullyOk += () => OnScenarioCreationCompleted(scenarioType, id);
            viewModel.SuccesfullyCancel += () => OnScenarioCreationCompleted(scenarioType, id);

            var options = new WindowPresenterOptions(false, WindowBottomButtons.Standard, WindowPresenterColorScheme.ActionEdit,
                dontUseWpfLayout: true);

            _windowPresenter.ShowOkCancel(viewModel, options);
        }

        /// <summary>
        /// Rebuilds the lists and reselects the scenario by id, then tries to reselect an action by
        /// position in the new instance's list.
        /// </summary>
        private void OnScenarioCreationCompleted(ScenarioType scenarioType, Guid scenarioId)
        {
            ReInitializeScenarios();
            SetSelectedScenarioById(scenarioType, scenarioId);
            // This is null when no scenario was found, and -1 when the new item's SelectedAction
            // is not in its action list.
            var selectedActionIndex = SelectedScenario?.ScenarioActions.IndexOf(SelectedScenario.SelectedAction);
            if (SelectedScenario == null || selectedActionIndex == null)
            {
                return;
            }

            // If reading the action at that index throws, for example with index -1, the catch
            // selects the first action, or null when the scenario has none.
            try
            {
                var selectedAction = SelectedScenario.ScenarioActions[selectedActionIndex.Value];
                SelectedScenario.SelectedAction = selectedAction;
            }
            catch (Exception)
            {
                SelectedScenario.SelectedAction = SelectedScenario.ScenarioActions.FirstOrDefault();
            }
        }
    }
}
