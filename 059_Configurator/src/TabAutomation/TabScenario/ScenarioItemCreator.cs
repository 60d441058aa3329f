/*
 * Builds, for one channel, the objects needed to add to a scenario: the add-scenario dialog view
 * model for a given scenario type, and a new ScenarioAction created from a chosen action type,
 * with defaults bound to that channel.
 */
using System;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Config;
using GUISDK.Helpers;
using Gardalor.Scenario;

namespace Configurator.TabAutomation.TabScenario
{
	internal class ScenarioItemCreator
	{
		private readonly SecChannel _chDef;

		public ScenarioItemCreator(SecChannel chDef)
		{
			_chDef = chDef;
		}

		/// <summary>
		/// System scenarios get the blank dialog when creating; otherwise the dialog is prefilled
		/// from selectedScenario, which must then be non-null. User scenarios are prefilled only
		/// when not creating and the selection is a UserScenarioItemVm, and only ScenarioEditing is
		/// copied into Operation. Any other type yields null.
		/// </summary>
		public AddScenarioVm CreateAddScenarioVmOrDefault(ScenarioType scenarioType, string header,
			ScenarioItem selectedScenario, ScenarioOperation operation = ScenarioOperation.ScenarioCreating)
		{
			switch (scenarioType)
			{
				case ScenarioType.System:
					return operation == ScenarioOperation.ScenarioCreating
						? (AddScenarioVm) new AddSystemScenarioVm(header, _chDef)
						: new AddSystemScenarioVm(header, _chDef, selectedScenario.Id, selectedScenario.Name);
				case ScenarioType.User:
					UserScenarioItemVm userScenario = selectedScenario as UserScenarioItemVm;
					AddScenarioVm addUserScenarioVm = operation != ScenarioOperation.ScenarioCreating && userScenario != null
						? new AddUserScenarioVm(header, _chDef, userScenario.Id, userScenario.Name, userScenario.NeedConfirmation)
						: (AddScenarioVm) new AddUserScenarioVm(header, _chDef);
					if (operation == ScenarioOperation.ScenarioEditing)
						addUserScenarioVm.Operation = operation;
					return addUserScenarioVm;
				default:
					return null;
			}
		}

		/// <summary>
		/// Creates the action through its parameterless constructor and injects its dependencies.
		/// It then sets per-type defaults and ties the action to this channel as owner and first
		/// target. Any exception is logged and turns into a null result.
		/// </summary>
		public ScenarioAction FindItemOnAddAction(ActionItemForAddVm scenarioActionToAdd)
		{
			Type actionType = scenarioActionToAdd.ActionType;
			ScenarioAction scenarioActionInitial = new ScenarioAction();
			try
			{
				scenarioActionInitial.Action = Activator.CreateInstance(actionType) as IAction;
				FieldDependenciesInjectorProvider.GetDependenciesInjector()
					.InjectDependencies(scenarioActionInitial.Action);

				if (scenarioActionInitial.Action is EnableRecAction)
				{
					((EnableRecAction) scenarioActionInitial.Action).Initiator = RecordInitiatorTypes.ScheduleOrScenario;
				}
				else if (scenarioActionInitial.Action is DisableRecAction)
				{
					((DisableRecAction) scenarioActionInitial.Action).Initiator = RecordInitiatorTypes.ScheduleOrScenario;
				}
				else if (scenarioActionInitial.Action is SetCameraOutputAction)
				{
					scenarioActionInitial.RepeatIntervalMs = 1;
				}
				else if (scenarioActionInitial.Action is MobilePushServiceAction)
				{
					// 600 * 100 gives 60000 ms, one minute between repeats.
					scenarioActionInitial.RepeatIntervalMs = 600 * 100;
				}

				scenarioActionInitial.OwnerChannelId = this._chDef.Id;
				scenarioActionInitial.ChannelIdList.Add(this._chDef.Id);

				return scenarioActionInitial;
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, "error initial action");
				return null;
			}
		}
	}
}
