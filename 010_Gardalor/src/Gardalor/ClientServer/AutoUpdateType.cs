namespace Gardalor.ClientServer
{
    /// <summary>What a client asks an update for.</summary>
    public enum AutoUpdateType
    {
        Client,
    }
}
