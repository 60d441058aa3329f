/*
 * Saves an edited or new action into the action list of one user scenario, found by id among the
 * channel's UserScenarios.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.Scenario;

namespace Configurator.TabAutomation.TabScenario
{
	internal class UserScenarioActionEditorVm : ScenarioActionEditorVm
	{
		protected UserScenario _userScenario;

		public UserScenarioActionEditorVm(SecChannel secChannel, Guid eventId, ScenarioAction scenarioAction,
			string actionName, CommonConfig commonConfig, bool isAddingMode, int selectedActionIndex, 
			IActionSettingsControlFactory actionSettingsControlFactory, Guid secObjectId, Guid scenarioId):
			base(secChannel, eventId, scenarioAction, actionName, commonConfig, isAddingMode, selectedActionIndex,
				actionSettingsControlFactory, secObjectId)
		{
			ScenarioId = scenarioId;
			// This scenario is looked up once here for adding; if no scenario has this id, adding
			// does nothing.
			_userScenario = SecChannel.UserScenarios
				.FirstOrDefault(scenario => scenario.Id == ScenarioId);
		}

		public Guid ScenarioId { get; }

		protected override async Task<bool> TryProcessOkAsync()
		{
			if (_isAddingMode)
			{
				_userScenario?.ScenarioActions.Add(ScenarioAction);
			}
			else
			{
				// Editing looks the scenario up again and returns true without changes when it is
				// gone. Otherwise the entry at SelectedActionIndex is removed and its replacement
				// is put back at the same position, appended when it was last.
				_userScenario = SecChannel.UserScenarios
					.FirstOrDefault(scenario => scenario.Id == ScenarioId);

				if (_userScenario == null)
					return true;

				bool isLastAction = SelectedActionIndex == _userScenario.ScenarioActions.Count - 1;
				_userScenario.ScenarioActions.RemoveAt(SelectedActionIndex);
				if (isLastAction)
				{
					_userScenario.ScenarioActions.Add(ScenarioAction);
				}
				else
				{
					_userScenario.ScenarioActions.Insert(SelectedActionIndex, ScenarioAction);
				}
			}

			return true;
		}
	}
}
