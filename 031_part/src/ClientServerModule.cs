using Gardalor;
using Gardalor.Config;
using Gardalor.ClientServer.ServerUpdate;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// Модуль регистрации серверных компонент клиент-серверного взаимодействия
/// </summary>
public class ClientServerModule : ModuleBase
{
    /// <summary>
    /// Регистрирует вложенные модули.
    /// </summary>
    /// <param name="registry">Реестр модулей</param>
    /// <param name="context">Контекст регистрации</param>
    public override void RegisterModules(IModuleRegistry registry, IRegistrationContext context)
    {
        registry.Register<ServerConfigModule>();
        registry.Register<ClientConfigModule>();
        registry.Register<SessionModule>();
        registry.Register<ChannelModule>();
        registry.Register<ServerCoreModule>();
        registry.Register<StorageModule>();
        registry.Register<NetworkModule>();
        registry.Register<ProtocolModule>();
        registry.Register<UpdateModule>();
        registry.Register<ConfigStorageModule>();
        registry.Register<LoggingModule>();
        // The generic argument ties the common config module to CommonConfigController, the same
        // type mapped to ICommonConfigController below.
        registry.Register<CommonConfigModule<CommonConfigController>>();
    }

    /// <summary>
    /// Регистрирует соответствия типов.
    /// </summary>
    /// <param name="registry">Реестр соответствий типов</param>
    /// <param name="context">Контекст регистрации</param>
    public override void RegisterTypeMappings(ITypeMapRegistry registry, IRegistrationContext context)
    {
        registry.Map<ReservingKey, ReservingValue>();
        registry.Map<ChannelKey, ChannelHandler>();
        // ChannelKey and ChannelControllerKey both map to ChannelHandler, so either key reaches
        // the same handler type.
        registry.Map<ChannelControllerKey, ChannelHandler>();
        registry.Map<ProviderKey, ProviderValue>();
        registry.Map<ConfigKey, ConfigValue>();
        // SharedConfigKey shares ConfigValue with ConfigKey, so both keys resolve to the same
        // value type.
        registry.Map<SharedConfigKey, ConfigValue>();
        registry.Map<ReservingService, ReservingHandler>();
        registry.Map<IServerReserving, ServerReservingImpl>();
        // IRtChannelsProvider and IRtChannelsController both resolve to RtChannelsHandler;
        // changing one mapping alone splits them onto different types.
        registry.Map<IRtChannelsProvider, RtChannelsHandler>();
        registry.Map<IRtChannelsController, RtChannelsHandler>();
        registry.Map<ICommonConfigController, CommonConfigController>();
        registry.Map<UpdateKey, UpdateHandler>();
        registry.Map<IServerInfoProvider, ServerInfoProvider>();
    }

    /// <summary>
    /// Регистрирует обработчики сообщений.
    /// </summary>
    /// <param name="registry">Коллекция для регистраций обработчиков</param>
    /// <param name="context">Контекст регистрации</param>
    public override void RegisterProcessors(IProcessorRegistry registry, IRegistrationContext context)
    {
        // This is the only processor registered here, so pushed server update packets reach
        // PushServerUpdatePacketRequestProcessor through this line alone.
        registry.Register<PushServerUpdatePacketRequestProcessor>();
    }

    /// <summary>
    /// Конструктор класса <see cref="ClientServerModule"/>.
    /// </summary>
    public ClientServerModule()
    {
    }
}
