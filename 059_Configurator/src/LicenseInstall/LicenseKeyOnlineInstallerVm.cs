/*
 * Installs key license bytes for a given key id and vendor through the server provider on a
 * background task. The continuation splits failures in two. A fault whose message mentions
 * CloneDetected raises CloneDetected, and any other fault or a cancellation raises Failed. A
 * normal finish raises SuccessInstalled.
 */
using Gardalor;
using Gardalor.ClientServer.LicenseInstall;
using GUISDK.Helpers;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Configurator.LicenseInstall
{
    internal class LicenseKeyOnlineInstallerVm : LicenseInstallStepVm
    {
        /// <summary>
        /// Holds the same text that InstallKeyContinuation searches for in exception messages.
        /// </summary>
        public const string CloneDetectedStr = "CloneDetected";

        private readonly byte[] _softKeyLicenseBytes;
        private readonly IServerLicenseKeysInfoProvider _serverLicenseKeysInfoProvider;
        private readonly ulong _keyId;
        private readonly LicenseKeyVendor _keyVendor;

        public event Action SuccessInstalled;

        public event Action Failed;

        public event Action CloneDetected;

        public LicenseKeyOnlineInstallerVm(byte[] softKeyLicenseBytes, IServerLicenseKeysInfoProvider serverLicenseKeysInfoProvider, ulong keyId, LicenseKeyVendor keyVendor)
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
            _keyId = keyId;
            _keyVendor = keyVendor;
        }

        public override void Dispose()
        {
            SuccessInstalled = null;
            Failed = null;
            CloneDetected = null;
        }

        public override void Run()
        {
            base.Run();
            Task task = new Task(InstallKeyAction, TaskCreationOptions.LongRunning);
            task.ContinueWith(InstallKeyContinuation, TaskScheduler.FromCurrentSynchronizationContext());
            task.Start(TaskScheduler.Default);
        }

        private void InstallKeyAction()
        {
            _serverLicenseKeysInfoProvider.InstallKeyLicense(_keyId, _softKeyLicenseBytes, _keyVendor);
        }

        private void InstallKeyContinuation(Task t)
        {
            if (t.IsFaulted || t.IsCanceled)
            {
                // Each inner exception of the task's AggregateException is checked, along with
                // that exception's own inner exception. A missing inner exception gives a null
                // bool, which GetValueOrDefault turns into false. For example, an inner message
                // containing CloneDetected raises CloneDetected, while a timeout message raises
                // Failed.
                if (t.IsFaulted && t.Exception != null && t.Exception.InnerExceptions.Any((Exception ex) => ex.Message.Contains("CloneDetected") || ((ex.InnerException?.Message.Contains("CloneDetected")).GetValueOrDefault() ? true : false)))
                {
                    CloneDetected?.Invoke();
                }
                else
                {
                    Failed?.Invoke();
                }
            }
            else
            {
                SuccessInstalled?.Invoke();
            }
        }
    }
}
