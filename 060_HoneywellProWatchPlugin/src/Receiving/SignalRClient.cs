using System;
using System.Net;
using System.Threading.Tasks;
using HoneywellProWatchPlugin.ProWatchDataObjects;
using HoneywellProWatchPlugin.Settings;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Transports;

namespace HoneywellProWatchPlugin.Receiving
{
    /// <summary>
    /// The SignalR connection to the Pro-Watch server's event hub: after it starts it subscribes to the
    /// events and alarms, which the hub pushes as PwEvent. A failed or lost connection is tried again
    /// until the client is disposed.
    /// </summary>
    internal class SignalRClient : IDisposable
    {
        private const string HubName = "EventHub";
        private static readonly TimeSpan RetryDelay = TimeSpan.FromSeconds(5);

        private readonly HubConnection _connection;
        private readonly IHubProxy _hub;
        private volatile bool _disposed;

        public SignalRClient(ProWatchGeneralSettings settings)
        {
            _connection = new HubConnection(settings.ServerUrl, useDefaultUrl: false)
            {
                Credentials = new NetworkCredential(settings.UserName, settings.Password)
            };
            _hub = _connection.CreateHubProxy(HubName);
            _hub.On<PwEvent>("eventReceived", pwEvent => EventReceived?.Invoke(pwEvent));
            _hub.On<PwEvent>("alarmReceived", pwEvent => AlarmReceived?.Invoke(pwEvent));
            _connection.Closed += OnClosed;
        }

        public event Action<PwEvent> EventReceived;

        public event Action<PwEvent> AlarmReceived;

        /// <summary>Connects and subscribes; on failure it logs and tries again later, so it never throws.</summary>
        public async Task TryConnectAsync()
        {
            try
            {
                await _connection.Start(new LongPollingTransport());
                await _hub.Invoke("Subscribe");
                HoneywellProWatchIntegrationPlugin.Logger?.LogInfo("ProWatch. Subscribed to the events of " + _connection.Url);
            }
            catch (Exception ex)
            {
                HoneywellProWatchIntegrationPlugin.Logger?.LogException(ex, "ProWatch. Connection to " + _connection.Url + " failed");
                _connection.Stop();
            }
        }

        public void Dispose()
        {
            _disposed = true;
            _connection.Closed -= OnClosed;
            _connection.Stop();
            _connection.Dispose();
        }

        private async void OnClosed()
        {
            if (_disposed)
            {
                return;
            }

            await Task.Delay(RetryDelay);
            if (!_disposed)
            {
                await TryConnectAsync();
            }
        }
    }
}
