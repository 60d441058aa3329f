using Gardalor;
/// <summary>The client's channel views and what the user may do with them.</summary>
internal class ChannelsModule : ServiceModule
{
    public override void RegisterServices(ServiceBinder services, BindingContext context)
    {
        services.Bind<IChannelDataSourceProvider, ChannelDataSourceProvider>();
        services.Bind<IIframeFilter, IframeFilter>();
        services.Bind<IClientGuiFabric, ClientGuiFabric>();
        services.Bind<IVideoGuiFabric, VideoGuiFabric>();
        services.Bind<ICapabilityManager, CapabilityManager>();
        services.Bind<IMouseIdlingService, MouseIdlingService>();
    }
}
