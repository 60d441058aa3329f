/*
 * Installs Guardant key license bytes through the server provider on a background task and reports
 * the outcome. The constructor rejects null bytes. Run starts the install, and the continuation
 * raises Failed if the install threw or was cancelled; otherwise it raises SuccessInstalled.
 */
using Gardalor;
using GUISDK.Helpers;
using System;
using System.Threading.Tasks;

namespace Configurator.LicenseInstall
{
    internal class GuardantKeyOnlineInstallerVm : LicenseInstallStepVm
    {
        public Action SuccessInstalled;

        public Action Failed;

        private readonly byte[] _usbKeyLicenseBytes;

        private readonly IServerLicenseKeysInfoProvider _serverLicenseKeysInfoProvider;

        public GuardantKeyOnlineInstallerVm(byte[] usbKeyLicenseBytes, IServerLicenseKeysInfoProvider serverLicenseKeysInfoProvider)
        {
            if (usbKeyLicenseBytes == null)
            {
                throw new ArgumentNullException("usbKeyLicenseBytes");
            }

            _usbKeyLicenseBytes = usbKeyLicenseBytes;
            _serverLicenseKeysInfoProvider = serverLicenseKeysInfoProvider;
        }

        public override void Dispose()
        {
            SuccessInstalled = null;
            Failed = null;
        }

        public override void Run()
        {
            base.Run();
            // The task is created cold so the continuation is attached before the work starts. Run
            // must be called on a thread with a synchronization context, and the handlers run
            // there.
            Task task = new Task(InstallGuardantKeyAction, TaskCreationOptions.LongRunning);
            task.ContinueWith(InstallGuardantKeyContinuation, TaskScheduler.FromCurrentSynchronizationContext());
            task.Start(TaskScheduler.Default);
        }

        private void InstallGuardantKeyAction()
        {
            _serverLicenseKeysInfoProvider.InstallGuardantObsoleteKeyLicence(_usbKeyLicenseBytes);
        }

        private void InstallGuardantKeyContinuation(Task t)
        {
            // Any exception from the provider faults the task and ends here as Failed; the
            // exception itself is not passed on.
            if (t.IsFaulted || t.IsCanceled)
            {
                Failed?.Invoke();
            }
            else
            {
                SuccessInstalled?.Invoke();
            }
        }
    }
}
