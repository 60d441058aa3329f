using System.Threading.Tasks;

namespace Gardalor
{
    /// <summary>
    /// The server's watchdog session. No watchdog board is attached to this server, so the session
    /// only records whether it is open: closing stops the heartbeat a board would get, flushing
    /// starts it again.
    /// </summary>
    public class WatchdogService : IWatchdogService
    {
        public bool IsSessionOpen { get; private set; } = true;

        public Task CloseSessionAsync()
        {
            IsSessionOpen = false;
            AppLog.ForTag("Watchdog").LogInfo("Watchdog session closed.");
            return Task.CompletedTask;
        }

        public Task FlushAsync()
        {
            IsSessionOpen = true;
            AppLog.ForTag("Watchdog").LogInfo("Watchdog session started again.");
            return Task.CompletedTask;
        }
    }
}
