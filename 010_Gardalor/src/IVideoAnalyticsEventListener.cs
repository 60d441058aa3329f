/*
 * Service receiving events raised by the video analytics server.
 */
using Gardalor;
using Gardalor.VideoAnalyticsServer;

public interface IVideoAnalyticsEventListener : IService
{
	void OnServerEvent(VideoAnalyticsServerEvent serverEvent);
}
