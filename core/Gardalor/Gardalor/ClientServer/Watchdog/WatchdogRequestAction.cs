namespace Gardalor.ClientServer.Watchdog
{
    /// <summary>What a WatchdogRequest asks of the server's watchdog board.</summary>
    public enum WatchdogRequestAction
    {
        Info,
        Reset,
        Autosearch
    }
}
