/*
 * Wraps another server info provider and caches its ServerInfo result, fetching it again whenever
 * TickTimer reports that the 10000 ms period has elapsed. GetServerInfoEx calls go straight to the
 * wrapped provider without caching.
 */
using Gardalor.ClientServer;

public class CachedServerInfoProvider : IServerInfoProvider
{
    private const int CacheRefreshPeriodMs = 10000;

    private readonly IServerInfoProvider _serverInfoProvider;
    private Gardalor.ClientServer.ServerInfo _cachedServerInfo;
    private int _lastRefreshTicks;

    public CachedServerInfoProvider(IServerInfoProvider serverInfoProvider)
    {
        this._serverInfoProvider = serverInfoProvider;
    }

    public Gardalor.ClientServer.ServerInfoEx GetServerInfoEx(string serverId)
    {
        return _serverInfoProvider.GetServerInfoEx(serverId);
    }

    public Gardalor.ClientServer.ServerInfo GetServerInfo()
    {

        // TickTimer.IsElapsed is evaluated first and gets _lastRefreshTicks by reference. The null
        // check forces a fetch on the very first call.
        if (TickTimer.IsElapsed(ref _lastRefreshTicks, CacheRefreshPeriodMs) ||
            _cachedServerInfo == null)
        {
            _cachedServerInfo = _serverInfoProvider.GetServerInfo();
        }

        return _cachedServerInfo;
    }
}
