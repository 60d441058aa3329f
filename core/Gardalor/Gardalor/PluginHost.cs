using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Localization;

namespace Gardalor
{
    /// <summary>
    /// The program's plug-in host: finds the IPlugin classes in the plug-in assemblies, creates each and
    /// calls Initialize, and keeps what each registers for the program to use. A plug-in that fails
    /// to load or initialize is logged and skipped; the others still load.
    /// </summary>
    public class PluginHost : Gardalor.Core.IInternalPluginHost, IPluginHostFactory
    {
        private readonly IMcLogMgr _logManager;
        private readonly IJsonConverter _jsonConverter;
        private readonly IMcLogger _logger;

        public PluginHost(IMcLogMgr logManager, IJsonConverter jsonConverter)
        {
            _logManager = logManager;
            _jsonConverter = jsonConverter;
            _logger = logManager.GetLogger("PluginHost");
        }

        public List<IPlugin> Plugins { get; } = new List<IPlugin>();

        public List<Type> ExternalEvents { get; } = new List<Type>();

        public List<Type> EventProcessors { get; } = new List<Type>();

        public List<Type> Analysts { get; } = new List<Type>();

        public List<Type> AnalystClients { get; } = new List<Type>();

        public List<Type> ExternalActions { get; } = new List<Type>();

        /// <summary>
        /// Each registered overlay with the analysts whose channels it draws on.
        /// </summary>
        public Dictionary<Type, List<Guid>> RTVisualizers { get; } = new Dictionary<Type, List<Guid>>();

        public Dictionary<Guid, Type> EventProcessorConfigurators { get; } = new Dictionary<Guid, Type>();

        public List<Type> Reports { get; } = new List<Type>();

        public List<Type> Indexes { get; } = new List<Type>();

        public List<Type> ClientMenuItems { get; } = new List<Type>();

        /// <summary>The face providers of the outside systems, by the outside system's id.</summary>
        public Dictionary<Guid, ExternalSystemSync.IExternalFaceProviderFactory> ExternalFaceProviderFactories { get; } = new Dictionary<Guid, ExternalSystemSync.IExternalFaceProviderFactory>();

        public List<Type> InputControllerServices { get; } = new List<Type>();

        /// <summary>
        /// The converter of each event type that has one, which gives its events their API form.
        /// </summary>
        public Dictionary<Type, Events.Dto.IEventToDtoConverter> EventToDtoConverters { get; } = new Dictionary<Type, Events.Dto.IEventToDtoConverter>();

        /// <summary>The outside systems the plug-ins registered, by id, with their names.</summary>
        public Dictionary<Guid, string> ExternalSystems { get; } = new Dictionary<Guid, string>();

        public Dictionary<Guid, ExternalSystemSync.IExternalSystemSettingsControlFactory> ExternalSystemSettingsControlFactories { get; } = new Dictionary<Guid, ExternalSystemSync.IExternalSystemSettingsControlFactory>();

        /// <summary>The classes the program's modules (builders) registered for interfaces, by interface.</summary>
        public Dictionary<Type, Type> InterfaceRealizations { get; } = new Dictionary<Type, Type>();

        /// <summary>
        /// Loads every .dll of the folder and the plug-ins in it; files that are no .NET assembly are skipped.
        /// </summary>
        public void LoadPlugins(string folder)
        {
            var assemblies = new List<Assembly>();
            foreach (string file in Directory.GetFiles(folder, "*.dll").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                try
                {
                    assemblies.Add(Assembly.LoadFrom(file));
                }
                catch (BadImageFormatException)
                {
                }
                catch (Exception ex)
                {
                    _logger.LogException(ex, "Failed to load " + file);
                }
            }

            LoadPlugins(assemblies);
        }

        /// <summary>
        /// Creates each IPlugin class of the assemblies, in the order given, and initializes it.
        /// </summary>
        public void LoadPlugins(IEnumerable<Assembly> assemblies)
        {
            foreach (Assembly assembly in assemblies)
            {
                foreach (Type type in PluginTypes(assembly))
                {
                    try
                    {
                        var plugin = (IPlugin)Activator.CreateInstance(type, true);
                        plugin.Initialize(this);
                        Plugins.Add(plugin);
                        _logger.LogInfo("Plug-in loaded: " + plugin.Name + " (" + type.FullName + ")");
                    }
                    catch (Exception ex)
                    {
                        _logger.LogException(ex, "Failed to initialize the plug-in " + type.FullName);
                    }
                }

                foreach (Type type in BuilderTypes(assembly))
                {
                    try
                    {
                        var builder = (Gardalor.Core.Builder)Activator.CreateInstance(type, true);
                        builder.Build(this);
                        _logger.LogInfo("Module built: " + builder.ExportName + " (" + type.FullName + ")");
                    }
                    catch (Exception ex)
                    {
                        _logger.LogException(ex, "Failed to build the module " + type.FullName);
                    }
                }
            }
        }

        private IEnumerable<Type> PluginTypes(Assembly assembly)
        {
            return LoadableTypes(assembly).Where(IsPluginClass);
        }

        private IEnumerable<Type> BuilderTypes(Assembly assembly)
        {
            return LoadableTypes(assembly).Where(IsBuilderClass);
        }

        private static bool IsBuilderClass(Type type)
        {
            try
            {
                return type.IsClass && !type.IsAbstract && typeof(Gardalor.Core.Builder).IsAssignableFrom(type);
            }
            catch (Exception ex) when (ex is TypeLoadException || ex is FileNotFoundException)
            {
                return false;
            }
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }

            return types;
        }

        /// <summary>
        /// A type whose base or fields can't be loaded here (a screen type where WPF is missing) is no plug-in.
        /// </summary>
        private static bool IsPluginClass(Type type)
        {
            try
            {
                return type.IsClass && !type.IsAbstract && typeof(IPlugin).IsAssignableFrom(type)
                       && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
            }
            catch (Exception ex) when (ex is TypeLoadException || ex is FileNotFoundException)
            {
                return false;
            }
        }

        public void RegisterInterfaceRealization(Type interfaceType, Type realizationType)
        {
            InterfaceRealizations[interfaceType] = realizationType;
        }

        public void RegisterExternalEvent(Type eventType)
        {
            Add(ExternalEvents, eventType);
        }

        public void RegisterEventProcessor(Type eventProcessorType)
        {
            Add(EventProcessors, eventProcessorType);
        }

        public void RegisterAnalyst(Type analystType)
        {
            Add(Analysts, analystType);
            LocalizedDependencyForAnalyticsNames.GetInstance().AnalystTypes.Add(analystType);
        }

        public void RegisterAnalystClient(Type analystClientType)
        {
            Add(AnalystClients, analystClientType);
            // The client names the module by its Guid and its localized name.
            var localizedName = analystClientType.GetCustomAttribute<PluginGUILocalizedNameAttribute>();
            string name = localizedName == null ? analystClientType.Name : LocalizationManager.Instance.Translate(localizedName.LocalizedNameKey);
            Config.AnalyticModulesRegistry.GetInstance().Register(new Config.AnalyticModule(analystClientType.GUID, name) { ClientType = analystClientType });
        }

        public void RegisterRTVisualizer(Type visualizerType, List<Guid> analystIds)
        {
            RTVisualizers[visualizerType] = analystIds;
        }

        public void RegisterExternalAction(Type externalActionType)
        {
            Add(ExternalActions, externalActionType);
        }

        public void RegisterEventProcessorConfigurator(Guid configuratorId, Type configuratorType)
        {
            EventProcessorConfigurators[configuratorId] = configuratorType;
        }

        public void RegisterIndex(Type indexType)
        {
            Add(Indexes, indexType);
        }

        public void RegisterReport(Type reportType)
        {
            Add(Reports, reportType);
        }

        public void RegisterClientMenuItem(Type menuItemType)
        {
            Add(ClientMenuItems, menuItemType);
        }

        public void RegisterExternalFaceProviderFactory(Guid externalSystemId, ExternalSystemSync.IExternalFaceProviderFactory factory)
        {
            ExternalFaceProviderFactories[externalSystemId] = factory;
        }

        public void RegisterInputControllerService(Type serviceType)
        {
            Add(InputControllerServices, serviceType);
        }

        public void RegisterEventToDtoConverter(Type eventType, Events.Dto.IEventToDtoConverter converter)
        {
            EventToDtoConverters[eventType] = converter;
        }

        public void RegisterExternalSystem(Guid externalSystemId, string name)
        {
            ExternalSystems[externalSystemId] = name;
        }

        public void RegisterExternalSystemSettingsControlFactory(Guid externalSystemId, ExternalSystemSync.IExternalSystemSettingsControlFactory factory)
        {
            ExternalSystemSettingsControlFactories[externalSystemId] = factory;
        }

        public IMcLogMgr GetLogManager()
        {
            return _logManager;
        }

        public IJsonConverter GetJsonConverter()
        {
            return _jsonConverter;
        }

        /// <summary>
        /// The program's shared configuration folder is Gardalor under the machine's common application data.
        /// </summary>
        public IPluginAppInfo GetAppInfo()
        {
            return new PluginAppInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Gardalor"));
        }

        public ILocalizationManager GetLocalizationManager()
        {
            return LocalizationManager.Instance;
        }

        public IPluginHostFactory CreatePluginHostFabric()
        {
            return this;
        }

        private static void Add(List<Type> registered, Type type)
        {
            if (!registered.Contains(type))
            {
                registered.Add(type);
            }
        }
    }
}
