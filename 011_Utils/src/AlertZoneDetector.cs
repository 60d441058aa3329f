/*
 * Emits at most one event per call, for a trajectory whose newest node lies inside a polygonal
 * alert zone. Unclassified, lost or outside trajectories yield an empty list; an inside node
 * always yields an event, marked periodic once the cooldown has elapsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Gardalor.Analysis.VideoAnalysts;
using Gardalor.RealTimeFrameProviding;
using CommonTools.Algorithms.Tracking;
using Tracking.Common;

internal class AlertZoneDetector : ZoneEventRule
{
    public AlertZoneDetector(TrackingAlertZone settings, bool notifyAllChanges) : base(settings, notifyAllChanges)
    {
        // Fewer than three vertices cannot form a polygon.
        if (settings.Points.Count < 3)
            throw new ArgumentException("settings.Points.Count < 3");
    }
    public override IReadOnlyList<RawEvent> Process(Trajectory trajectory)
    {
        var events = new List<RawEvent>();
        if (!TryGetDetectionClass(trajectory, out var detectionClass, out var detectionCategory)) return events;
        if (IsTrajectoryLost(trajectory)) return events;
        var lastNode = trajectory.Nodes.Last();
        if (!IsPointInZone(lastNode)) return events;
        // Example: with a cooldown of 5 and the last mark at 10, a node at 15 is marked and
        // becomes the new mark, while one at 14 is not.
        bool isSendPeriodEvent = (lastNode.Time - lastEventTime) >= eventCooldown;
        if (isSendPeriodEvent) lastEventTime = lastNode.Time;
        var @event = GetEventInternal(lastNode, trajectory.Id, isSendPeriodEvent, detectionClass, detectionCategory);
        events.Add(@event);
        return events;
    }
    protected bool IsPointInZone(TrajectoryNode trajectoryNode)
    {
        return GeometryHelper.IsPointInPolygon(trajectoryNode.ObjPoint, AlertZoneSettings.Points);
    }
}
