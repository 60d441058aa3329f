using System.Threading.Tasks;

namespace Gardalor.ClientServer.WebSockets
{
    /// <summary>
    /// Processes the commands of one type on one connection, from its first command until the
    /// connection ends (ReleaseAsync).
    /// </summary>
    public interface IActiveCommandProcessor
    {
        void Initialize();

        Task ProcessCommandAsync(string commandJson);

        Task ReleaseAsync();
    }
}
