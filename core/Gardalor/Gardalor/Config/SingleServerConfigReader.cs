using System;

namespace Gardalor.Config
{
    /// <summary>
    /// The single-server config reader of a program that runs no server (the client binds one): it has no
    /// config and names no server. The server's own reader is the config storage's SingleServerConfigStore.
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
