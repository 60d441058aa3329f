using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor.ClientServer.LicenseInstall;

namespace Configurator.LicenseInstall
{
    /// <summary>Asks the server for the licence keys it sees; the list goes to the key selector.</summary>
    internal class AvailableKeysSearcherVm : LicenseInstallStepVm
    {
        private readonly IServerLicenseKeysInfoProvider _serverLicenseKeysInfoProvider;
        private readonly bool _isOnlineActivation;

        public event Action<List<LicenseKeyInfo>> Found;

        public event Action Failed;

        /// <summary>Online activation was chosen, but the server can't install a licence the activation service sends.</summary>
        public event Action OnlineActivationNotSupported;

        public AvailableKeysSearcherVm(IServerLicenseKeysInfoProvider serverLicenseKeysInfoProvider, bool isOnlineActivation)
        {
            if (serverLicenseKeysInfoProvider == null)
            {
                throw new ArgumentNullException("serverLicenseKeysInfoProvider");
            }
            _serverLicenseKeysInfoProvider = serverLicenseKeysInfoProvider;
            _isOnlineActivation = isOnlineActivation;
        }

        public override void Dispose()
        {
            Found = null;
            Failed = null;
            OnlineActivationNotSupported = null;
        }

        public override void Run()
        {
            base.Run();
            var task = new Task<List<LicenseKeyInfo>>(SearchKeys, TaskCreationOptions.LongRunning);
            task.ContinueWith(SearchContinuation, TaskScheduler.FromCurrentSynchronizationContext());
            task.Start(TaskScheduler.Default);
        }

        /// <summary>Null when online activation was chosen and the server doesn't support it.</summary>
        private List<LicenseKeyInfo> SearchKeys()
        {
            if (_isOnlineActivation && !_serverLicenseKeysInfoProvider.IsOnlineLicenseActivationSupported())
            {
                return null;
            }
            return _serverLicenseKeysInfoProvider.GetAvailableLicenseKeysInfo();
        }

        private void SearchContinuation(Task<List<LicenseKeyInfo>> t)
        {
            if (t.IsFaulted || t.IsCanceled)
            {
                Failed?.Invoke();
                return;
            }
            if (t.Result == null)
            {
                OnlineActivationNotSupported?.Invoke();
                return;
            }
            Found?.Invoke(t.Result);
        }
    }
}
