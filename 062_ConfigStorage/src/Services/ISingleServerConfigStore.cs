using System;
using Gardalor.Config;

/// <summary>Keeps what the server holds of its own: its single-server config and its id.</summary>
internal interface ISingleServerConfigStore
{
    void SaveSingleServerConfig(SingleServerConfig singleServerConfig);

    /// <summary>The server's own id, made once and kept in its data folder.</summary>
    Guid GetOwnSingleServerId();
}
