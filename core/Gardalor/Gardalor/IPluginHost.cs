using System;

namespace Gardalor
{
    /// <summary>
    /// What a plug-in sees of the program that loads it: the registrations and the shared services.
    /// </summary>
    public interface IPluginHost
    {
        void RegisterExternalEvent(Type eventType);

        void RegisterEventProcessor(Type eventProcessorType);

        void RegisterAnalyst(Type analystType);

        void RegisterAnalystClient(Type analystClientType);

        void RegisterExternalAction(Type externalActionType);

        void RegisterEventProcessorConfigurator(Guid configuratorId, Type configuratorType);

        IMcLogMgr GetLogManager();

        IJsonConverter GetJsonConverter();

        IPluginHostFactory CreatePluginHostFabric();
    }
}
