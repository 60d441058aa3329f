/*
 * Base view model for one scenario row and its ordered list of actions. The constructor wraps each
 * model ScenarioAction in a ScenarioActionItemVm and subscribes to its context-menu event.
 * Configure then handles edit, delete and one-step moves. A derived class supplies the matching
 * model list through TryGetScenarioActions and its own removal through RaiseDeleteExecuted.
 * Deletes and moves update that list alongside ScenarioActions, keeping both in the same order.
 * Owners learn of user actions only through the three events.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Input;
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.Scenario;
using GUISDK;
using GUISDK.Helpers;
using Localization.Strings;

namespace Configurator.TabAutomation.TabScenario
{
    internal abstract class ScenarioItem : BaseViewModel
    {
        protected readonly SecChannel _chDef;
        protected readonly IUserInteractiveService _userInteractiveService;

        /// <summary>
        /// ScenarioActions must exist before InitializeScenarioItem runs, because AddAction appends
        /// to it.
        /// </summary>
        protected ScenarioItem(string name, Guid id, SecChannel chDef, bool canModify, IUserInteractiveService userInteractiveService, List<ScenarioAction> actions)
        {
            _userInteractiveService = userInteractiveService;
            _chDef = chDef;
            Name = name;
            Id = id;
            CanModify = canModify;
            ScenarioActions = new ObservableCollection<ScenarioActionItemVm>();
            DeleteScenarioCommand = new RelayCommand(OnDeleteExecuted);
            EditScenarioCommand = new RelayCommand(OnEditExecuted);
            InitializeScenarioItem(actions, canModify);
        }

        /// <summary>
        /// Raised after a confirmed scenario delete, carrying the row's ScenarioType.
        /// </summary>
        public event Action<ScenarioType> DeleteMenuActionExecuted;
        public event Action<ScenarioItem, ScenarioOperation> EditScenarioExecuted; 
        /// <summary>
        /// Raised when an action's context menu asks for editing. The owner receives this row and
        /// the chosen action item.
        /// </summary>
        public event Action<ScenarioItem, ScenarioActionItemVm> ActionEdited;

        public string Name
        {
            get { return NotifyPropertyGet(() => Name); }
            set { NotifyPropertySet(() => Name, value); }
        }

        public bool CanModify
        {
            get { return NotifyPropertyGet(() => CanModify); }
            private set { NotifyPropertySet(() => CanModify, value); }
        }

        public Guid Id
        {
            get { return NotifyPropertyGet(() => Id); }
            private set { NotifyPropertySet(() => Id, value); }
        }

        public abstract ScenarioType ScenarioType { get; }

        public ObservableCollection<ScenarioActionItemVm> ScenarioActions
        {
            get { return NotifyPropertyGet(() => ScenarioActions); }
            private set { NotifyPropertySet(() => ScenarioActions, value); }
        }

        public ScenarioActionItemVm SelectedAction
        {
            get { return NotifyPropertyGet(() => SelectedAction); }
            set { NotifyPropertySet(() => SelectedAction, value); }
        }

        public ICommand DeleteScenarioCommand { get; }

        public ICommand EditScenarioCommand { get; }

        /// <summary>
        /// Hooks the item's context menu into Configure. It does not update the IsFirstItem or
        /// IsLastItem flags.
        /// </summary>
        public void AddAction(ScenarioActionItemVm item)
        {
            item.ContextMenuActionExecuted += Configure;
            ScenarioActions.Add(item);
        }

        protected abstract bool TryGetScenarioActions(out List<ScenarioAction> actions);

        protected abstract void RaiseDeleteExecuted();

        /// <summary>
        /// Asks the user first. Only on confirmation does the derived class remove the scenario,
        /// and only then is the event raised.
        /// </summary>
        protected void OnDeleteExecuted(object o)
        {
            if (!_userInteractiveService.CanDeleteTask(Name))
            {
                return;
            }

            RaiseDeleteExecuted();
            DeleteMenuActionExecuted?.Invoke(ScenarioType);
        }

        protected void OnEditExecuted(object o)
        {
            EditScenarioExecuted?.Invoke(this, ScenarioOperation.ScenarioEditing);
        }

        private void InitializeScenarioItem(List<ScenarioAction> actions, bool canModifyScenarios)
        {
            foreach (var action in actions)
            {
                // The display name is looked up in the provider's ServerActionTypes, keyed by the
                // GUID of the action object's runtime type.
                var typeName = EventAndActionDescriptionsProvider.Instance.ServerActionTypes[action.Action.GetType().GUID].Name;
                var actionItem = new ScenarioActionItemVm(typeName, action, canModifyScenarios);
                AddAction(actionItem);
            }

            if (!ScenarioActions.Any())
            {
                return;
            }

            // First and last flags are set once here. An empty list leaves nothing selected.
            ScenarioActions.Last().IsLastItem = true;
            ScenarioActions.First().IsFirstItem = true;
            SelectedAction = ScenarioActions.First();
        }

        private void Configure(ScenarioContextMenuActionItem item)
        {
            switch (item.ContextMenuAction)
            {
                case ContextMenuAction.EditItem:
                    System.Action<ScenarioItem, ScenarioActionItemVm> itemAction = ActionEdited;
                    itemAction?.Invoke(this, item.ScenarioActionItemVm);
                    break;
                case ContextMenuAction.DeleteItem:
                    // When the model list is available, confirmation is asked and the model entry
                    // is removed too. Otherwise only the view-model entry is removed, without
                    // asking.
                    if (TryGetScenarioActions(out List<ScenarioAction> actions))
                    {
                        if (!_userInteractiveService.CanDeleteAction(item.ScenarioActionItemVm.Name))
                        {
                            return;
                        }

                        actions.Remove(item.ScenarioActionItemVm.Action);
                    }

                    ScenarioActions.Remove(item.ScenarioActionItemVm);
                    break;
                // EnableSchedule moves the action one position down and DisableSchedule one
                // position up. SwapActions ignores moves past either end.
                case ContextMenuAction.EnableSchedule:
                    var currentActionIndex = ScenarioActions.IndexOf(item.ScenarioActionItemVm);
                    var nextActionIndex = currentActionIndex + 1;
                    SwapActions(currentActionIndex, nextActionIndex);
                    break;
                case ContextMenuAction.DisableSchedule:
                    currentActionIndex = ScenarioActions.IndexOf(item.ScenarioActionItemVm);
                    nextActionIndex = currentActionIndex - 1;
                    SwapActions(currentActionIndex, nextActionIndex);
                    break;
            }
        }

        /// <summary>
        /// Only `to` is range-checked, because `from` comes from IndexOf on an item in the list.
        /// For adjacent indices, remove-then-insert equals a swap. For example, [A,B,C] with
        /// from=0, to=1 gives [B,C], then [B,A,C], which matches the model-list swap.
        /// </summary>
        private void SwapActions(int from, int to)
        {
            if (to < 0 || to >= ScenarioActions.Count)
            {
                return;
            }

            if (TryGetScenarioActions(out List<ScenarioAction> actions))
            {
                var temp = actions[to];
                actions[to] = actions[from];
                actions[from] = temp;
            }
            var itemVm = ScenarioActions[from];
            ScenarioActions.RemoveAt(from);
            ScenarioActions.Insert(to, itemVm);
            var lastIndexAction = ScenarioActions.Count - 1;
            var fistIndexAction = 0;
            // After any move, the first/last flags are recomputed for every item. For [B,A,C], B
            // is first and C is last.
            foreach (var action in ScenarioActions)
            {
                var index = ScenarioActions.IndexOf(action);
                ScenarioActions[index].IsFirstItem = index == fistIndexAction;
                ScenarioActions[index].IsLastItem = index == lastIndexAction;
            }

            SelectedAction = itemVm;
        }
    }
}
