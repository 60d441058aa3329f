/*
 * Runs an online license update for one key as a wizard step. Run starts the work on a
 * long-running background task, which fetches the key's fingerprint for the given vendor from the
 * server provider and passes the fingerprint bytes to the activation service. A continuation on
 * the synchronization context captured in Run then raises UpdateFailed if the task faulted or was
 * cancelled, and SuccessUpdated otherwise. Dispose drops both handler lists, so a continuation
 * finishing after disposal raises nothing.
 */
using System;
using System.Threading.Tasks;
using Gardalor.ClientServer.LicenseInstall;
using Configurator.LicenseInstall.Models;

namespace Configurator.LicenseInstall.ViewModels
{
    internal class GuardantOnlineLicenseUpdaterVm : LicenseInstallStepVm
    {
        private readonly KeyInfo _keyInfo;
        private readonly IServerLicenseKeysInfoProvider _serverLicenseKeysInfoProvider;
        private readonly IActivationServiceProvider _activationServiceProvider;

        public GuardantOnlineLicenseUpdaterVm(KeyInfo keyInfo, IServerLicenseKeysInfoProvider serverLicenseKeysInfoProvider, IActivationServiceProvider activationServiceProvider)
        {
            if (keyInfo == null) throw new ArgumentNullException("keyInfo");
            if (serverLicenseKeysInfoProvider == null) throw new ArgumentNullException("serverLicenseKeysInfoProvider");
            if (activationServiceProvider == null) throw new ArgumentNullException("activationServiceProvider");
            _keyInfo = keyInfo;
            _serverLicenseKeysInfoProvider = serverLicenseKeysInfoProvider;
            _activationServiceProvider = activationServiceProvider;
        }

        public event Action SuccessUpdated;
        public event Action UpdateFailed;

        public override void Dispose()
        {
            SuccessUpdated = null;
            UpdateFailed = null;
        }

        public override void Run()
        {
            base.Run();
            var badFingerprintTask = new Task(UpdateLicense, TaskCreationOptions.LongRunning);
            // FromCurrentSynchronizationContext throws when the calling thread has no
            // synchronization context, so Run has to be called from the UI thread or another
            // thread that has one.
            badFingerprintTask.ContinueWith(UpdateLicenseContinuation, TaskScheduler.FromCurrentSynchronizationContext());
            badFingerprintTask.Start(TaskScheduler.Default);
        }

        private void UpdateLicense()
        {
            LicenseFingerprint softFingerprint = _serverLicenseKeysInfoProvider.GetFingerprint(_keyInfo, LicenseKeyVendor.Guardant);
            _activationServiceProvider.UpdateGuardantLicense(_keyInfo, softFingerprint.FingerprintBytes);
        }

        private void UpdateLicenseContinuation(Task t)
        {
            if (t.IsFaulted || t.IsCanceled)
            {
                if (UpdateFailed != null) UpdateFailed();
                return;
            }
            if (SuccessUpdated != null) SuccessUpdated();
        }
    }
}
