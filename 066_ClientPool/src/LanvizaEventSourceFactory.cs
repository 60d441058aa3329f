internal class LanvizaEventSourceFactory : CommonTools.Tools.SharedResource.IResourceFactory<LanvizaEventSource, Lanviza.Settings.GeneralSettings.LanvizaGeneralSettings>
{
    /// <summary>
    /// Called by the shared holder to build a source. Creation is synchronous, so the token is
    /// never consulted.
    /// </summary>
    public System.Threading.Tasks.Task<LanvizaEventSource> CreateResourceAsync(Lanviza.Settings.GeneralSettings.LanvizaGeneralSettings lanvizaGeneralSettings, System.Threading.CancellationToken cancellationToken)
    {
        var client = new LanvizaClient(lanvizaGeneralSettings);
        var eventSource = new LanvizaEventSource(lanvizaGeneralSettings.PollingPeriodMs, client);
        return System.Threading.Tasks.Task.FromResult(eventSource);
    }
}
