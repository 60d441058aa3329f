/// <summary>
/// Registers a new ServiceFactory as the IAnalysisServiceFactory and adds the cross-camera tracking
/// step processor to the host, while OnStart does nothing.
/// </summary>
internal class StepRegistrationHandler : StepHandlerBase
{
    public override void OnStart(ServiceRegistry registry, RequestContext context)
    {
    }

    public override void RegisterServiceFactory(ServiceBuilder builder, RequestContext context)
    {
        builder.Register<IAnalysisServiceFactory>(new ServiceFactory());
    }

    public override void RegisterCrossCameraTracking(ProcessorHost host, RequestContext context)
    {
        host.AddProcessor<InteractiveSearch.Common.CrossCameraTracking.CrossCameraTrackingStepRequestProcessor>();
    }
}
