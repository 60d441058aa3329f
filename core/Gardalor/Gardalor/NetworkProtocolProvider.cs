using Gardalor.ClientServer;
using Gardalor.Config;

namespace Gardalor
{
    public static class NetworkProtocolProvider
    {
        /// <summary>The server itself as a user, for the work it does on its own account (reading its archive for an export).</summary>
        public static User SuperUser { get; } = new User { Name = "SuperUser", Group = new UserGroup() };

        /// <summary>The protocol the servers of the system are reached with.</summary>
        public static NetworkProtocol GetNetworkProtocol()
        {
            return NetworkProtocol.Http;
        }
    }
}
