/*
 * Adds user scenarios to a channel's settings. The first constructor prepares a new unnamed
 * scenario with a fresh Guid. The second opens an existing scenario for adding actions.
 * AddScenario then stores a UserScenario in the channel's UserScenarios, unless one with that id
 * already exists.
 */
using System.Linq;
using Gardalor.Config;
using Gardalor.Scenario;

namespace Configurator.TabAutomation.TabScenario
{
    internal class AddUserScenarioVm : AddScenarioVm
    {
        public AddUserScenarioVm(string header, SecChannel chDef) 
            : base(header, chDef)
        {
            // The Scenarios list stays empty here. The user fills in the selected item, which
            // AddScenario later reads.
            SelectedScenario = new ScenarioItemForAddVm(System.Guid.NewGuid(), string.Empty, false);
        }

        public AddUserScenarioVm(string header, SecChannel chDef, System.Guid id, string name, bool needConfirmation) 
            : base(header, chDef)
        {
            Operation = ScenarioOperation.ActionAdding;
            var scenario = new ScenarioItemForAddVm(id, name, needConfirmation);
            Scenarios.Add(scenario);
            SelectedScenario = scenario;
        }

        public override ScenarioType ScenarioType
        {
            get { return ScenarioType.User; }
        }

        protected override void AddScenario(System.Guid id)
        {
            if (_chDef.UserScenarios.Any(scenarios => scenarios.Id == id))
            {
                return;
            }
            
            // Name and confirmation flag come from SelectedScenario, not from the id argument, so
            // SelectedScenario must be the item being added when this runs.
            var userScenario = new UserScenario
            {
                Id = id,
                Name = SelectedScenario.Name,
                NeedConfirmation = SelectedScenario.NeedConfirmation,
                ScenarioActions = new System.Collections.Generic.List<ScenarioAction>()
            };
            
            _chDef.UserScenarios.Add(userScenario);
        }
    }
}
