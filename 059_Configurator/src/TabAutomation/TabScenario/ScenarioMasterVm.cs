/*
 * An empty view model with only a default constructor.
 */
using GUISDK.Helpers;

namespace Configurator.TabAutomation.TabScenario
{
	internal class ScenarioMasterVm : BaseViewModel
	{
		public ScenarioMasterVm()
		{
		}
	}
}
