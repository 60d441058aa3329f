using System;
using System.Runtime.InteropServices;
using Gardalor;
using FaceRecognition.Events;

namespace FaceRecognition
{
	/// <summary>
	/// The common side of face recognition, loaded by the client and the server: the face events
	/// (recognition, face rectangles, temperature alarm, the recognition server's status) and the
	/// plug-in's log.
	/// </summary>
	[Guid("5B7E2C14-9D3A-4F61-A8E2-0C4F7B19D356")]
	internal class PluginDefinition : IPlugin
	{
		public string Name => "FaceRecognition";

		public void Initialize(IPluginHost host)
		{
			LogManager.Logger = host.GetLogManager().GetLogger("FaceRecognition");

			host.RegisterExternalEvent(typeof(FaceDetectedNotifyEvent));
			host.RegisterExternalEvent(typeof(FaceDetectedIndexiesNotifyEvent));
			host.RegisterExternalEvent(typeof(FaceRectsUpdatedEvent));
			host.RegisterExternalEvent(typeof(FaceHighTemperatureAlarm));
			host.RegisterExternalEvent(typeof(DebugTrajEvent));
			host.RegisterExternalEvent(typeof(NnEngineNotInitializedEvent));
			host.RegisterExternalEvent(typeof(NnEngineInitializedEvent));
			host.RegisterExternalEvent(typeof(NnEngineInitializingEvent));
			host.RegisterExternalEvent(typeof(CacheLoadedEvent));
			host.RegisterExternalEvent(typeof(CacheLoadingEvent));
			host.RegisterExternalEvent(typeof(NnEngineInitializeFailedEvent));
			host.RegisterExternalEvent(typeof(FdbLoadErrorEvent));
			host.RegisterExternalEvent(typeof(FdbLoadErrorFixedEvent));
			host.RegisterExternalEvent(typeof(LowFpsWarningEvent));
			host.RegisterExternalEvent(typeof(GpuNotWorkingEvent));
			host.RegisterExternalEvent(typeof(ServerCacheLoaded));
		}
	}
}
