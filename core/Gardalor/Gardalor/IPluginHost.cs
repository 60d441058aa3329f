using System;
using Localization;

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

        /// <summary>
        /// A live-video overlay (a PluginVisualiser) drawn on channels where one of the analysts is set.
        /// </summary>
        void RegisterRTVisualizer(Type visualizerType, System.Collections.Generic.List<Guid> analystIds);

        void RegisterEventProcessorConfigurator(Guid configuratorId, Type configuratorType);

        /// <summary>An index format (a MotionObjectIndex) of the objects a search looks through.</summary>
        void RegisterIndex(Type indexType);

        /// <summary>
        /// A report the client offers (a BasePluginReport with its ReportAttachToPlugin attribute).
        /// </summary>
        void RegisterReport(Type reportType);

        /// <summary>
        /// An entry of the client's menu (an IClientPluginMenuItem).
        /// </summary>
        void RegisterClientMenuItem(Type menuItemType);

        /// <summary>
        /// A service that finds and runs input controllers (joysticks, PTZ keyboards) for the program's PTZ control.
        /// </summary>
        void RegisterInputControllerService(Type serviceType);

        /// <summary>
        /// The converter that gives events of the type their API form.
        /// </summary>
        void RegisterEventToDtoConverter(Type eventType, Events.Dto.IEventToDtoConverter converter);

        IMcLogMgr GetLogManager();

        IJsonConverter GetJsonConverter();

        IPluginAppInfo GetAppInfo();

        ILocalizationManager GetLocalizationManager();

        IPluginHostFactory CreatePluginHostFabric();

        /// <summary>The outside system of this id gives its persons and faces through this factory (face synchronization).</summary>
        void RegisterExternalFaceProviderFactory(System.Guid externalSystemId, Gardalor.ExternalSystemSync.IExternalFaceProviderFactory factory);

        /// <summary>An outside system persons can be synchronized from, by its id and name.</summary>
        void RegisterExternalSystem(System.Guid externalSystemId, string name);

        /// <summary>The settings panel of the outside system of this id (the configurator's synchronization list).</summary>
        void RegisterExternalSystemSettingsControlFactory(System.Guid externalSystemId, Gardalor.ExternalSystemSync.IExternalSystemSettingsControlFactory factory);
    }
}
