/*
 * Immutable pair returned by ReadVisualsData, so that trajectories and contours reach
 * VisualsUpdated together from a single message.
 */
using System.Collections.Generic;
using PeopleCounting3D.Common;

namespace PeopleCounting3D.Server.Persee
{
    internal sealed class VisualsData
    {
        public IReadOnlyList<Trajectory> Trajectories { get; }

        public IReadOnlyList<Contour> Contours { get; }

        public VisualsData(IReadOnlyList<Trajectory> trajectories, IReadOnlyList<Contour> contours)
        {
            Trajectories = trajectories;
            Contours = contours;
        }
    }
}
