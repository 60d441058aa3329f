using Gardalor;
/// <summary>The client's live video services.</summary>
internal class RealTimeModule : ServiceModule
{
    public override void RegisterServices(ServiceBinder services, BindingContext context)
    {
        services.Bind<ISdkCapabilityService, SdkCapabilityService>();
    }
}
