/*
 * Holds one alert: a trajectory state, its channel and the UTC time used to expire it.
 */
using System;
using HardHatDetection.Common.Events;
using HardHatDetection.Common.TrajectoryStates;

internal class TimedTrajectory
{
    public readonly Guid channelId;
    public readonly SafetyGearTrajectoryState trajectoryState;
    public readonly DateTime timestamp;

    public TimedTrajectory(Guid channelId, SafetyGearTrajectoryState trajectoryState, DateTime timestamp)
    {
        this.channelId = channelId;
        this.trajectoryState = trajectoryState;
        this.timestamp = timestamp;
    }
}
