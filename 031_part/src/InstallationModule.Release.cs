/// <summary>
/// Sets up a release server installation. InstallationModule includes ServiceRegistrationModule and
/// binds the installation type to Release. ServiceRegistrationModule registers the dependent
/// modules, maps service abstractions to concrete classes and registers one packet processor.
/// </summary>
public class ServiceRegistrationModule : ModuleBase
{
	public override void RegisterModules(ModuleRegistrar registrar,ModuleContext context)
	{
		registrar.RegisterModule<AuthenticationModule>();
		registrar.RegisterModule<LoggingModule>();
		registrar.RegisterModule<NetworkModule>();
		registrar.RegisterModule<DataStoreModule>();
		registrar.RegisterModule<ScheduleModule>();
		registrar.RegisterModule<ChannelModule>();
		registrar.RegisterModule<ServerCoreModule>();
		registrar.RegisterModule<UpdateModule>();
		registrar.RegisterModule<ViewModule>();
		registrar.RegisterModule<Gardalor.ConfigStorageModule>();
		registrar.RegisterModule<SettingsModule>();
		registrar.RegisterModule<Gardalor.Config.CommonConfigModule<CommonConfigController>>();
	}
	public override void RegisterBindings(ServiceBinder binder,ModuleContext context)
	{
		binder.Bind<ServerInfo,ServerInfoProvider>();
		// Both session abstractions map to the same implementation type, so changes to
		// ClientSessionService affect both.
		binder.Bind<ClientSession,ClientSessionService>();
		binder.Bind<ClientSessionManager,ClientSessionService>();
		binder.Bind<ChannelSource,ChannelFactory>();
		// FrameCache and FrameBuffer both resolve to FrameStore.
		binder.Bind<FrameCache,FrameStore>();
		binder.Bind<FrameBuffer,FrameStore>();
		binder.Bind<ClockService,SystemClock>();
		binder.Bind<Gardalor.Config.IServerReserving,ReservationService>();
		// The real-time provider and controller interfaces share one implementation type.
		binder.Bind<Gardalor.RealTimeFrameProviding.IRtChannelsProvider,RealTimeChannelService>();
		binder.Bind<Gardalor.RealTimeFrameProviding.IRtChannelsController,RealTimeChannelService>();
		binder.Bind<Gardalor.Config.ICommonConfigController,CommonConfigController>();
		binder.Bind<PacketDispatcher,UpdateProcessor>();
	}
	public override void RegisterProcessors(ProcessorRegistrar registrar,ModuleContext context)
	{
		registrar.RegisterProcessor<Gardalor.ClientServer.ServerUpdate.PushServerUpdatePacketRequestProcessor>();
	}
}
public class InstallationModule : ModuleBase
{
	public override void RegisterModules(ModuleRegistrar registrar,ModuleContext context)
	{
		// This module adds only the installation type binding and takes all other services from
		// ServiceRegistrationModule.
		registrar.RegisterModule<ServiceRegistrationModule>();
	}
	public override void RegisterBindings(ServiceBinder binder,ModuleContext context)
	{
		// Binds a ready-made instance rather than a type mapping, so InstallationType resolves to
		// the Release value.
		binder.BindInstance<InstallationType>(new InstallationTypeWrapper(Gardalor.Server.InstallationTypes.Release));
	}
}
