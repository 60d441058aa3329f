/*
 * Wizard step that activates a license key online in the background. Run starts a long-running
 * task that reads the key's C2V data from the server provider. It sends that data, together with
 * the activation code, key type and disabled features, to the activation service. A continuation
 * on the caller's synchronization context then calls either SuccessActivated with the returned key
 * info or Failed with an error code. The owner assigns both delegates before Run, and Dispose
 * clears them.
 */
using System;
using System.Threading.Tasks;
using Gardalor.ClientServer;
using Gardalor.ClientServer.LicenseInstall;
using Gardalor.GUI;
using Configurator.LicenseInstall.Models;

namespace Configurator.LicenseInstall
{
    internal class HaspKeyOnlineLicenseActivatorVm : LicenseInstallStepVm
    {
        private readonly Guid _activationCode;
        private readonly HaspKeyInfo _haspKeyInfo;
        private readonly ServerLicensingDisabledFeatures _licensingDisabledFeatures;
        private readonly IActivationServiceProvider _activationServiceProvider;
        private readonly IServerLicenseKeysInfoProvider _serverLicenseKeysInfoProvider;

        public Action<HaspKeyInfo> SuccessActivated;
        public Action<ActivationKeyError> Failed;

        public HaspKeyOnlineLicenseActivatorVm(Guid activationCode, 
            IActivationServiceProvider activationServiceProvider,
            IServerLicenseKeysInfoProvider serverLicenseKeysInfoProvider,
            HaspKeyInfo haspKeyInfo, 
            ServerLicensingDisabledFeatures licensingDisabledFeatures)
        {
            if (activationServiceProvider == null)
                throw new ArgumentNullException(nameof(activationServiceProvider));
            if (serverLicenseKeysInfoProvider == null)
                throw new ArgumentNullException(nameof(serverLicenseKeysInfoProvider));
            _activationCode = activationCode;
            _haspKeyInfo = haspKeyInfo;
            _licensingDisabledFeatures = licensingDisabledFeatures;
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
            // The task is created unstarted so the continuation can be attached before any work
            // begins; LongRunning hints that the blocking provider calls should get their own
            // thread.
            var task = new Task<ActivationHaspKeyResult>(ActivateHaspLicenceKeyAction, TaskCreationOptions.LongRunning);
            // FromCurrentSynchronizationContext captures the calling context, so Run must be
            // called where a context exists, such as the UI thread; otherwise it throws.
            task.ContinueWith(ActivateHaspLicenceKeyContinuation, TaskScheduler.FromCurrentSynchronizationContext());
            task.Start(TaskScheduler.Default);
        }

        private ActivationHaspKeyResult ActivateHaspLicenceKeyAction()
        {
            var hkikc2v = _serverLicenseKeysInfoProvider.GetHaspKeyC2V(_haspKeyInfo);
            return _activationServiceProvider.ActivateHaspKey(_activationCode, hkikc2v.C2VBytes, _haspKeyInfo.KeyType, _licensingDisabledFeatures);
        }

        private void ActivateHaspLicenceKeyContinuation(Task<ActivationHaspKeyResult> t)
        {
            // A thrown exception, cancellation or null result all become UnknownError; checking
            // IsFaulted before Result keeps the task's exception from being rethrown here.
            if (t.IsFaulted || t.IsCanceled || t.Result == null)
            {
                Failed?.Invoke(ActivationKeyError.UnknownError);
                return;
            }
            var remoteLkHkInfo = t.Result;
            // A non-null result can still carry an error from the service, which is forwarded
            // unchanged.
            if (remoteLkHkInfo.HasError)
            {
                Failed?.Invoke(remoteLkHkInfo.ActivationKeyError);
                return;
            }
            SuccessActivated?.Invoke(remoteLkHkInfo.HaspKeyInfo);
        }
    }
}
