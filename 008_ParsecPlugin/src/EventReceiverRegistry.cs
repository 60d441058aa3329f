/*
 * Shares one DomainEventReceiver per domain name among many channels and counts how many channels
 * hold each one. ApplySettingsAsync runs under a single-slot semaphore. It reconnects existing
 * receivers when the general settings change, then gets or creates a receiver for each domain the
 * channel lists. It wraps them in a ChannelEventReceiver, which forwards only messages whose
 * source id is one of the channel's device ids. Disposing the wrapper raises SourcesChanged, and
 * the registry then decrements the counts under the same semaphore and disposes receivers that no
 * channel holds. The static dictionary is read and changed only while the semaphore is held.
 */
using ParsecPlugin.FaceSync.Settings;
using ParsecPlugin.Parsec;
using ParsecPlugin.Settings.ChannelSpecificSettings;
using ParsecPlugin.Settings.GeneralSettings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

internal class ChannelEventReceiver : IDisposable
{
    /// <summary>
    /// Device ids from all domains are merged into one set, so an id listed under one domain also
    /// matches messages arriving through another domain's receiver.
    /// </summary>
    private readonly HashSet<Guid> _deviceIds;

    private readonly IList<DomainEventReceiver> _domainReceivers;

    public event Action<EventMessage> EventReceived;

    public event DomainEventReleaseHandler SourcesChanged;

    public ChannelEventReceiver(
        ParsecChannelSpecificSettings channelSettings,
        IList<DomainEventReceiver> eventsReceivers)
    {
        var eventSourceIds = channelSettings.DomainNameDeviceIdsDictionary.SelectMany(dt => dt.Value);
        _deviceIds = new HashSet<Guid>(eventSourceIds);

        // The same list that AcquireReceivers counted is kept, so Dispose can unsubscribe from it
        // and hand back exactly those receivers to be released.
        _domainReceivers = eventsReceivers;

        foreach (var eventsReceiver in _domainReceivers)
        {
            eventsReceiver.EventReceived += OnDomainEventReceived;
        }
    }

    public void Dispose()
    {
        foreach (var eventsReceiver in _domainReceivers)
        {
            eventsReceiver.EventReceived -= OnDomainEventReceived;
        }

        // This is raised after unsubscribing, and the registry's handler decrements the reference
        // counts; if nothing is subscribed, the receivers are never released.
        SourcesChanged?.Invoke(this, _domainReceivers);
    }

    private void OnDomainEventReceived(EventMessage eventMessage)
    {
        // Shared receivers deliver events for every channel using that domain, so this check keeps
        // only this channel's devices.
        if (_deviceIds.Contains(eventMessage.EventSourceId))
        {
            EventReceived?.Invoke(eventMessage);
        }
    }
}

internal static class EventReceiverRegistry
{
    private static readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);
    private static readonly Dictionary<string, DomainConnectionEntry> _entries =
        new Dictionary<string, DomainConnectionEntry>();
    /// <summary>
    /// ReferenceCount is the number of channel receivers holding EventSource; when it reaches zero,
    /// the entry is removed and the source disposed.
    /// </summary>
    private class DomainConnectionEntry
    {
        public int ReferenceCount { get; set; }
        public DomainEventReceiver EventSource { get; set; }
    }
    /// <summary>
    /// Settings that existing receivers were connected with; CreateReceiver reads the address and
    /// port from here.
    /// </summary>
    private static ParsecGeneralConnectionSettings _currentGeneralSettings;

    public static async Task<ChannelEventReceiver> ApplySettingsAsync(
        ParsecGeneralConnectionSettings generalSettings,
        ParsecChannelSpecificSettings channelSpecificSettings,
        CancellationToken cancellationToken)
    {
        await _semaphore.WaitAsync(cancellationToken);
        try
        {
            // On the first call the incoming settings are adopted, so the Equals check below is
            // false and nothing is reconnected.
            if (_currentGeneralSettings == null)
            {
                _currentGeneralSettings = generalSettings;
            }

            // Only receivers whose domain still appears in the new settings are reconnected;
            // entries for domains that are no longer listed are left connected as before.
            if (!_currentGeneralSettings.Equals(generalSettings))
            {
                ReconnectReceivers(generalSettings);
                // This is assigned before AcquireReceivers, so receivers created below use the new
                // address and port.
                _currentGeneralSettings = generalSettings;
            }

            var list = AcquireReceivers(channelSpecificSettings.DomainNameDeviceIdsDictionary.Keys, generalSettings);
            var eventsProvider = new ChannelEventReceiver(channelSpecificSettings, list);
            eventsProvider.SourcesChanged += OnChannelReceiverDisposed;
            return eventsProvider;
        }
        finally
        {
            _semaphore.Release();
        }
    }

    private static void ReconnectReceivers(ParsecGeneralConnectionSettings generalSettings)
    {
        // One connection object is shared by all reconnected receivers, while CreateReceiver
        // builds a separate one for each new receiver.
        var parsecServerApi = new ParsecConnection(generalSettings.Address, (int)generalSettings.Port);
        foreach (var connectionSettings in generalSettings.ConnectionSettingsToDomains)
        {
            if (_entries.TryGetValue(connectionSettings.DomainName, out var value))
            {
                value.EventSource.Connect(parsecServerApi, connectionSettings);
            }
        }
    }

    private static List<DomainEventReceiver> AcquireReceivers(
        IEnumerable<string> domainNames, ParsecGeneralConnectionSettings generalSettings)
    {
        var eventsReceivers = new List<DomainEventReceiver>();
        foreach (var domainName in domainNames)
        {
            var eventsReceiver = GetOrCreateEntry(domainName, generalSettings);
            // Null means the domain has no connection settings, and it is skipped silently, so the
            // channel may get fewer receivers than domain names.
            if (eventsReceiver != null)
            {
                eventsReceivers.Add(eventsReceiver.EventSource);
                // New entries start at zero, so the first channel brings the count to 1 and each
                // later channel adds one more.
                eventsReceiver.ReferenceCount++;
            }
        }

        return eventsReceivers;
    }

    private static DomainConnectionEntry GetOrCreateEntry(string domainName, ParsecGeneralConnectionSettings generalSettings)
    {
        if (_entries.TryGetValue(domainName, out var eventsReceiver))
        {
            return eventsReceiver;
        }

        var domainSettings = generalSettings.ConnectionSettingsToDomains.FirstOrDefault(_ => _.DomainName == domainName);
        if (domainSettings == null)
        {
            return null;
        }

        var newEventReceiver = CreateReceiver(domainSettings);
        
        eventsReceiver = new DomainConnectionEntry
        {
            EventSource = newEventReceiver
        };

        _entries.Add(domainName, eventsReceiver);
        
        return eventsReceiver;
    }

    private static DomainEventReceiver CreateReceiver(DomainConnectionSettings domainSettings)
    {
        var parsecServerApi = new ParsecConnection(_currentGeneralSettings.Address, (int)_currentGeneralSettings.Port);

        var result = new DomainEventReceiver();
        result.Connect(parsecServerApi, domainSettings);
        return result;
    }

    /// <summary>
    /// Because this is async void, exceptions cannot reach the disposer, so they are caught and
    /// logged; the release can also finish after Dispose has returned.
    /// </summary>
    private static async void OnChannelReceiverDisposed(ChannelEventReceiver eventsProvider, IList<DomainEventReceiver> eventsReceivers)
    {
        try
        {
            await _semaphore.WaitAsync();
            try
            {
                // Unsubscribing drops the registry's reference to the disposed wrapper.
                eventsProvider.SourcesChanged -= OnChannelReceiverDisposed;

                ReleaseReceivers(eventsReceivers);
            }
            finally
            {
                _semaphore.Release();
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex,
                "The error occurred while handling disposal of the event messages receiver.");
        }
    }

    private static void ReleaseReceivers(IList<DomainEventReceiver> eventsReceivers)
    {
        foreach (var eventsReceiver in eventsReceivers)
        {
            var domainName = eventsReceiver.DomainName;
            // The key is the receiver's DomainName, which must match the key used at creation; a
            // missing key throws and is logged by the caller. Example: two channels share domain
            // A, so the count is 2; the first release makes it 1, and the second makes it 0,
            // removing and disposing the receiver.
            var eventReceiverInfo = _entries[eventsReceiver.DomainName];
            eventReceiverInfo.ReferenceCount--;
            if (eventReceiverInfo.ReferenceCount == 0)
            {
                _entries.Remove(domainName);
                eventReceiverInfo.EventSource.Dispose();
            }
        }
    }
}
