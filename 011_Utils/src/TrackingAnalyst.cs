/*
 * Analyst that reads tracking results from a dependency analyst each frame and turns them into
 * events. Initialize builds the rule set and, with advanced tracking, the union of all alerts'
 * labels. ProcessFrame checks the dependency's status, picks whole or active trajectories and
 * passes them to ProcessTracking. There each trajectory is filtered by size, channel zone and
 * label. Survivors feed a throttled resolve event and the alert rules, and an FPS event follows at
 * most once per 500 ms.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Analysis.TrackerNS;
using Gardalor.Analysis.VideoAnalysts;
using Gardalor.RealTimeFrameProviding;
using AnalyseTools.NeuralNetworks;
using CommonTools.Algorithms.Tracking;
using GUISDK;
using Tracking.Common;
using Tracking.Common.Events;
using Tracking.Common.Events.StatusEvents;

[Guid("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0")]
[PluginGUILocalizedName("Tracker.Plugins.TrackerPluginName")]
[PluginHasSettings]
[TrackerSettingsCompatibility]
class TrackingAnalyst : DependentVideoAnalyst
{
	private static readonly Guid _realPluginId = Guid.Parse("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0");

	private DateTime lastUpdateTime;

	private TrackingChannelSettings _settings;
	private TrackingAnalystBody analystBody;
	private HashSet<string> _detectionClasses;
	private bool _useAdvancedTracking;

	public override Guid AnalystId => Guid.Parse("8D265EBF-BE7A-4370-A131-4EDEB60E12C3");

	public override VAPixelFormat PixelFormat => VAPixelFormat.YUV;

	public override bool IsFrameAnalysisEnabled => true;

	public override bool AllowsConcurrentInit => false;

	/// <summary>
	/// About 30.3 ms, i.e. 33 frames per second.
	/// </summary>
	public override TimeSpan ProcessingInterval => TimeSpan.FromMilliseconds(1000 / 33.0);

	public override void Initialize(Guid analyticChannelIdentifier, IPluginAnalystToolSet tools, PluginEnvironment pluginEnvironment,
		BaseVideoAnalyst dependencyBaseVideoAnalyst)
	{
		// Failures, such as a line alert without two points, are logged and not rethrown.
		try
		{
			var settings = pluginEnvironment.pluginSettings.channelSpecificSettings as TrackingChannelSettings;
			_settings = settings ?? TrackingChannelSettings.GetDefaultSettings();

			_useAdvancedTracking = _settings.UseAdvancedTracking;

			analystBody = new TrackingAnalystBody(_settings, _useAdvancedTracking);
			if (_useAdvancedTracking)
			{
				// Pre-filter set: a trajectory must match some alert's label before any rule sees
				// it.
				_detectionClasses = new HashSet<string>();
				foreach (var alert in _settings.Alerts)
				{
					var labels = DetectionLabelConverter.ConvertDetectionClassesToLabels(alert.DetectionClasses, alert.DetectionSubClasses );
					_detectionClasses.UnionWith(labels);
				}
			}
		}
		catch (Exception e)
		{
			PluginContext.Logger?.LogException(e, "Failed to initialize tracking");
		}
	}

	public override void ProcessFrame(ImageData imageData, MotionMap motionMap, IVideoAnalystBaseData dependencyBif)
	{
		try
		{
			var preCheckResult = CheckAnalystStatus(dependencyBif.BaseAnalystStatus);
			if (!preCheckResult)
				return;

			var trackingBif = (TrackingAnalystData)dependencyBif;

			var trajectories = _useAdvancedTracking
				? trackingBif.GetWholeTrajectories() 
				: trackingBif.GetActiveTrajectories();

			ProcessTracking(imageData.Timestamp, trajectories, dependencyBif.Fps);
		}
		catch(Exception e)
		{
			PluginContext.Logger?.LogException(e, "Failed to process tracking");
		}
	}

	public override void OnStop()
	{
	}

	/// <summary>
	/// Reports NotSupported without the module, and NnEngineNotInitializedError when the best
	/// device is not a GPU.
	/// </summary>
	public override object GetInitializationStatus()
	{
		var tensorrtModuleInstalled = ModuleInstallChecker.IsModuleInstalled(_realPluginId);
		
		if (!tensorrtModuleInstalled)
			return Supported.NotSupported;
		
		var isCompatibleGpu = IsCompatibleGpu();
		if (!isCompatibleGpu)
			return Supported.NnEngineNotInitializedError;

		return Supported.Supported;
	}

	private static bool IsCompatibleGpu()
	{
		var bestDevice = new DeviceSelector(_realPluginId, true).GetDevice();
		return bestDevice.Type == AnalyseTools.NeuralNetworks.Invokers.DeviceQueue.DeviceType.Gpu;
	}

	private void ProcessTracking(DateTime currentTimestamp, IReadOnlyList<Trajectory> allTrajectories,
		double fps)
	{

		// Resolve and FPS events share a 500 ms throttle; lastUpdateTime starts at MinValue, so
		// the first frame always sends them.
		bool shouldSendResolveEvent = false;
		if (currentTimestamp - lastUpdateTime > TimeSpan.FromMilliseconds(500))
		{
			lastUpdateTime = currentTimestamp;
			shouldSendResolveEvent = true;
		}

		foreach (Trajectory trajectory in allTrajectories)
		{
			var sizeFine = CheckObjectSize(trajectory, _settings.MinObjectSize, _settings.MaxObjectSize);
			var zoneFine = IsTrajectoryNodesInZone(trajectory, _settings.Zone);
			var shouldProcessTrajectory = sizeFine && zoneFine;

			if (!shouldProcessTrajectory)
				continue;

			if (_useAdvancedTracking)
			{
				var lastDetection = Trajectory.GetLastNodeCreatedFromDetection(trajectory);
				var detectionData = lastDetection.Data as DetectionAndTrackingData;
				var rawLabel = detectionData?.RawLabel ?? "";
				if (!_detectionClasses.Contains(rawLabel))
					continue;
			}

			if (shouldSendResolveEvent)
			{
				// The thinned copy only feeds the resolve event. If it has fewer than two nodes,
				// the trajectory is skipped for this frame, alert rules included.
				var resolvedTrajectory = trajectory
					.GetThinnedOutTrajectoryByPreviousPointRegion(0.01 )
					.GetThinnedOutTrajectory();

				if (resolvedTrajectory.Nodes.Count < 2)
					continue;

				var eventModel = new TrackResolveEvent(resolvedTrajectory);
				GenerateEvent?.Invoke(eventModel);
			}

			if (trajectory.Nodes.Count < 2)
				continue;

			var events = analystBody.Process(trajectory);

			foreach (var rawEvent in events)
				GenerateEvent?.Invoke(rawEvent, needToSave: true);
		}

		// An fps of -1 or lower suppresses the FPS event; below 10 the event is flagged as a
		// problem.
		var needToSendFpsEvent = fps > -1 && shouldSendResolveEvent;
		if (!needToSendFpsEvent)
			return;

		var problemWithFps = fps < 10;
		var eventFpsModel = new FpsEvent(fps, problemWithFps);
		GenerateEvent?.Invoke(eventFpsModel, needToSave: false);
	}

	/// <summary>
	/// Module and OpenCL failures stop the frame and are checked in that order, so only one event
	/// is raised. A GPU error is reported only with advanced tracking and does not stop processing.
	/// </summary>
	private bool CheckAnalystStatus(AnalystStatusCodes analystStatus)
	{
		if (analystStatus.HasFlag(AnalystStatusCodes.ModuleNotInstalled))
		{
			GenerateEvent.Invoke(new ModuleNotInstalledEvent());
			return false;
		}

		if (analystStatus.HasFlag(AnalystStatusCodes.OpenclNotInstalledError))
		{
			GenerateEvent.Invoke(new NnEngineNotInitializedEvent());
			return false;
		}

		if (_settings.UseAdvancedTracking && analystStatus.HasFlag(AnalystStatusCodes.GpuError))
			GenerateEvent.Invoke(new GpuNotWorkingEvent());

		return true;
	}

	/// <summary>
	/// Only the last node is tested. Its box centre is scaled to the zone map and clamped to it;
	/// for example, X = 0.2 with Width = 0.2 on a 100-wide map gives column 30. Any nonzero map
	/// cell counts as inside.
	/// </summary>
	private static bool IsTrajectoryNodesInZone(Trajectory trajectory, ZoneBase zone)
	{
		var lastObjRect = trajectory.Nodes.Last().ObjRect;
		var x = (int) ((lastObjRect.X + lastObjRect.Width / 2.0) * zone.MapWidth);
		x = Math.Max(0, Math.Min(x, zone.MapWidth - 1));

		var y = (int) ((lastObjRect.Y + lastObjRect.Height / 2.0) * zone.MapHeight);
		y = Math.Max(0, Math.Min(y, zone.MapHeight - 1));

		var zoneValue = zone.Map[y, x];
		return zoneValue > 0;
	}

	/// <summary>
	/// Bounds are exclusive, and only the Width and Height of the limit rects are used.
	/// </summary>
	private static bool CheckObjectSize(Trajectory trajectory, Rect minSize, Rect maxSize)
	{
		var lastObjRect = trajectory.Nodes.Last().ObjRect;
		var bigEnough = lastObjRect.Width > minSize.Width && lastObjRect.Height > minSize.Height;
		var smallEnough = lastObjRect.Width < maxSize.Width && lastObjRect.Height < maxSize.Height;
		return bigEnough && smallEnough;
	}
}
