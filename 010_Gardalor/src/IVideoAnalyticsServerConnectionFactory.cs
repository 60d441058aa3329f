/// <summary>
/// The connector of the main version's cameras to their video-analytics server, which the camera
/// analysers are made with (CameraAnalyserFactory); RemoteVideoAnalyticsSubscriber is it.
/// </summary>
public interface IVideoAnalyticsServerConnectionFactory : IVideoAnalyticsConnector
{
}
