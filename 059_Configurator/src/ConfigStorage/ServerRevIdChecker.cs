/*
 * Polls a server every five seconds on a timer thread for the revision id of its full
 * configuration and for its init time, and raises RevisionIdChanged on the GUI thread when the
 * revision id differs from the last one seen. The constructor seeds the last known id and init
 * time, StartCheck arms the timer, StopCheck disarms it, and Dispose stops and releases it and
 * drops all subscribers. If reading the configuration fails, the previous id is kept, so that tick
 * raises no event.
 */
using System;
using System.Threading;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.GUI;
using Configurator.Common;

namespace Configurator.ConfigStorage
{
    //Пробуем получить идентификатор последних изменений на сервере
    internal class ServerRevIdChecker : IDisposable
    {
        private readonly TimeSpan _checkPeriod = TimeSpan.FromSeconds(5);

        public event Action<RevIdChangedEventArgs> RevisionIdChanged;

        private Guid _lastRevId;
        private DateTime _lastServerInitTime;
        private readonly Timer _timer;
        private readonly string _serverUrl;
        private readonly AdvancedConfigProvider _configProvider;

        public ServerRevIdChecker(string serverUrl, AuthInfo authInfo, Guid currentRevId, DateTime lastServerInitTime)
        {
            _configProvider = new AdvancedConfigProvider(new ServerUrls(serverUrl), authInfo);
            // The timer is created with an infinite due time and period, so Check does not run
            // until StartCheck is called.
            _timer = new Timer(Check);
            _serverUrl = serverUrl;
            _lastRevId = currentRevId;
            _lastServerInitTime = lastServerInitTime;
        }

        public void Dispose()
        {
            try
            {
                StopCheck();
                _timer.Dispose();
            }
            catch (Exception ex)
            {
                ex.SaveInLog("Ошибка во время диспоза revid чекера");
            }

            // Clearing the event after the timer is stopped drops every subscriber's reference to
            // this checker.
            RevisionIdChanged = null;
        }

        public void StartCheck()
        {
            _timer.Change(_checkPeriod, _checkPeriod);
        }

        public void StopCheck()
        {
            // A due time and period of -1 (Timeout.Infinite) disable the timer without disposing
            // it, so StartCheck can arm it again.
            _timer.Change(-1, -1);
        }

        //Метод проверяет текущий revid на сервере.
        private void Check(object state)
        {
            // Both values start at the last known ones, so a request that throws counts as no
            // change.
            var newRevId = _lastRevId;
            var newServerInitTime = _lastServerInitTime;
            try
            {
                newRevId = _configProvider.GetFullConfig().RevId;
                var serverInfoRequest = (ServerInfo)ArchiveConnection.ExecuteRequest(new ServerInfoRequest(new ServerUrls(_serverUrl)));
                if (serverInfoRequest != null)
                    newServerInitTime = serverInfoRequest.ServerInitTime;
            }
            catch (Exception)
            {
                //Сервер был выключен. Такого быть не должно
            }
            var serverInitTimeChanged = _lastServerInitTime != newServerInitTime;
            // The stored init time is replaced on every tick, whether or not the revision changed.
            _lastServerInitTime = newServerInitTime;

            if (newRevId != _lastRevId)
            {
                // The args are built before _lastRevId is overwritten, so they carry the old and
                // new id; e.g. last A, server B gives (A, B) and the next tick compares against B.
                var eventArgs = new RevIdChangedEventArgs(_lastRevId, newRevId);
                _lastRevId = newRevId;
                
                // Every changed revision is raised, whether or not the server restarted.
                GUIcommon.InvokeIfRequired(() => RevisionIdChanged?.Invoke(eventArgs));
            }
        }
    }

    /// <summary>
    /// Carries the revision id seen before a change and the one that replaced it.
    /// </summary>
    internal class RevIdChangedEventArgs
    {
        public Guid LastRevId { get; }
        public Guid NewRevId { get; }

        public RevIdChangedEventArgs(Guid lastRevId, Guid newRevId)
        {
            LastRevId = lastRevId;
            NewRevId = newRevId;
        }
    }
}
