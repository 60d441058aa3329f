/*
 * Builds an EventReceiverService on request: it wraps a DorraTroConnector made from the general
 * settings and sets the polling period from them.
 */
using System.Threading.Tasks;
using System.Threading;
using CommonTools.Tools.SharedResource;
using DorraTro.Settings.GeneralSettings;

/// <summary>
/// Реализация <see cref="IResourceFactory{TResource,TKey}"/> для <see cref="EventReceiverService"/>
/// </summary>
internal class DorraTroClientFactory : IResourceFactory<EventReceiverService, DorraTroGeneralSettings>
{
    #region IResourceFactory Members

    /// <summary>
    /// Completes synchronously through Task.FromResult and never reads the cancellation token.
    /// </summary>
    public Task<EventReceiverService> CreateResourceAsync(DorraTroGeneralSettings settings, CancellationToken cancellationToken)
    {
        var DorraTroEventsClient = new DorraTroConnector(settings);
        // PollingPeriodMs is passed through unchanged, in milliseconds.
        return Task.FromResult(new EventReceiverService(DorraTroEventsClient, settings.PollingPeriodMs));
    }

    #endregion
}
