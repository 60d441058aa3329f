namespace Gardalor
{
    /// <summary>Why the client content closes.</summary>
    public enum ClientCloseReason
    {
        UserClosedClient
    }
}
