using System.Threading.Tasks;

namespace Gardalor
{
    /// <summary>
    /// The server's watchdog session. No watchdog board is attached to this server, so closing and
    /// starting the session again (around an update) are only logged.
    /// </summary>
    public class WatchdogService : IWatchdogService
    {
        public Task CloseSessionAsync()
        {
            AppLog.ForTag("Watchdog").LogInfo("Watchdog session closed.");
            return Task.CompletedTask;
        }

        public Task FlushAsync()
        {
            AppLog.ForTag("Watchdog").LogInfo("Watchdog session started again.");
            return Task.CompletedTask;
        }
    }
}
