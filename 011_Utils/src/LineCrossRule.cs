/*
 * Raises an event when an object's path crosses the two-point line in the configured direction.
 * Process rejects old, filtered-out and stuck trajectories, then searches backwards for the most
 * recent crossing. lastEventTime is shared by every trajectory this rule sees, so a crossing no
 * newer than the last event is ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Gardalor.RealTimeFrameProviding;
using CommonTools.Algorithms.Tracking;
using Tracking.Common;
using Tracking.Server.Utils;

internal class LineCrossRule : AlertZoneRule
{
	private readonly Point _lineStart, _lineEnd;
	private readonly RequestMode _mode;

	public LineCrossRule(TrackingAlertZone settings, bool useAdvancedTracking) : base(settings, useAdvancedTracking)
	{
		// The exception leaves the constructor and therefore ProcessorFactory.CreateRules as well.
		if(Zone.Points.Count != 2)
			throw new ArgumentException("settings.Points.Count != 2");

		_lineStart = Zone.Points[0];
		_lineEnd = Zone.Points[1];
		if(Zone.Direction == AlertZoneDirection.Both)
			_mode = RequestMode.LineCrossBoth;
		else if(Zone.Direction == AlertZoneDirection.DirectionOne)
			_mode = RequestMode.LineCrossDir1;
		else 
			_mode = RequestMode.LineCrossDir2;
	}

	public override IReadOnlyList<RawEvent> Process(Trajectory trajectory)
	{
		var events = new List<RawEvent>();

		var lastNode = trajectory.Nodes.Last();
		if (lastNode.Time <= lastEventTime)
			return events;

		var isGoodClass = TryGetDetectionClass(trajectory, out var detectionClasses, out var detectionSubClass);
		if (!isGoodClass)
			return events;

		var isStatic = IsStatic(trajectory);
		if (isStatic)
			return events;

		var movingDirection = GetObjectCrossingLineDir(trajectory, out var nodeIndex);
		if(movingDirection == 0)
			return events;
		
		// Positive results count as direction one, negative ones as direction two.
		var isCorrectDirection = ( _mode == RequestMode.LineCrossDir1 && movingDirection > 0 )
		                         || ( _mode == RequestMode.LineCrossDir2 && movingDirection < 0 )
		                         || _mode == RequestMode.LineCrossBoth;

		if (!isCorrectDirection)
			return events;

		var trajectoryNode = trajectory.Nodes[nodeIndex];
		if (trajectoryNode.Time <= lastEventTime)
			return events;
		// Every emitted event advances lastEventTime, but only events more than the cooldown after
		// the previous one are saved.
		var needToSave = trajectoryNode.Time - lastEventTime > eventCooldown;
		var eventModel = GetEventInternal(trajectoryNode, trajectory.Id, needToSave, detectionClasses, 
			detectionSubClass);
		events.Add(eventModel);

		lastEventTime = trajectoryNode.Time;
		return events;
	}
	
	/// <summary>
	/// Compares nodes two steps apart, walking back from the end. With 5 nodes it tests 2→4, then
	/// 0→2, and returns the first nonzero result along with the later node's index. Trajectories of
	/// two or fewer nodes never cross.
	/// </summary>
	private int GetObjectCrossingLineDir(Trajectory trajectory, out int nodeIndex)
	{
		var result = 0;
		nodeIndex = 0;
		if (trajectory.Nodes.Count <= 2)
			return 0;

		for (var i = trajectory.Nodes.Count - 1; i >= 2; i -= 2)
		{
			var currentObjPoint = trajectory.Nodes[i].ObjPoint;
			var previousObjPoint = trajectory.Nodes[i - 2].ObjPoint;
			result = GeometryHelper.DoLinesCrossWithDirection(previousObjPoint, currentObjPoint, _lineStart, _lineEnd);
			if (result == 0)
				continue;

			nodeIndex = i;
			break;
		}
		return result;
	}
}
