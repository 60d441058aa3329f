using Gardalor.Config;

namespace Gardalor.ConfigProviding
{
    /// <summary>Gives the servers of the current config.</summary>
    public interface IServersConfigReader
    {
        ServersConfig GetConfig();
    }
}
