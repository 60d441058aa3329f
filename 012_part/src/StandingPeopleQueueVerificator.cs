/*
 * For each zone in standing-people mode, reports how many motion rectangles from the newest motion
 * map overlap that zone, and -1 for other zones. One ZoneMotionTracker per zone is created on the
 * first Motions call and matched to zones by index. Later calls must therefore pass the zones in
 * the same order and count. Each call records the frame's normalized motion rectangles in that
 * zone's tracker, then reads the count back from the latest entry.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Gardalor.Analysis;
using QueueCounter.Common;

internal class ZoneMotionTracker
{
    /// <summary>
    /// History of recorded frames, trimmed from the front so it holds at most 31 entries. At 31,
    /// the oldest is dropped before the new one is added.
    /// </summary>
    private List<TrackedFrame> _motionInfo = new List<TrackedFrame>();
    /// <summary>
    /// Must be called before RecordMotion, which reads the zone from _zoneModel.
    /// </summary>
    public void Initialize(DetectZoneDef zone)
    {
        _zoneModel = zone;
    }

    public void RecordMotion(DateTime timestamp, MotionMap motions, TimeSpan analysisDensity)
    {
        if (_motionInfo.Count > 30)
            _motionInfo.RemoveAt(0);
        var motionStaticInfo = new TrackedFrame()
        {
            Timestamp = timestamp,
            Zones = new List<Rect>()
        };
        for (int i = 0; i < motions.MotionObjectsCount; i++)
        {
            var rect = motions.motionObjects[i].GetRect();
            // Scales the rectangle by the map's width and height so it can be compared with the
            // zone's normalized coordinates.
            var normRect = new Rect(rect.Left / motions.Width, rect.Top / motions.Height, rect.Width / motions.Width, rect.Height / motions.Height);
            if (normRect.IntersectsWith(_zoneModel.Zone))
            {
                motionStaticInfo.Zones.Add(normRect);
            }
        }
        _motionInfo.Add(motionStaticInfo);
    }


    /// <summary>
    /// Returns the count from the newest frame held. It throws if nothing has been recorded
    /// yet.
    /// </summary>
    public int GetMotionCount(TimeSpan period)
    {
        return _motionInfo[_motionInfo.Count - 1].Zones.Count;
    }

    private DetectZoneDef _zoneModel;
}
public class StandingPeopleQueueVerificator : ZoneCounterBase
{
    private List<ZoneMotionTracker> _queueItemsStayPeople;
    private TimeSpan _analysisPeriod = TimeSpan.FromSeconds(5);


    public StandingPeopleQueueVerificator()
    {
        enabled = true;
    }

    public void Initialize(List<DetectZoneDef> zones)
    {
        _queueItemsStayPeople = new List<ZoneMotionTracker>();
        for (int i = 0; i < zones.Count; ++i)
        {
            ZoneMotionTracker state = new ZoneMotionTracker();
            state.Initialize(zones[i]);
            _queueItemsStayPeople.Add(state);
        }

    }

    public override int[] Motions(Gardalor.ImageData image, MotionMap map, List<DetectZoneDef> zones, QueueCounterSettings queueSettings)
    {
        // Trackers are built once, from the first zone list seen.
        if (_queueItemsStayPeople == null)
            Initialize(zones);

        var result = new int[zones.Count];
        for (int i = 0; i < zones.Count; i++)
        {
            // Only zones in standing-people mode update their tracker; the others get -1.
            if (NeedAnalize(zones[i]))
            {
                result[i] = CheckStayPeople(image.Timestamp, map, zones[i], queueSettings, _queueItemsStayPeople[i]);
            }
            else
            {
                result[i] = -1;
            }
        }
        return result;
    }

    public override void Dispose()
    {
        
    }

    public override RawFrame GetVerificatorParamsHolder()
    {
        return default(RawFrame);
    }

    public override bool NeedAnalize(DetectZoneDef zone)
    {
        if (zone.StandingPeopleMode)
            return true;
        return false;
    }
    private int CheckStayPeople(DateTime timestamp, MotionMap motions, DetectZoneDef zoneProps, QueueCounterSettings queueSettings, ZoneMotionTracker state)
    {
        state.RecordMotion(timestamp, motions, _analysisPeriod);
        return state.GetMotionCount(_analysisPeriod);
    }
}
