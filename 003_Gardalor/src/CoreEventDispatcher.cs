using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

/// <summary>Hands the archive's events to the server's event distribution, once the server set it.</summary>
internal static class CoreEventDispatcher
{
    public static CoreEventsDistributor Distributor { get; set; }

    public static void DistributeCoreEvent(CoreEvent coreEvent)
    {
        Distributor?.DistributeCoreEvent(coreEvent);
    }
}
