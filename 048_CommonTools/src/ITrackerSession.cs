/*
 * Tracker session contract: adds nodes, detections and trajectories, reports last update time and
 * frames without update, and looks up nodes by time.
 */
using System;
using System.Collections.Generic;

public interface ITrackerSession
{
    DateTime GetLastUpdateTime();
    int GetFramesWithoutUpdate();
    IEnumerable<IRecordKey> GetTrajectories();
    void AddNodes(IEnumerable<ITimedItem> nodes);
    void AddDetections(IEnumerable<ITimedItem> detections);
    void AddTrajectories(IEnumerable<IRecordKey> trajectories);
    int GetNodeIndexAt(DateTime time);
    IEnumerable<ITimedItem> GetNodesInRange(DateTime time, int offset, int count);
}
