namespace Gardalor.ClientServer
{
    /// <summary>The protocol the client speaks to servers.</summary>
    public enum NetworkProtocol
    {
        Http,
        Https,
        // The names the configurator's servers tab reads: a plain connection, and a secure one.
        Tcp = Http,
        SSL = Https,
        UseSecureConnection = Https
    }
}
