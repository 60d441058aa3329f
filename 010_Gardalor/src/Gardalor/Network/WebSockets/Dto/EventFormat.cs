namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>The form subscribed events come in: Raw, the events themselves.</summary>
    public enum EventFormat
    {
        Raw
    }
}
