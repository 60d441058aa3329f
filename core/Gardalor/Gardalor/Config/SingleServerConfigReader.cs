using System;
using Gardalor.ConfigProviding;

namespace Gardalor.Config
{
    /// <summary>
    /// The single-server config reader of a program that runs no server (the client): it has no server id
    /// and no single-server config of its own.
    /// </summary>
    public class SingleServerConfigReader : ISingleServerConfigReader
    {
        public Guid TryGetServerId()
        {
            return Guid.Empty;
        }

        public SingleServerConfig TryGetSingleServerConfig()
        {
            return null;
        }
    }
}
