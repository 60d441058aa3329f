using System.Threading.Tasks;

namespace Gardalor
{
    /// <summary>
    /// The server's session with the hardware watchdog that restarts the machine when the server
    /// stops answering. It is closed before the server is stopped on purpose (an update) and flushed
    /// to start anew.
    /// </summary>
    public interface IWatchdogService
    {
        Task CloseSessionAsync();

        Task FlushAsync();
    }
}
