/*
 * Shares one SignalRClient across all facade instances through static fields, with a static
 * counter of live facades. CreateAsync builds a new shared client when it creates the first facade
 * or when the settings differ from the last ones used. It notifies existing facades through the
 * static ClientChanged event so they rebind, then connects. Each facade relays its current
 * client's event and alarm callbacks through its own instance events. Dispose unhooks the facade
 * and disposes the shared client once the counter returns to zero.
 */
using HoneywellProWatchPlugin.ProWatchDataObjects;
using Localization;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Concurrent;
using System.Dynamic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace HoneywellProWatchPlugin.Receiving
{
    using EventReceiving;
    using ProWatchDataObjects;
    using Settings;

    internal class ProWatchClientFacade : IDisposable
    {
        #region Fields

        private static int count;
        private static SignalRClient signalRClient;
        private static ProWatchGeneralSettings previousSettings;
        private SignalRClient _client;

        #endregion

        #region Events

        private static event Action<SignalRClient> ClientChanged;
        public event Action<PwEvent> EventReceived;
        public event Action<PwEvent> AlarmReceived;

        #endregion

        #region Constructors

        /// <summary>
        /// Binds to the current shared client at once, then subscribes so that later client
        /// replacements rebind this instance too.
        /// </summary>
        private ProWatchClientFacade(SignalRClient s)
        {
            ClientChangedHandler(s);
            ClientChanged += ClientChangedHandler;
        }

        #endregion

        #region Methods

        #region Static methods

        public static async Task<ProWatchClientFacade> CreateAsync(ProWatchGeneralSettings s)
        {
            // Increment runs on every call, so the counter includes the facade about to be
            // created. For example, the first call moves the counter from 0 to 1 and rebuilds the
            // client. A second call with equal settings moves it to 2 and reuses the client. The
            // argument must be non-null because Equals is called on it.
            if (Interlocked.Increment(ref count) == 1 | !s.Equals(previousSettings))
            {
                previousSettings = s;
                // The old shared client is disposed before it is replaced, even though other
                // facades may still be bound to it until ClientChanged moves them over.
                signalRClient?.Dispose();

                var client = new SignalRClient(s);
                signalRClient = client;
                // Raised before the new facade exists, so only existing facades rebind here. The
                // new facade binds itself in its constructor.
                ClientChanged?.Invoke(client);
                await client.TryConnectAsync();
            }

            return new ProWatchClientFacade(signalRClient);
        }

        #endregion

        public void Dispose()
        {
            ClientChanged -= ClientChangedHandler;
            _client.AlarmReceived -= HandleAlarmReceived;
            _client.EventReceived -= HandleEventReceived;

            // Only the last facade to be disposed releases the shared client.
            if (Interlocked.Decrement(ref count) == 0)
            {
                signalRClient.Dispose();
            }
        }

        private void ClientChangedHandler(SignalRClient s)
        {
            // The null check is needed on the first call from the constructor, when no client is
            // bound yet.
            if (_client != null)
            {
                _client.AlarmReceived -= HandleAlarmReceived;
                _client.EventReceived -= HandleEventReceived;
            }

            _client = s;
            _client.AlarmReceived += HandleAlarmReceived;
            _client.EventReceived += HandleEventReceived;
        }

        private void HandleEventReceived(PwEvent eventObject)
        {
            EventReceived?.Invoke(eventObject);
        }

        private void HandleAlarmReceived(PwEvent alarmObject)
        {
            AlarmReceived?.Invoke(alarmObject);
        }

        #endregion
    }
}
