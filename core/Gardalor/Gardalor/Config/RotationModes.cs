namespace Gardalor.Config
{
    /// <summary>How a stream's picture is turned (when it is shown, exported or analysed).</summary>
    public enum RotationModes
    {
        NoRotation,
        By90ClockwiseDegree,
        By180Degree,
        By90AntiClockwiseDegree,

        /// <summary>NoRotation under the names the archive player and the server read.</summary>
        None = NoRotation,
        RotationMode0 = NoRotation
    }
}
