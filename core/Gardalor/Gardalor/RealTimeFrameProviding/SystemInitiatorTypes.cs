namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// The parts of the system that cause events themselves.
    /// </summary>
    public enum SystemInitiatorTypes
    {
        Server,
        Core,
        /// <summary>The system as a whole (its config storage).</summary>
        System,
    }
}
