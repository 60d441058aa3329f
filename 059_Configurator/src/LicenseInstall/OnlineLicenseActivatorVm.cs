/*
 * Run reads both fingerprints and calls ActivateKey on a background task, and the continuation
 * maps the outcome to one of two actions. A faulted, cancelled or null result goes to Failed as
 * UnknownError. A result with HasError passes its own ActivationKeyError to Failed. Otherwise
 * SuccessActivated receives the KeyInfo carried by the result, not the one given to the
 * constructor.
 */
using Gardalor;
using Gardalor.ClientServer.LicenseInstall;
using Configurator.LicenseInstall.Models;
using GUISDK.Helpers;
using System;
using System.Threading.Tasks;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// Step that activates a key online with the activation code, sending the key's Aladdin and
    /// Brirarel fingerprints together.
    /// </summary>
    internal class OnlineLicenseActivatorVm : LicenseInstallStepVm
    {
        public Action<KeyInfo> SuccessActivated;

        /// <summary>
        /// Receives the service's specific error, or UnknownError when no result was obtained.
        /// </summary>
        public Action<ActivationKeyError> Failed;

        private readonly Guid _activationCode;

        private readonly KeyInfo _keyInfo;

        private readonly IActivationServiceProvider _activationServiceProvider;

        private readonly IServerLicenseKeysInfoProvider _serverLicenseKeysInfoProvider;

        public OnlineLicenseActivatorVm(Guid activationCode, IActivationServiceProvider activationServiceProvider, IServerLicenseKeysInfoProvider serverLicenseKeysInfoProvider, KeyInfo keyInfo)
        {
            if (activationServiceProvider == null)
            {
                throw new ArgumentNullException("activationServiceProvider");
            }

            if (serverLicenseKeysInfoProvider == null)
            {
                throw new ArgumentNullException("serverLicenseKeysInfoProvider");
            }

            _activationCode = activationCode;
            _keyInfo = keyInfo;
            _activationServiceProvider = activationServiceProvider;
            _serverLicenseKeysInfoProvider = serverLicenseKeysInfoProvider;
        }

        public override void Dispose()
        {
            SuccessActivated = null;
            Failed = null;
        }

        public override void Run()
        {
            base.Run();
            Task<ActivationKeyResult> task = new Task<ActivationKeyResult>(ActivateLicenceKeyAction, TaskCreationOptions.LongRunning);
            task.ContinueWith(ActivateHaspLicenceKeyContinuation, TaskScheduler.FromCurrentSynchronizationContext());
            task.Start(TaskScheduler.Default);
        }

        private ActivationKeyResult ActivateLicenceKeyAction()
        {
            // Both fingerprints are read from the same key. An exception from either read or from
            // ActivateKey faults the task and is reported as UnknownError.
            Models.LicenseFingerprint fingerprint = _serverLicenseKeysInfoProvider.GetFingerprint(_keyInfo, LicenseKeyVendor.Aladdin);
            Models.LicenseFingerprint fingerprint2 = _serverLicenseKeysInfoProvider.GetFingerprint(_keyInfo, LicenseKeyVendor.Brirarel);
            return _activationServiceProvider.ActivateKey(_activationCode, fingerprint.FingerprintBytes, fingerprint2.FingerprintBytes, _keyInfo);
        }

        private void ActivateHaspLicenceKeyContinuation(Task<ActivationKeyResult> t)
        {
            // Result is read only after the fault and cancel checks, because it would throw on a
            // faulted task.
            if (t.IsFaulted || t.IsCanceled || t.Result == null)
            {
                Failed?.Invoke(ActivationKeyError.UnknownError);
                return;
            }

            ActivationKeyResult result = t.Result;
            if (result.HasError)
            {
                Failed?.Invoke(result.ActivationKeyError);
            }
            else
            {
                SuccessActivated?.Invoke(result.KeyInfo);
            }
        }
    }
}
