using System;
using System.Configuration;
using System.IO;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.Action_;
using Gardalor.GUI.Action_;
using Gardalor.MessengerBotIntegration.Clients;
using Gardalor.RealTimeFrameProviding;
using Configurator.Common;
using Configurator.TrialLicensing;
using GUISDK.GuiEngine;

namespace Configurator
{
    /// <summary>
    /// The configurator's modules and services, as ConfiguratorConstructor.Construct takes them from the
    /// service locator. The common config is the configurator's own (set at sign-in); the bot service's
    /// address is the setting BotServiceUrl of Configurator.exe.config.
    /// </summary>
    internal class ConfiguratorServiceModule : ServiceModule
    {
        public override void RegisterModules(ModuleRegistry modules, BindingContext context)
        {
            modules.Add<GuiModule>();
            modules.Add<CommonConfigModule<ConfiguratorCommonConfigReader>>();
        }

        public override void RegisterServices(ServiceBinder services, BindingContext context)
        {
            services.BindInstance<IMcLogMgr>(AppLog.Manager);
            services.Bind<IJsonConverter, NewtonsoftJsonConverter>();
            services.Bind<IClientConfigRootPathProvider, ClientConfigRootPathProvider>();
            services.Bind<IWindowPresenter, WindowPresenter>();
            services.Bind<IFrameDecodingService, FrameDecodingService>();
            services.Bind<IDecodedVideoProviderCreator, DecodedVideoProviderCreator>();
            services.BindInstance<IArchiveEventsReader>(new EventsArchiveReader(Path.Combine(AppDataPaths.DataFolder, "Events")));
            services.Bind<IMultiServerConfigReader, MultiServerConfigReader>();
            services.Bind<IRtChannelsProvider, RtChannelsController>();
            services.Bind<ISystemInfoProvider, SystemInfoProvider>();
            services.Bind<IVideoCardsInfoProvider, VideoCardsInfoProvider>();
            services.Bind<IActionSettingsControlFactory, ActionSettingsControlFactory>();
            services.Bind<IPlateRecognitionTrialLicenseStorage, PlateRecognitionTrialLicenseStorage>();
            services.Bind<ITimeZoneSettingsProvider, TimeZoneSettingsProvider>();

            var botServiceProvider = new BotServiceProvider(new Uri(ConfigurationManager.AppSettings["BotServiceUrl"] ?? "http://127.0.0.1:8090/"));
            services.BindInstance(botServiceProvider);
            services.BindInstance<IBotServiceClient>(botServiceProvider);
            services.Bind<IBotUsersStorage, BotUsersStorage>();
        }
    }
}
