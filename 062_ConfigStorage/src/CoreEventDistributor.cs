using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// The server's event distributor as the config storage's request processors reach it (they are built
/// with the storage's services only); the config storage service hands it in when the server starts.
/// </summary>
internal static class CoreEventDistributor
{
    private static CoreEventsDistributor _distributor;

    public static void SetDistributor(CoreEventsDistributor distributor)
    {
        _distributor = distributor;
    }

    public static void DistributeCoreEvent(CoreEvent coreEvent)
    {
        _distributor?.DistributeCoreEvent(coreEvent);
    }
}
