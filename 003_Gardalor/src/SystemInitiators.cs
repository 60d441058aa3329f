using Gardalor.RealTimeFrameProviding;

/// <summary>The initiator of an event the system raises itself.</summary>
internal static class SystemInitiators
{
    /// <summary>The local server raises the archive's events.</summary>
    public static EventInitiator GetInitiator(Gardalor.SystemInitiatorTypes type)
    {
        return new SystemInitiator(Gardalor.RealTimeFrameProviding.SystemInitiatorTypes.Server);
    }
}
