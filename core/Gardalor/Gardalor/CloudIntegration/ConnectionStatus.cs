namespace Gardalor.CloudIntegration
{
    /// <summary>
    /// Whether the system is connected to a cloud account. The connector reports the first four;
    /// the connection view names the same states under its own names (Connected is
    /// SuccessfulConnection, NotConnected is SystemIsNotConnected, AuthenticationFailed is
    /// BadAuthenticationData, ConnectionFailed is Error).
    /// </summary>
    public enum ConnectionStatus
    {
        SuccessfulConnection,
        BadAuthenticationData,
        SystemIsNotConnected,
        Error,
        Connected = SuccessfulConnection,
        NotConnected = SystemIsNotConnected,
        AuthenticationFailed = BadAuthenticationData,
        ConnectionFailed = Error
    }
}
