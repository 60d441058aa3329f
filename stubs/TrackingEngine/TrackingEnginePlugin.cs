// Stands in for the video analysis' detection and tracking engine (its neural detector is not in the parts):
// a server plug-in registering the base analyst that the tracking analyst (011) and the interactive search
// name by its id. Without the detector it follows the channel's motion, what the tracking calls its simple
// motion tracker: each frame's motion objects are matched to the trajectories (048's assignment solver) and
// handed on as TrackingAnalystData; the engine reports no error.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using CommonTools.Algorithms.Tracking;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Analysis.VideoAnalysts;

[Guid("0B6E2F4C-7A19-4D83-9E52-3C1A8D6F0B27")]
internal class TrackingEnginePlugin : IPlugin
{
    public string Name => "TrackingEngine";

    public void Initialize(IPluginHost host)
    {
        host.RegisterAnalyst(typeof(DetectionAndTrackingAnalyst));
    }
}

/// <summary>
/// The trajectories of the channel's moving objects: an object (a motion object's box in frame fractions) goes
/// on the trajectory whose last centre is matched to its centre within MaxStep, else it starts one; a
/// trajectory left unmatched for more than FramesToLose frames is finished (handed on once more, then dropped).
/// </summary>
[Guid("8D265EBF-BE7A-4370-A131-4EDEB60E12C3")]
public class DetectionAndTrackingAnalyst : BaseVideoAnalyst
{
    private const int FramesToLose = 10;
    private const double MaxStep = 0.25;

    private readonly List<Trajectory> _trajectories = new List<Trajectory>();
    private readonly Queue<DateTime> _lastSecond = new Queue<DateTime>();
    private DateTime _firstFrame = DateTime.MinValue;

    public override IVideoAnalystBaseData ProcessBaseFrame(ImageData image, MotionMap motionMap)
    {
        _trajectories.RemoveAll(trajectory => trajectory.IsFinished);
        List<Rect> objects = motionMap == null
            ? new List<Rect>()
            : motionMap.motionObjects.Select(motionObject => Relative(motionObject.GetRelativeResponse(), motionMap)).ToList();
        var taken = new bool[objects.Count];
        int[] matching = _trajectories.Count > 0 && objects.Count > 0
            ? TrackingAssignmentSolver.MatchPoints(_trajectories.Select(Centre).ToArray(), objects.Select(Centre).ToArray())
            : Enumerable.Repeat(-1, _trajectories.Count).ToArray();
        for (int i = 0; i < _trajectories.Count; i++)
        {
            Trajectory trajectory = _trajectories[i];
            int j = matching[i];
            if (j >= 0 && (Centre(objects[j]) - Centre(trajectory)).Length <= MaxStep)
            {
                trajectory.AddNode(new TrajectoryNode(objects[j], image.Timestamp, null, false), false);
                taken[j] = true;
                continue;
            }
            trajectory.AddNode(null, true);
            trajectory.IsFinished = trajectory.FramesWithoutUpdate > FramesToLose;
        }
        for (int j = 0; j < objects.Count; j++)
        {
            if (!taken[j])
            {
                var trajectory = new Trajectory();
                trajectory.AddNode(new TrajectoryNode(objects[j], image.Timestamp, null, false), false);
                _trajectories.Add(trajectory);
            }
        }
        return new TrackingAnalystData(_trajectories.ToList(), AnalystStatusCodes.None, Fps(image.Timestamp));
    }

    /// <summary>The frames of the last second; -1 during the first second.</summary>
    private double Fps(DateTime frameTime)
    {
        if (_firstFrame == DateTime.MinValue)
        {
            _firstFrame = frameTime;
        }
        _lastSecond.Enqueue(frameTime);
        while (frameTime - _lastSecond.Peek() >= TimeSpan.FromSeconds(1))
        {
            _lastSecond.Dequeue();
        }
        return frameTime - _firstFrame >= TimeSpan.FromSeconds(1) ? _lastSecond.Count : -1;
    }

    private static Rect Relative(Rect cells, MotionMap motionMap)
    {
        return new Rect(cells.X / motionMap.Width, cells.Y / motionMap.Height, cells.Width / motionMap.Width, cells.Height / motionMap.Height);
    }

    private static Point Centre(Rect box)
    {
        return new Point(box.X + box.Width / 2, box.Y + box.Height / 2);
    }

    private static Point Centre(Trajectory trajectory)
    {
        return trajectory.Nodes.Last().ObjPoint;
    }
}
