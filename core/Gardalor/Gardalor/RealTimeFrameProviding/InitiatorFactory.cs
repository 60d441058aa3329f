namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Makes the initiators of events the system causes.
    /// </summary>
    public static class InitiatorFactory
    {
        public static EventInitiator GetInitiator(SystemInitiatorTypes type)
        {
            return new SystemInitiator(type);
        }
    }
}
