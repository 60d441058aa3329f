/*
 * Upgrades a HASP key through the activation service when the service reports that an upgrade is
 * needed. Run does the check and the upgrade on a background task. The continuation raises
 * UpgradeFailed if any step threw or the task was cancelled, and SuccessUpgraded otherwise. All
 * three constructor arguments must be non-null.
 */
using Gardalor;
using Gardalor.ClientServer.LicenseInstall;
using GUISDK.Helpers;
using System;
using System.Threading.Tasks;

namespace Configurator.LicenseInstall
{
    internal class HaspKeyOnlineUpgradeLicenseVm : LicenseInstallStepVm
    {
        public event Action SuccessUpgraded;

        public event Action UpgradeFailed;

        private readonly KeyInfo _keyInfo;

        private readonly IServerLicenseKeysInfoProvider _serverLicenseKeysInfoProvider;

        private readonly IActivationServiceProvider _activationServiceProvider;

        public HaspKeyOnlineUpgradeLicenseVm(KeyInfo keyInfo, IServerLicenseKeysInfoProvider serverLicenseKeysInfoProvider, IActivationServiceProvider activationServiceProvider)
        {
            if (keyInfo == null)
            {
                throw new ArgumentNullException("keyInfo");
            }

            if (serverLicenseKeysInfoProvider == null)
            {
                throw new ArgumentNullException("serverLicenseKeysInfoProvider");
            }

            if (activationServiceProvider == null)
            {
                throw new ArgumentNullException("activationServiceProvider");
            }

            _keyInfo = keyInfo;
            _serverLicenseKeysInfoProvider = serverLicenseKeysInfoProvider;
            _activationServiceProvider = activationServiceProvider;
        }

        public override void Dispose()
        {
            SuccessUpgraded = null;
            UpgradeFailed = null;
        }

        public override void Run()
        {
            base.Run();
            Task task = new Task(UpgradeHaspKeyIfNeed, TaskCreationOptions.LongRunning);
            task.ContinueWith(UpgradeHaspKeyIfNeedContinuation, TaskScheduler.FromCurrentSynchronizationContext());
            task.Start(TaskScheduler.Default);
        }

        private void UpgradeHaspKeyIfNeed()
        {
            // When no upgrade is needed the task still ends normally, so SuccessUpgraded is raised
            // even though nothing changed.
            if (_activationServiceProvider.DetermineIsNeedToUpgradeKey(_keyInfo))
            {
                // The key's Aladdin fingerprint is read only on the upgrade path, and its bytes
                // are sent with the upgrade request.
                Models.LicenseFingerprint fingerprint = _serverLicenseKeysInfoProvider.GetFingerprint(_keyInfo, LicenseKeyVendor.Aladdin);
                _activationServiceProvider.UpgradeHaspKey(_keyInfo, fingerprint.FingerprintBytes);
            }
        }

        private void UpgradeHaspKeyIfNeedContinuation(Task t)
        {
            // An exception from DetermineIsNeedToUpgradeKey, GetFingerprint or UpgradeHaspKey
            // faults the task and surfaces only as UpgradeFailed, with no details.
            if (t.IsFaulted || t.IsCanceled)
            {
                UpgradeFailed?.Invoke();
            }
            else
            {
                SuccessUpgraded?.Invoke();
            }
        }
    }
}
