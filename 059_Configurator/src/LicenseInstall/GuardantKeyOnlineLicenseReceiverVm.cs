/*
 * Fetches license bytes for a Guardant key from the activation service in the background and hands
 * them on. Both constructor arguments must be non-null. Run starts the request, and the
 * continuation raises Success with the bytes, or Failed when the request threw, was cancelled or
 * returned null.
 */
using GUISDK.Helpers;
using System;
using System.Threading.Tasks;

namespace Configurator.LicenseInstall
{
    internal class GuardantKeyOnlineLicenseReceiverVm : LicenseInstallStepVm
    {
        public Action<byte[]> Success;

        public Action Failed;

        private readonly GuardantKeyInfo _guardantKeyInfo;

        private readonly IActivationServiceProvider _activationServiceProvider;

        public GuardantKeyOnlineLicenseReceiverVm(GuardantKeyInfo guardantKeyInfo, IActivationServiceProvider activationServiceProvider)
        {
            if (guardantKeyInfo == null)
            {
                throw new ArgumentNullException("guardantKeyInfo");
            }

            if (activationServiceProvider == null)
            {
                throw new ArgumentNullException("activationServiceProvider");
            }

            _guardantKeyInfo = guardantKeyInfo;
            _activationServiceProvider = activationServiceProvider;
        }

        public override void Dispose()
        {
            Success = null;
            Failed = null;
        }

        public override void Run()
        {
            base.Run();
            // The continuation uses the captured synchronization context, so the Success and
            // Failed handlers run on the thread that called Run.
            Task<byte[]> task = new Task<byte[]>(GetGuardantLicenceKeyAction, TaskCreationOptions.LongRunning);
            task.ContinueWith(GetGuardantLicenseKeyContinuation, TaskScheduler.FromCurrentSynchronizationContext());
            task.Start(TaskScheduler.Default);
        }

        private byte[] GetGuardantLicenceKeyAction()
        {
            return _activationServiceProvider.GetGuardantObsoleteKeyLicenseBytes(_guardantKeyInfo);
        }

        private void GetGuardantLicenseKeyContinuation(Task<byte[]> t)
        {
            // Result is read only after the fault and cancel checks, because it would throw on a
            // faulted task. A null result counts as failure, while an empty array still goes to
            // Success.
            if (t.IsFaulted || t.IsCanceled || t.Result == null)
            {
                Failed?.Invoke();
            }
            else
            {
                this.Success?.Invoke(t.Result);
            }
        }
    }
}
