/*
 * Distinguishes system scenarios from user ones, with System as the default value.
 */
namespace Configurator.TabAutomation.TabScenario
{
    public enum ScenarioType
    {
        System,
        User        
    }
}
