namespace HardHatDetection.Common.TrajectoryStates
{
    /// <summary>What the check of the head of a worker found; a violation has the highest value, so merging two results keeps it.</summary>
    public enum HeadDetectionResultType
    {
        None = 0,
        HardhatDetected = 1,
        NoHardhatDetected = 2,
    }
}
