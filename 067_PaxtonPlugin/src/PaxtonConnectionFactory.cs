using System.Threading;
using System.Threading.Tasks;
using CommonTools.Tools.SharedResource;
using PaxtonPlugin.EventReceiving.LiveEvent;
using PaxtonPlugin.Settings;

/// <summary>Makes the live-event connection the channels with equal general settings share.</summary>
internal class PaxtonConnectionFactory : IResourceFactory<PaxtonLiveEventSource, PaxtonGeneralSettings>
{
    public async Task<PaxtonLiveEventSource> CreateResourceAsync(PaxtonGeneralSettings settings, CancellationToken cancellationToken)
    {
        var source = new PaxtonLiveEventSource(settings);
        await source.ConnectAsync();
        return source;
    }
}
