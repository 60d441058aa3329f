/*
 * Wizard step that fetches license bytes for a given key from the activation service in the
 * background and hands them to the Success callback, or calls Failed. Run starts a long-running
 * task on the default scheduler and attaches a continuation on the context current at the Run
 * call; Dispose clears both callbacks so later completions reach nobody.
 */
using System;
using System.Threading.Tasks;
using Configurator.LicenseInstall.Models;

namespace Configurator.LicenseInstall
{
    internal class HaspKeyOnlineLicenseReceiverVm : LicenseInstallStepVm
    {
        #region Public methods

        public Action<byte[]> Success;
        public Action Failed;

        #endregion Public methods

        #region Private fields

        private readonly HaspKeyInfo _haspKeyInfo;
        private readonly IActivationServiceProvider _activationServiceProvider;

        #endregion Private fields

        public HaspKeyOnlineLicenseReceiverVm(HaspKeyInfo haspKeyInfo, 
                                              IActivationServiceProvider activationServiceProvider)
        {
            // Both dependencies are required; null fails at construction rather than later inside
            // the task.
            if (haspKeyInfo == null)
            {
                throw new ArgumentNullException("haspKeyInfo");
            }

            if (activationServiceProvider == null)
            {
                throw new ArgumentNullException("activationServiceProvider");
            }

            _haspKeyInfo = haspKeyInfo;
            _activationServiceProvider = activationServiceProvider;
        }

        #region LicenseInstallStepVm

        public override void Dispose()
        {
            Success = null;
            Failed = null;
        }

        public override void Run()
        {
            base.Run();
            Task<byte[]> receiveHaspLicenceKeyTask = new Task<byte[]>(ReceiveHaspLicenceKeyAction, TaskCreationOptions.LongRunning);
            receiveHaspLicenceKeyTask.ContinueWith(ReceiveHaspLicenceKeyContinuation, TaskScheduler.FromCurrentSynchronizationContext());
            receiveHaspLicenceKeyTask.Start(TaskScheduler.Default);
        }

        private byte[] ReceiveHaspLicenceKeyAction()
        {
            return _activationServiceProvider.GetHaspKeyLicenseBytes(_haspKeyInfo);
        }

        private void ReceiveHaspLicenceKeyContinuation(Task<byte[]> t)
        {
            // The order matters: Result is read only when the task neither faulted nor was
            // canceled, since reading it then would throw; a null result from the service also
            // counts as failure.
            if (t.IsFaulted || t.IsCanceled || t.Result == null)
            {
                Failed?.Invoke();
            }
            else
            {
                Success?.Invoke(t.Result);
            }
        }

        #endregion LicenseInstallStepVm
    }
}
