/*
 * Produces one event per call whenever a trajectory's newest node lies inside the configured
 * polygon zone. Process returns an empty list unless the trajectory has a detection class, is not
 * lost and ends inside the zone. Events are raised on every such call, but only one per cooldown
 * window is flagged as a key frame, using lastEventTime, which persists across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Gardalor.RealTimeFrameProviding;

using CommonTools.Algorithms.Tracking;

using Tracking.Common;

internal class ZoneEventGenerator : AlertZoneRule
{
    public ZoneEventGenerator(TrackingAlertZone settings, bool useAdvancedTracking) : base(settings, useAdvancedTracking)
    {
        // The zone is a polygon, so fewer than three points fail here, before any point test runs.
        if (settings.Points.Count < 3) throw new ArgumentException(@"settings.Points.Count < 3");
    }


    public override IReadOnlyList<RawEvent> Process(Trajectory trajectory)
    {
        var result = new List<RawEvent>();

        if (!TryGetDetectionClass(trajectory, out var trajectoryClass, out var classConfidence)) return result;
        if (IsTrajectoryLost(trajectory)) return result;

        var lastTrajectoryNode = trajectory.Nodes.Last();
        var trajectoryEntersToZone = IsNodeInZone(lastTrajectoryNode);
        if (!trajectoryEntersToZone) return result;

        // With a cooldown of 5 and the last event at 10, a node at 14 is not a key frame, while
        // one at 15 is and moves the mark to 15.
        var isKeyFrame = lastTrajectoryNode.Time - lastEventTime >= eventCooldown;
        if (isKeyFrame) lastEventTime = lastTrajectoryNode.Time;

        var rawEvent = GetEventInternal(lastTrajectoryNode, trajectory.Id, isKeyFrame, trajectoryClass, classConfidence);
        result.Add(rawEvent);

        return result;
    }


    protected bool IsNodeInZone(TrajectoryNode node)
    {
        return GeometryHelper.IsPointInPolygon(node.ObjPoint, Zone.Points);
    }
}
