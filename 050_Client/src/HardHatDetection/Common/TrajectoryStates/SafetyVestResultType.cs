namespace HardHatDetection.Common.TrajectoryStates
{
    /// <summary>What the check of the safety vest of a worker found; a violation has the highest value, so merging two results keeps it.</summary>
    public enum SafetyVestResultType
    {
        None = 0,
        SafetyVestDetected = 1,
        NoSafetyVestDetected = 2,
    }
}
