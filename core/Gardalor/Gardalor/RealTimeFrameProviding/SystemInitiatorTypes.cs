namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// The parts of the system that cause events themselves.
    /// </summary>
    public enum SystemInitiatorTypes
    {
        Server,
        Core,
    }
}
