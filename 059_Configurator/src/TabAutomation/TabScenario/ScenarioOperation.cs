/*
 * Kind of scenario operation: creating a scenario, editing one, or adding an action.
 */
namespace Configurator.TabAutomation.TabScenario
{
    public enum ScenarioOperation
    {
        ScenarioCreating,
        ScenarioEditing,
        ActionAdding,
    }
}
