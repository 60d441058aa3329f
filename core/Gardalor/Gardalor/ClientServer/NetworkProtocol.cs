namespace Gardalor.ClientServer
{
    /// <summary>The protocol the client speaks to servers.</summary>
    public enum NetworkProtocol
    {
        Http,
        Https
    }
}
