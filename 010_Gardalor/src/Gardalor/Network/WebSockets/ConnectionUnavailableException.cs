namespace Gardalor.Network.WebSockets
{
    /// <summary>The web socket connection to the other server is not open now (or closed while a command waited).</summary>
    public class ConnectionUnavailableException : GardalorException
    {
        public ConnectionUnavailableException()
            : base("The connection is not available")
        {
        }
    }
}
