namespace Gardalor.GUI
{
    /// <summary>How a viewer turns a stream's picture.</summary>
    public enum RotationModes
    {
        NoRotation,
        By90ClockwiseDegree,
        By180Degree,
        By90AntiClockwiseDegree
    }
}
