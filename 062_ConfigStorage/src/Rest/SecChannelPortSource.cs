using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

/// <summary>A channel's network ports as it has them: a port it doesn't list is reached at its default number.</summary>
internal class SecChannelPortSource
{
    private readonly SecChannel _channel;

    public SecChannelPortSource(SecChannel channel)
    {
        _channel = channel;
    }

    public ExternalNetworkPortInfo GetPort(int defaultPortValue)
    {
        ExternalNetworkPortInfo port;
        return _channel.ExternalNetworkPorts != null && _channel.ExternalNetworkPorts.TryGetValue(defaultPortValue, out port)
            ? port
            : new ExternalNetworkPortInfo(defaultPortValue, false);
    }
}
