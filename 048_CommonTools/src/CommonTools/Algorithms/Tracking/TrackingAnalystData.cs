using System.Collections.Generic;
using System.Linq;
using Gardalor.Analysis.VideoAnalysts;

namespace CommonTools.Algorithms.Tracking
{
    /// <summary>
    /// What the tracker (the base analyst) found up to one frame: its trajectories, finished ones
    /// included, the state of its engine and its frame rate.
    /// </summary>
    public class TrackingAnalystData : IVideoAnalystBaseData
    {
        private readonly IReadOnlyList<Trajectory> _trajectories;

        public TrackingAnalystData(IReadOnlyList<Trajectory> trajectories, AnalystStatusCodes baseAnalystStatus, double fps)
        {
            _trajectories = trajectories;
            BaseAnalystStatus = baseAnalystStatus;
            Fps = fps;
        }

        public AnalystStatusCodes BaseAnalystStatus { get; }

        public double Fps { get; }

        public IReadOnlyList<Trajectory> GetWholeTrajectories()
        {
            return _trajectories;
        }

        /// <summary>
        /// The trajectories still followed, the finished ones left out.
        /// </summary>
        public IReadOnlyList<Trajectory> GetActiveTrajectories()
        {
            return _trajectories.Where(trajectory => !trajectory.IsFinished).ToList();
        }
    }
}
