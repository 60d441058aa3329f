/*
 * Raises events while objects stay in the zone for at least the configured number of seconds. The
 * in-zone flag and start time belong to the rule, not to a trajectory. A one-shot 5 s timer is
 * restarted by every in-zone node, and it clears that state once no in-zone node arrives for that
 * long.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Gardalor;
using Gardalor.Analysis.TrackerNS;
using Gardalor.RealTimeFrameProviding;
using CommonTools.Algorithms.Tracking;
using Tracking.Common;

class DwellRule : ZoneEventGenerator
{
	private const int _waitTime = 5000;

	private readonly System.TimeSpan _waitMinTime;
	private readonly System.Timers.Timer _timer;
	private bool _nowInZone;
	private System.DateTime _startTime;

	public DwellRule(TrackingAlertZone settings, bool useAdvancedTracking) : base(settings, useAdvancedTracking)
	{
		_waitMinTime = System.TimeSpan.FromSeconds(settings.Time);
		// Saved events are spaced at least the dwell time apart; events in between are still
		// returned but not saved.
		eventCooldown = _waitMinTime;

		_timer = new System.Timers.Timer(_waitTime) { AutoReset = false };
		_timer.Elapsed += OnTimerFinished;
		Reset();
	}

	public override IReadOnlyList<RawEvent> Process(Trajectory trajectory)
	{
		var events = new List<RawEvent>();
		var isGoodClass = TryGetDetectionClass(trajectory, out var detectionClasses, out var detectionSubClass);
		if (!isGoodClass)
			return events;

		var lastNode = trajectory.Nodes.Last();
		var nodeInZone = IsNodeInZone(lastNode);

		if (nodeInZone)
		{
			_timer.Stop();
			_timer.Start();
			if (!_nowInZone)
			{
				_nowInZone = true;
				_startTime = lastNode.Time;
			}
		}

		if (!_nowInZone)
			return events;

		// With Time = 10, an entry at t = 3 s gives events from t = 13 s on, while nodes stay in
		// the zone.
		var totalTime = lastNode.Time - _startTime;
		if (totalTime < _waitMinTime)
			return events;

		if (nodeInZone)
		{
			var needToSave = lastNode.Time - lastEventTime >= eventCooldown;
			if (needToSave) 
				lastEventTime = lastNode.Time;
			var eventModel = GetEventInternal(lastNode, trajectory .Id, needToSave, detectionClasses,
				detectionSubClass);
			events.Add(eventModel);
		}

		return events;
	}

	private void OnTimerFinished(object sender, System.Timers.ElapsedEventArgs e)
	{
		Reset();
	}

	private void Reset()
	{
		_nowInZone = false;
		_startTime = System.DateTime.MinValue;
	}
}
