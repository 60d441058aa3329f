/*
 * Base view model for the add-scenario dialog, shown through the AddScenario view. On construction
 * it fills Actions with the server action types flagged for scenario use and starts in
 * ScenarioCreating mode. Subclasses supply ScenarioType and the AddScenario step. CanProcessOk
 * gates the OK button on the selected action and scenario, and TryProcessOkAsync hands the
 * selected scenario's id to AddScenario before deferring to the base. Cancel clears both
 * selections and switches to ActionAdding.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Gardalor.Action_;
using Gardalor.Config;
using GUISDK.GuiEngine;

namespace Configurator.TabAutomation.TabScenario
{
	[ViewAttribute(typeof (AddScenario))]
	internal abstract class AddScenarioVm : ViewModelWithOkCancelOptions
	{
		protected readonly SecChannel _chDef;

		protected AddScenarioVm(string header, SecChannel chDef) : base(header, "")
		{
			_chDef = chDef;
			Scenarios = new ObservableCollection<ScenarioItemForAddVm>();

			InitializeActions();
			Operation = ScenarioOperation.ScenarioCreating;
		}

		public ScenarioOperation Operation
		{
			get { return NotifyPropertyGet(() => Operation); }
			set { NotifyPropertySet(() => Operation, value); }
		}

		public ScenarioItemForAddVm SelectedScenario
		{
			get { return NotifyPropertyGet(() => SelectedScenario); }
			set { NotifyPropertySet(() => SelectedScenario, value); }
		}

		public ActionItemForAddVm SelectedAction
		{
			get { return NotifyPropertyGet(() => SelectedAction); }
			set { NotifyPropertySet(() => SelectedAction, value); }
		}

		public ObservableCollection<ActionItemForAddVm> Actions
		{
			get { return NotifyPropertyGet(() => Actions); }
			set { NotifyPropertySet(() => Actions, value); }
		}

		public abstract ScenarioType ScenarioType { get; }

		public ObservableCollection<ScenarioItemForAddVm> Scenarios
		{
			get { return NotifyPropertyGet(() => Scenarios); }
			private set { NotifyPropertySet(() => Scenarios, value); }
		}

		protected override bool TryProcessCancel()
		{
			Operation = ScenarioOperation.ActionAdding;
			SelectedScenario = null;
			SelectedAction = null;
			return true;
		}

		protected override Task<bool> TryProcessOkAsync()
		{
			AddScenarioOrAction();
			return base.TryProcessOkAsync();
		}

		/// <summary>
		/// OK is blocked while adding or creating if no action is selected, and in every mode if no
		/// scenario is selected or its name is blank, so in ScenarioEditing only the scenario
		/// matters.
		/// </summary>
		protected override bool CanProcessOk(object o)
		{
			bool isActionOnAddingMode = SelectedAction == null;
			if ((Operation == ScenarioOperation.ActionAdding || Operation == ScenarioOperation.ScenarioCreating) 
					& isActionOnAddingMode)
			{
				return false;
			}
			if (SelectedScenario == null || string.IsNullOrWhiteSpace(SelectedScenario.Name))
			{
				return false;
			}
			return true;
		}

		protected abstract void AddScenario(Guid id);

		/// <summary>
		/// Calls AddScenario only when both a scenario and an action are selected; otherwise OK
		/// goes on to the base step without adding anything.
		/// </summary>
		private void AddScenarioOrAction()
		{
			if (SelectedScenario == null || SelectedAction == null)
				return;
			Guid scenarioId = SelectedScenario.ScenarioId;

			AddScenario(scenarioId);
		}

		private void InitializeActions()
		{
			Actions = new ObservableCollection<ActionItemForAddVm>();
			var actionTypes = EventAndActionDescriptionsProvider.Instance.ServerActionTypes.Values;

			foreach (var actionType in actionTypes)
			{
				if (actionType.IsUsedInScenarios)
				{
					var action = new ActionItemForAddVm(actionType.ActionType, actionType.Name);
					Actions.Add(action);
				}
			}
		}
	}
}
