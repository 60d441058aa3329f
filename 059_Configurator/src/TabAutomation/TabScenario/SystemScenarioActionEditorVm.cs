/*
 * Saves an edited or new action into the channel's EventHandlers list for the event being edited.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.Scenario;

namespace Configurator.TabAutomation.TabScenario
{
	internal class SystemScenarioActionEditorVm : ScenarioActionEditorVm
	{
		public SystemScenarioActionEditorVm(SecChannel secChannel, Guid eventId, ScenarioAction scenarioAction,
			string actionName, CommonConfig commonConfig, bool isAddingMode, int selectedActionIndex,
			IActionSettingsControlFactory actionSettingsControlFactory, Guid secObjectId) : base(secChannel, eventId,
			scenarioAction, actionName, commonConfig, isAddingMode, selectedActionIndex, actionSettingsControlFactory,
			secObjectId)
		{
		}

		protected override async Task<bool> TryProcessOkAsync()
		{
			// Adding appends to the event's list, creating the list on first use.
			if (_isAddingMode)
			{
				if (!SecChannel.EventHandlers.ContainsKey(EventId))
					SecChannel.EventHandlers[EventId] = new List<ScenarioAction>();
				SecChannel.EventHandlers[EventId].Add(ScenarioAction);
			}
			else
			{
				// Editing replaces the entry at SelectedActionIndex in place. With three actions
				// and index 2, removal leaves two and Add puts the new one back at index 2; an
				// earlier index is refilled by Insert.
				bool isLastAction = SelectedActionIndex == SecChannel.EventHandlers[EventId].Count - 1;
				SecChannel.EventHandlers[EventId].RemoveAt(SelectedActionIndex);
				if (isLastAction)
				{
					SecChannel.EventHandlers[EventId].Add(ScenarioAction);
				}
				else
				{
					SecChannel.EventHandlers[EventId].Insert(SelectedActionIndex, ScenarioAction);
				}
			}

			return true;
		}
	}
}
