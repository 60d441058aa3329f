/*
 * Wizard step that installs soft-key license bytes on the server in the background and reports one
 * of three outcomes. Run starts a long-running task calling InstallHaspKeyLicense, which throws
 * the request's error; the continuation, run on the context captured in Run, tells a
 * clone-detected failure apart from other failures by message text and raises the matching event.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// Маленькая препростая процедура установки лицензии (слепка) лицензионного ключа, который подключен к серверу
    /// </summary>
    internal class HaspKeyOnlineInstallerVm : LicenseInstallStepVm
    {
        #region Public methods

        public event Action SuccessInstalled;

        public event Action Failed;

        public event Action CloneDetected;

        #endregion Public methods

        #region Private fields

        private readonly byte[] _softKeyLicenseBytes;
        private readonly IServerLicenseKeysInfoProvider _serverLicenseKeysInfoProvider;

        /// <summary>
        /// Marker text searched for in exception messages; it must match the text those exceptions
        /// carry.
        /// </summary>
        public const string CloneDetectedStr = "CloneDetected";
        #endregion Private fields

        public HaspKeyOnlineInstallerVm(byte[] softKeyLicenseBytes,
                                        IServerLicenseKeysInfoProvider serverLicenseKeysInfoProvider)
        {
            if (softKeyLicenseBytes == null)
            {
                throw new ArgumentNullException("softKeyLicenseBytes");
            }

            if (serverLicenseKeysInfoProvider == null)
            {
                throw new ArgumentNullException("serverLicenseKeysInfoProvider");
            }

            _softKeyLicenseBytes = softKeyLicenseBytes;
            _serverLicenseKeysInfoProvider = serverLicenseKeysInfoProvider;
        }

        #region LicenseInstallStepVm

        public override void Dispose()
        {
            SuccessInstalled = null;
            Failed = null;
            CloneDetected = null;
        }

        public override void Run()
        {
            base.Run();
            Task installHaspKeyTask = new Task(InstallHaspKeyAction, TaskCreationOptions.LongRunning);
            installHaspKeyTask.ContinueWith(InstallHaspKeyContinuation, TaskScheduler.FromCurrentSynchronizationContext());
            installHaspKeyTask.Start(TaskScheduler.Default);
        }

        private void InstallHaspKeyAction()
        {
            _serverLicenseKeysInfoProvider.InstallHaspKeyLicense(_softKeyLicenseBytes);
        }

        private void InstallHaspKeyContinuation(Task t)
        {
            if (t.IsFaulted || t.IsCanceled)
            {
                // Each wrapped exception and its own inner exception are checked for the marker,
                // so a message such as "Install failed: CloneDetected" at either level counts; a
                // missing nested exception counts as no match. The search is case-sensitive.
                if (t.IsFaulted && t.Exception != null)
                {
                    // AggregateException при разрывном исключении
                    if (t.Exception.InnerExceptions.Any(
                            ex => ex.Message.Contains(CloneDetectedStr) || 
                                  (ex.InnerException?.Message.Contains(CloneDetectedStr) ?? false)))
                    {
                        CloneDetected?.Invoke();
                        // Returning here keeps Failed from also being raised.
                        return;
                    }
                }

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
