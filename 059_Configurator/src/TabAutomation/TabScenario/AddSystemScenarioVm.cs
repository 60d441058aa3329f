/*
 * Adds system scenarios to a channel's settings. The first constructor offers one selectable entry
 * per event description from the shared provider. The second constructor preselects a single known
 * event and starts in action-adding mode. The base class calls AddScenario with the chosen id,
 * which creates an empty handler list in the channel's EventHandlers.
 */
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

namespace Configurator.TabAutomation.TabScenario
{
    internal class AddSystemScenarioVm : AddScenarioVm
    {
        public AddSystemScenarioVm(string header, SecChannel chDef) 
            : base(header, chDef)
        {
            var events = EventAndActionDescriptionsProvider.Instance.EventDescriptions.Values;
            foreach (var ev in events)
            {
                // Events with no GUI name, or flagged as not for scenarios, are never offered.
                if (string.IsNullOrEmpty(ev.GUIName) || ev.NotUseInScenarios)
                {
                    continue;
                }

                var scenario = new ScenarioItemForAddVm(ev.GUID, ev.GUIName, false);
                Scenarios.Add(scenario);
            }
        }

        /// <summary>
        /// Builds a one-item list and selects it, so the dialog opens on that event and adds
        /// actions to it.
        /// </summary>
        public AddSystemScenarioVm(string header, SecChannel chDef, System.Guid id, string name) 
            : base(header, chDef)
        {
            Operation = ScenarioOperation.ActionAdding;
            var scenario = new ScenarioItemForAddVm(id, name, false);
            Scenarios.Add(scenario);
            SelectedScenario = scenario;
        }

        public override ScenarioType ScenarioType
        {
            get { return ScenarioType.System; }
        }

        protected override void AddScenario(System.Guid id)
        {
            // An id already present is left as is, so its existing actions are not replaced by an
            // empty list.
            if (_chDef.EventHandlers.ContainsKey(id))
            {
                return;
            }

            _chDef.EventHandlers.Add(id, new System.Collections.Generic.List<Gardalor.Scenario.ScenarioAction>());
        }
    }
}
