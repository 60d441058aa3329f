namespace Gardalor.Network.WebSockets
{
    /// <summary>
    /// Why a web socket closed (the close status codes of RFC 6455).
    /// </summary>
    public enum WebSocketCloseStatusExtension
    {
        NormalClosure = 1000,
        EndpointUnavailable = 1001,
        InternalServerError = 1011,
    }
}
