namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// The kinds of event initiators (see <see cref="EventInitiator"/>): a user or a part of the system.
    /// </summary>
    public enum EventInitiatorTypes
    {
        User,
        System
    }
}
