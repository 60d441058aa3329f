/*
 * Creates a new detection, tracking or indexing service on every call and keeps no state of its
 * own.
 */
using Gardalor;

public class ServiceFactory : IAnalysisServiceFactory, IService
{
    public IDetectionService CreateDetectionService()
    {
        return new DetectionService();
    }

    public ITrackingService CreateTrackingService()
    {
        return new TrackingService();
    }

    public IIndexingService CreateIndexingService()
    {
        return new IndexingService();
    }
}
