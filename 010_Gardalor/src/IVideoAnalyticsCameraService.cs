/*
 * Service that asynchronously registers cameras with video analytics and unregisters them by
 * camera id.
 */
using System;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.VideoAnalyticsServer;

internal interface IVideoAnalyticsCameraService : IService
{
	Task RegisterCameraAsync(AnalyticsCameraInfo info);
	Task UnregisterCameraAsync(Guid cameraId);
}
