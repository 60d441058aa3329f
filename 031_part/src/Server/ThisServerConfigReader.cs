using Gardalor.Config;

/// <summary>
/// The common config as this server sees it: this server is the config's server with the address and
/// port of the start settings, as for the channels it runs (RtChannelsHandler).
/// </summary>
public class ThisServerConfigReader : SingleServerConfigReader
{
    public ThisServerConfigReader(ICommonConfigReader commonConfigReader, ServerStartSettings settings)
        : base(commonConfigReader, settings.Address, settings.Port)
    {
    }
}
