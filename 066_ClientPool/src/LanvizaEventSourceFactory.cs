/// <summary>
/// Builds each shared resource by wrapping an FtpClientProvider made from the general settings in
/// an EventReceiver polled every PollingPeriodMs, returning an already-completed task.
/// </summary>
internal class LanvizaEventSourceFactory : CommonTools.Tools.SharedResource.IResourceFactory<EventReceiver, Lanviza.Settings.GeneralSettings.LanvizaGeneralSettings>
{
    public System.Threading.Tasks.Task<EventReceiver> CreateResourceAsync(Lanviza.Settings.GeneralSettings.LanvizaGeneralSettings lanvizaGeneralSettings, System.Threading.CancellationToken cancellationToken)
    {
        var client = new FtpClientProvider(lanvizaGeneralSettings);
        var eventSource = new EventReceiver(lanvizaGeneralSettings.PollingPeriodMs, client);
        return System.Threading.Tasks.Task.FromResult(eventSource);
    }
}
