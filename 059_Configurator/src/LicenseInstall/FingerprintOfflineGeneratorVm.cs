/*
 * Builds the offline fingerprint packet for a license key and lets the user save it to a file. Run
 * collects fingerprints on a background task, and its continuation packs them with the activation
 * code on the calling thread's synchronization context. The save command hands the packed bytes to
 * SaveFingerprintMethod, and the returned path decides whether Next is enabled. GoNext then passes
 * that path to SavedFingerprint. If the constructor finds an existing file, its bytes and path are
 * loaded up front and the step starts ready to continue.
 */
using Gardalor;
using Gardalor.ClientServer.LicenseInstall;
using Gardalor.GUI;
using Configurator.LicenseInstall.Models;
using GUISDK.Helpers;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Configurator.LicenseInstall
{
    internal class FingerprintOfflineGeneratorVm : LicenseInstallStepVm
    {
        /// <summary>
        /// Receives the activation code and the packed bytes, and returns the path that was
        /// written; a null or empty path means nothing was saved.
        /// </summary>
        public delegate string SaveC2VDelegate(Guid activationCode, byte[] c2VBytes);

        public readonly Guid ActivationCode;

        /// <summary>
        /// Packed bytes. The constructor sets them from an existing file, ContinuationAction sets
        /// them from fresh fingerprints, and the save command reads them.
        /// </summary>
        private byte[] _packetizedFingerprintsbytes;

        private string _fingerprintFilePath;

        public event Action<string> SavedFingerprint;

        public SaveC2VDelegate SaveFingerprintMethod;

        public Action FailedFingerprintGeneration;

        public Action ErrorSavindFingerprintToDrive;

        public Action Back;

        private readonly KeyInfo _keyInfo;

        private readonly IServerLicenseKeysInfoProvider _serverLicenseKeysInfoProvider;

        public ICommand SaveC2VCommand
        {
            get;
        }

        public bool IsFingerprintGenerated
        {
            get
            {
                return NotifyPropertyGet(() => IsFingerprintGenerated);
            }

            set
            {
                NotifyPropertySet(() => IsFingerprintGenerated, value);
            }
        }

        public bool IsC2VSaved
        {
            get
            {
                return NotifyPropertyGet(() => IsC2VSaved);
            }

            set
            {
                NotifyPropertySet(() => IsC2VSaved, value);
            }
        }

        public FingerprintOfflineGeneratorVm(Guid activationCode, KeyInfo keyInfo, string fingerprintFilePath, IServerLicenseKeysInfoProvider serverLicenseKeysInfoProvider)
        {
            ActivationCode = activationCode;
            _keyInfo = keyInfo;
            _serverLicenseKeysInfoProvider = serverLicenseKeysInfoProvider;
            // A file already on disk counts as both generated and saved, so Next is enabled
            // without saving again. Run still regenerates and replaces the bytes, but this path is
            // kept.
            if (!string.IsNullOrEmpty(fingerprintFilePath) && System.IO.File.Exists(fingerprintFilePath))
            {
                _fingerprintFilePath = fingerprintFilePath;
                _packetizedFingerprintsbytes = System.IO.File.ReadAllBytes(_fingerprintFilePath);
                IsFingerprintGenerated = true;
                IsC2VSaved = true;
                CanNext = true;
            }

            CanBack = true;
            SaveC2VCommand = new RelayCommand(OnSaveFingerprintCommand);
        }

        public override void GoBack()
        {
            Back?.Invoke();
        }

        public override void Dispose()
        {
            FailedFingerprintGeneration = null;
            ErrorSavindFingerprintToDrive = null;
            SavedFingerprint = null;
        }

        public override void Run()
        {
            base.Run();
            // The task is created cold so the continuation is attached before the work starts.
            // FromCurrentSynchronizationContext requires Run to be called on a thread that has a
            // synchronization context.
            Task<IList<LicenseFingerprint>> task = new Task<IList<LicenseFingerprint>>(GetFingerprintRoutine, TaskCreationOptions.LongRunning);
            task.ContinueWith(ContinuationAction, TaskScheduler.FromCurrentSynchronizationContext());
            task.Start(TaskScheduler.Default);
        }

        public override void GoNext()
        {
            SavedFingerprint?.Invoke(_fingerprintFilePath);
        }

        public void NotifyAboutNotSavedC2V()
        {
            ErrorSavindFingerprintToDrive?.Invoke();
        }

        private IList<LicenseFingerprint> GetFingerprintRoutine()
        {
            List<LicenseFingerprint> list = new List<LicenseFingerprint>();
            // The key's own fingerprint is requested only when the key differs from the empty soft
            // key, and an empty result is dropped.
            if (_keyInfo.KeyId != KeyInfo.EmptySoftKeyInfo.KeyId)
            {
                LicenseFingerprint licenseFingerprint = _serverLicenseKeysInfoProvider.GetFingerprint(_keyInfo, _keyInfo.KeyVendor);
                if (!licenseFingerprint.IsEmpty)
                {
                    list.Add(licenseFingerprint);
                }
            }

            // A non-Guardant key yields at most one fingerprint. A Guardant key also gets the
            // empty soft key's Aladdin and Brirarel fingerprints, for up to three.
            if (_keyInfo.KeyType != LicenseKeyTypes.Guardant)
            {
                return list;
            }

            LicenseFingerprint licenseFingerprint2 = _serverLicenseKeysInfoProvider.GetFingerprint(KeyInfo.EmptySoftKeyInfo, LicenseKeyVendor.Aladdin);
            if (!licenseFingerprint2.IsEmpty)
            {
                list.Add(licenseFingerprint2);
            }

            LicenseFingerprint licenseFingerprint3 = _serverLicenseKeysInfoProvider.GetFingerprint(KeyInfo.EmptySoftKeyInfo, LicenseKeyVendor.Brirarel);
            if (!licenseFingerprint3.IsEmpty)
            {
                list.Add(licenseFingerprint3);
            }

            return list;
        }

        private void ContinuationAction(Task<IList<LicenseFingerprint>> t)
        {
            try
            {
                // Fault and cancel are checked before Result, which would throw on such a task. An
                // empty list is not a failure and is still packed.
                if (t.IsFaulted || t.IsCanceled || t.Result == null)
                {
                    FailedFingerprintGeneration?.Invoke();
                }
                else
                {
                    IList<LicenseFingerprint> result = t.Result;
                    // If packing throws, the catch below reports it through
                    // ErrorSavindFingerprintToDrive rather than FailedFingerprintGeneration.
                    _packetizedFingerprintsbytes = LicensePacketizer.PacketizeFingerprints(result, ActivationCode, _keyInfo.KeyType, _keyInfo.KeyId);
                    IsFingerprintGenerated = true;
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.Catch(exception, "gifohglhlg,,fllffg");
                NotifyAboutNotSavedC2V();
            }
        }

        private void OnSaveFingerprintCommand(object obj)
        {
            if (SaveFingerprintMethod == null)
            {
                throw new GardalorException("SaveFingerprintMethod delegate is not installed at FingerprintOfflineGeneratorVm");
            }

            _fingerprintFilePath = SaveFingerprintMethod(ActivationCode, _packetizedFingerprintsbytes);
            // A save that returns null or empty turns Next back off, even if an earlier save had
            // enabled it.
            CanNext = !string.IsNullOrEmpty(_fingerprintFilePath);
        }
    }
}
