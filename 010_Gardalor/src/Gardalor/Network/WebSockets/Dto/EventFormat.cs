namespace Gardalor.Network.WebSockets.Dto
{
    /// <summary>How the events of a subscription are sent: the raw event as typed JSON, or the HTTP API's event JSON.</summary>
    public enum EventFormat
    {
        Raw,
        Json,
    }
}
