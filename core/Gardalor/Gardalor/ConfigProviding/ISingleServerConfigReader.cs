using System;
using Gardalor.Config;

namespace Gardalor.ConfigProviding
{
    /// <summary>
    /// Reads what the server keeps of its own: its id and its single-server config (the system's config
    /// cut to this server), which the config storage hands it.
    /// </summary>
    public interface ISingleServerConfigReader
    {
        /// <summary>The id of the server the program runs as.</summary>
        Guid TryGetServerId();

        /// <summary>The server's single-server config; null while it has none.</summary>
        SingleServerConfig TryGetSingleServerConfig();
    }
}
