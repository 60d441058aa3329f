/*
 * A scenario list item for a user scenario, carrying its name, id, actions and confirmation flag.
 * Deleting and reading actions both go through the channel's UserScenarios, matched by this item's
 * id.
 */
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.Scenario;
using GUISDK;

namespace Configurator.TabAutomation.TabScenario
{
	internal class UserScenarioItemVm : ScenarioItem
	{
		public UserScenarioItemVm(UserScenario userScenario, SecChannel chDef, bool canModify,
			IUserInteractiveService userInteractiveService) :
			base(userScenario.Name, userScenario.Id, chDef, canModify, userInteractiveService,
				userScenario.ScenarioActions)
		{
			this.NeedConfirmation = userScenario.NeedConfirmation;
		}

		public bool NeedConfirmation
		{
			get { return NotifyPropertyGet(() => NeedConfirmation); }
			set { NotifyPropertySet(() => NeedConfirmation, value); }
		}

		public override ScenarioType ScenarioType => ScenarioType.User;

		protected override void RaiseDeleteExecuted()
		{
			// Removes every user scenario with this id from the channel.
			_chDef.UserScenarios.RemoveAll(scenario => scenario.Id == this.Id);
		}

		/// <summary>
		/// Returns false with null actions when no user scenario in the channel has this id;
		/// otherwise it hands out that scenario's own list.
		/// </summary>
		protected override bool TryGetScenarioActions(out List<ScenarioAction> actions)
		{
			var userScenario = _chDef.UserScenarios.FirstOrDefault(scenario => scenario.Id == Id);
			if (userScenario == null)
			{
				actions = null;
				return false;
			}
			actions = userScenario.ScenarioActions;
			return true;
		}
	}
}
