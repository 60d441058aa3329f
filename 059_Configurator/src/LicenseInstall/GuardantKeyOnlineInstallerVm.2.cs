/*
 * Wizard step that sends license bytes to the server in the background and reports the outcome on
 * the calling thread. Run starts a long-running task that calls the provider's
 * InstallGuardantKeyLicence, whose rethrown request error faults the task; the continuation then
 * invokes Failed or SuccessInstalled.
 */
using System;
using System.Threading.Tasks;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// Маленькая препростая процедура установки лицензии (слепка) лицензионного ключа, который подключен к серверу
    /// </summary>
    internal class GuardantKeyOnlineInstallerVm : LicenseInstallStepVm
    {
        #region Public methods

        public Action SuccessInstalled;

        public Action Failed;

        #endregion Public methods

        #region Private fields

        private readonly byte[] _usbKeyLicenseBytes;
        private readonly IServerLicenseKeysInfoProvider _serverLicenseKeysInfoProvider;

        #endregion Private fields

        public GuardantKeyOnlineInstallerVm(byte[] usbKeyLicenseBytes, 
                                            IServerLicenseKeysInfoProvider serverLicenseKeysInfoProvider)
        {
            // Null bytes are refused up front; an empty array is accepted and sent as is.
            if (usbKeyLicenseBytes == null)
            {
                throw new ArgumentNullException("usbKeyLicenseBytes");
            }
            
            _usbKeyLicenseBytes = usbKeyLicenseBytes;
            _serverLicenseKeysInfoProvider = serverLicenseKeysInfoProvider;
        }

        #region LicenseInstallStepVm

        public override void Dispose()
        {
            SuccessInstalled = null;
            Failed = null;
        }

        public override void Run()
        {
            base.Run();
            Task installHaspKeyTask = new Task(InstallGuardantKeyAction, TaskCreationOptions.LongRunning);
            // The continuation is bound to the synchronization context current when Run is called,
            // so Run must be called from a thread that has one, such as the UI thread; otherwise
            // FromCurrentSynchronizationContext throws.
            installHaspKeyTask.ContinueWith(InstallGuardantKeyContinuation, TaskScheduler.FromCurrentSynchronizationContext());
            installHaspKeyTask.Start(TaskScheduler.Default);
        }

        private void InstallGuardantKeyAction()
        {
            _serverLicenseKeysInfoProvider.InstallGuardantKeyLicence(_usbKeyLicenseBytes);
        }

        private void InstallGuardantKeyContinuation(Task t)
        {
            if (t.IsFaulted || t.IsCanceled)
            {
                Failed?.Invoke();
            }
            else
            {
                SuccessInstalled?.Invoke();
            }
        }

        #endregion LicenseInstallStepVm
    }
}
