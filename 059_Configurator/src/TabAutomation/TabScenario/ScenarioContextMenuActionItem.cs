/*
 * Pairs a scenario action item with the context-menu action chosen for it, as two read-only values
 * set once in the constructor.
 */
using GUISDK;

namespace Configurator.TabAutomation.TabScenario
{
	internal class ScenarioContextMenuActionItem
	{
		public ScenarioContextMenuActionItem(ScenarioActionItemVm scenarioActionItemVm, ContextMenuAction contextMenuAction)
		{
			ScenarioActionItemVm = scenarioActionItemVm;
			ContextMenuAction = contextMenuAction;
		}

		public ScenarioActionItemVm ScenarioActionItemVm { get; }

		public ContextMenuAction ContextMenuAction { get; }
	}
}
