namespace HardHatDetection.Common.TrajectoryStates
{
    /// <summary>What the check of the clothes' colour of a worker found; a violation has the highest value, so merging two results keeps it.</summary>
    public enum ClothesColorResultType
    {
        None = 0,
        WorkwearDetected = 1,
        NoWorkwearDetected = 2,
    }
}
