/*
 * Supplies the list of external systems that offer event processor configurators.
 */
using System.Collections.Generic;

namespace Configurator.TabAutomation.ExternalSystems
{
    internal interface IEventProcessorsProvider
    {
        List<ExternalSystem> GetEventProcessorConfigurators();
    }
}
