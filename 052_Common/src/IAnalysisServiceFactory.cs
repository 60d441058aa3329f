/// <summary>Makes the services of the video analysis: detection, tracking, indexing.</summary>
public interface IAnalysisServiceFactory
{
    IDetectionService CreateDetectionService();

    ITrackingService CreateTrackingService();

    IIndexingService CreateIndexingService();
}
