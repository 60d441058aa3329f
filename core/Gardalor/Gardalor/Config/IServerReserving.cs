namespace Gardalor.Config
{
    /// <summary>
    /// The server's reserving: whether it runs channels of another server that is down.
    /// </summary>
    public interface IServerReserving
    {
        bool IsReservedModeActived { get; }
    }
}
