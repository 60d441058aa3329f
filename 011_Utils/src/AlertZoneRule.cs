/*
 * Base class for per-zone alert rules. Each rule is built from one zone's settings, and its
 * Process method turns a trajectory into zero or more raw events. Subclasses use the shared
 * helpers here to filter by detection label and motion state and to build the event record. They
 * read and update lastEventTime and eventCooldown, which hold each rule's throttle state. Without
 * advanced tracking the label set is empty, and every class is accepted.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Analysis.TrackerNS;
using Gardalor.Analysis.VideoAnalysts;
using Gardalor.RealTimeFrameProviding;
using CommonTools.Algorithms.Tracking;
using Tracking.Common;

internal abstract class AlertZoneRule
{
	/// <summary>
	/// MinValue lets the first event pass any cooldown comparison.
	/// </summary>
	protected DateTime lastEventTime = DateTime.MinValue;

	/// <summary>
	/// Default 5 s minimum gap between saved events; subclasses may replace it.
	/// </summary>
	protected TimeSpan eventCooldown = TimeSpan.FromSeconds(5);

	private readonly Guid _zoneId;
	private readonly CommonTools.Algorithms.Tracking.AlertZone _settings;

	private readonly HashSet<string> _detectionClasses;
	/// <summary>
	/// An empty set, as without advanced tracking, turns off both label filtering and the stuck
	/// check.
	/// </summary>
	private bool IsUseAllDetectionClasses => _detectionClasses.Count == 0;

	protected AlertZoneRule(TrackingAlertZone settings, bool useAdvancedTracking)
	{
		_settings = settings;
		_zoneId = _settings.ZoneId;
		lastEventTime = DateTime.MinValue;
		_detectionClasses = useAdvancedTracking
			? DetectionLabelConverter.ConvertDetectionClassesToLabels(settings.DetectionClasses, settings.DetectionSubClasses )
			: new HashSet<string>();
	}
	
	public abstract IReadOnlyList<RawEvent> Process(Trajectory trajectory);

	protected CommonTools.Algorithms.Tracking.AlertZone Zone => _settings;

	/// <summary>
	/// Decides by the raw label of the last node created from a detection; missing data counts as
	/// an empty label. The out values are filled even when the result is false, and are Unknown and
	/// 0 when no classes are configured.
	/// </summary>
	protected bool TryGetDetectionClass(Trajectory trajectory, out DetectionClasses detectionClasses, out int detectionSubClass)
	{
		if (IsUseAllDetectionClasses)
		{
			detectionClasses = DetectionClasses.Unknown;
			detectionSubClass = 0;
			return true;
		}
		
		var lastDetection = Trajectory.GetLastNodeCreatedFromDetection(trajectory);
		var detectionData = lastDetection.Data as DetectionAndTrackingData;
		var rawLabel = detectionData?.RawLabel ?? string.Empty;
		var anonimousResult = DetectionLabelConverter.ConvertRawLabelToDetectionClasses(rawLabel);

		detectionClasses = DetectionLabelConverter.ConvertPossibleClassToDetectionClasses(anonimousResult.Item1);
		detectionSubClass = anonimousResult.Item2;

		return _detectionClasses.Contains(rawLabel);
	}

	/// <summary>
	/// A trajectory whose object was not found in the latest frame is lost.
	/// </summary>
	protected bool IsTrajectoryLost(Trajectory trajectory)
	{
		return trajectory.FramesWithoutUpdate > 0;
	}

	protected bool IsStatic(Trajectory trajectory)
	{
		if (IsUseAllDetectionClasses)
			return false;

		return trajectory.StuckStatus != StuckStatus.Moving;
	}

	/// <summary>
	/// needToSaveInDatabase picks the saveable subtype. The box is clipped to the normalized 0..1
	/// frame before scaling. For example, X = -0.1 with Width = 0.3 becomes X = 0 with Width = 0.2.
	/// X = 0.9 with Width = 0.2 has its right edge at 1.1, so Width shrinks to 0.1.
	/// </summary>
	protected RawEvent GetEventInternal(TrajectoryNode node,
		Guid trajId, bool needToSaveInDatabase, DetectionClasses detectionClass,
		int detectionSubClass)
	{
		TrackAlertEvent eventModel;
		if (needToSaveInDatabase)
		{
			eventModel = new TrackAlertSaveableEvent();
		}
		else
		{
			eventModel = new TrackAlertEvent();
		}

		eventModel.AlertID = Guid.NewGuid();
		eventModel.TrajectoryId = trajId;
		eventModel.AlertZoneID = _zoneId;
		eventModel.AlertSettings = _settings;
		eventModel.AlertType = _settings.Type;
		eventModel.Comment = _settings.Name;
		eventModel.EventTime = node.Time;
		eventModel.AlertTime = node.Time.Ticks;

		eventModel.DetectionClass = detectionClass;
		eventModel.DetectionSubClass = detectionSubClass;

		var objectRect = node.ObjRect;
		var x = objectRect.X;
		if (x < 0)
		{
			objectRect.Width += x;
			objectRect.X = 0;
		}
		var y = objectRect.Y;
		if (y < 0)
		{
			objectRect.Height += y;
			objectRect.Y = 0;
		}

		var rightPos = objectRect.X + objectRect.Width;
		if (rightPos > 1f)
			objectRect.Width -= rightPos - 1f;

		var bottomPos = objectRect.Y + objectRect.Height;
		if (bottomPos > 1f)
			objectRect.Height -= bottomPos - 1f;

		eventModel.XLib = XYToLibCoords(objectRect.X);
		eventModel.YLib = XYToLibCoords(objectRect.Y);
		eventModel.WLib = XYToLibCoords(objectRect.Width);
		eventModel.HLib = XYToLibCoords(objectRect.Height);
		return eventModel;
	}

	/// <summary>
	/// Scales a normalized value to 0..65000 and clamps it, so 0.5 gives 32500 and 1.2 gives 65000.
	/// </summary>
	private static ushort XYToLibCoords(double x)
	{
		return (ushort)Math.Min(Math.Max(x * 65000, 0), 65000);
	}
}
