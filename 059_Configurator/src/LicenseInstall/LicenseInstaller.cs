using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.ClientServer;
using Gardalor.ClientServer.LicenseInstall;
using Configurator.LicenseInstall.Models;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// The licence wizard's way through its steps: the key (soft or USB), online or offline activation,
    /// the key on the server, the activation code, then the licence from the activation service (online)
    /// or through the request and key files (offline), installed on the server. Each step it starts
    /// goes to TaskLaunched (the wizard's view shows and runs it).
    /// </summary>
    internal class LicenseInstaller : ILicenseInstallTaskRunner
    {
        /// <summary>An offline activation left half-way, kept per server while the configurator runs.</summary>
        private class OfflineActivation
        {
            public LicInstallStages Stage;
            public Guid ActivationCode;
            public HaspKeyInfo HaspKeyInfo;
            public string C2VFilePath;
        }

        private static readonly Dictionary<string, OfflineActivation> OfflineActivations = new Dictionary<string, OfflineActivation>();

        private readonly string _serverKey;
        private readonly IServerLicenseKeysInfoProvider _serverLicenseKeysInfoProvider;
        private readonly IActivationServiceProvider _activationServiceProvider;
        private readonly ServerLicensingDisabledFeatures _licensingDisabledFeatures;
        private readonly HaspKeyOfflineC2VGeneratorVm.SaveC2VDelegate _saveC2VMethod;

        private LicenseKeyTypes _keyType;
        private ActivationTypes _activationType;
        private List<LicenseKeyInfo> _licenseKeyInfos;
        private HaspKeyInfo _haspKeyInfo;
        private Guid _activationCode;
        private string _c2VFilePath;

        public LicenseInstaller(string serverKey, IServerLicenseKeysInfoProvider serverLicenseKeysInfoProvider,
            IActivationServiceProvider activationServiceProvider, ServerLicensingDisabledFeatures licensingDisabledFeatures,
            HaspKeyOfflineC2VGeneratorVm.SaveC2VDelegate saveC2VMethod)
        {
            _serverKey = serverKey;
            _serverLicenseKeysInfoProvider = serverLicenseKeysInfoProvider;
            _activationServiceProvider = activationServiceProvider;
            _licensingDisabledFeatures = licensingDisabledFeatures;
            _saveC2VMethod = saveC2VMethod;
        }

        public event Action<LicenseInstallStepVm> TaskLaunched;

        /// <summary>Raised when the user closes the last step: Ok when the licence was installed.</summary>
        public event Action<LicenseInstallResults> Finished;

        public void RunTask(LicenseInstallStepVm licenseInstallStepVm)
        {
            TaskLaunched?.Invoke(licenseInstallStepVm);
        }

        public void Start()
        {
            // The licence request carries the server's disabled modules: without them nothing can be activated.
            if (_licensingDisabledFeatures == null)
            {
                Error(LicenseInstallErrors.VideoServerUnavailable);
                return;
            }
            OfflineActivation offlineActivation;
            if (!OfflineActivations.TryGetValue(_serverKey, out offlineActivation))
            {
                ChooseKeyType();
                return;
            }
            var vm = new ChoiceContinueOrStartFromBeginningVm();
            vm.FirstChosen += () => ContinueOfflineActivation(offlineActivation);
            vm.SecondChosen += () =>
            {
                OfflineActivations.Remove(_serverKey);
                ChooseKeyType();
            };
            RunTask(vm);
        }

        private void ContinueOfflineActivation(OfflineActivation offlineActivation)
        {
            _activationType = ActivationTypes.Offline;
            _haspKeyInfo = offlineActivation.HaspKeyInfo;
            _keyType = _haspKeyInfo.KeyType;
            _activationCode = offlineActivation.ActivationCode;
            _c2VFilePath = offlineActivation.C2VFilePath;
            switch (offlineActivation.Stage)
            {
                case LicInstallStages.GenerateC2V:
                    GenerateC2V();
                    break;
                case LicInstallStages.OpenKey:
                    OpenKeyFile();
                    break;
                default:
                    EnterActivationCode();
                    break;
            }
        }

        private void ChooseKeyType()
        {
            _licenseKeyInfos = null;
            _haspKeyInfo = HaspKeyInfo.EmptySoftKeyInfo;
            _activationCode = Guid.Empty;
            _c2VFilePath = null;
            var vm = new ChoiceUsbOrSoftKeyVm();
            vm.FirstChosen += () =>
            {
                _keyType = LicenseKeyTypes.SoftKey;
                ChooseActivationType();
            };
            vm.SecondChosen += () =>
            {
                _keyType = LicenseKeyTypes.HaspUsb;
                ChooseActivationType();
            };
            RunTask(vm);
        }

        private void ChooseActivationType()
        {
            var vm = new ChoiceOnlineOrOfflineVm();
            vm.FirstChosen += CheckActivationService;
            vm.SecondChosen += () =>
            {
                _activationType = ActivationTypes.Offline;
                SearchKeys();
            };
            vm.Back += ChooseKeyType;
            RunTask(vm);
        }

        private void CheckActivationService()
        {
            _activationType = ActivationTypes.Online;
            var vm = new ActivationTypeSelectorVm(_activationServiceProvider);
            vm.ActivationServiceAvailable += SearchKeys;
            vm.ActivationServiceUnavailable += () =>
            {
                var choice = new ChoiceTryOnlineAgainOrOfflineVm();
                choice.FirstChosen += CheckActivationService;
                choice.SecondChosen += () =>
                {
                    _activationType = ActivationTypes.Offline;
                    SearchKeys();
                };
                choice.Back += ChooseActivationType;
                RunTask(choice);
            };
            RunTask(vm);
        }

        private void SearchKeys()
        {
            var vm = new AvailableKeysSearcherVm(_serverLicenseKeysInfoProvider, _activationType == ActivationTypes.Online);
            vm.OnlineActivationNotSupported += () => Error(LicenseInstallErrors.VideoServerNotSupportOnlineActivation);
            vm.Failed += () => Error(LicenseInstallErrors.VideoServerNotReceivedAvailableLicenses);
            vm.Found += keys =>
            {
                _licenseKeyInfos = keys;
                // A USB key is either a HASP key or a Guardant key: the server's keys tell which.
                if (_keyType != LicenseKeyTypes.SoftKey && !HasKeys(LicenseKeyTypes.HaspUsb) && HasKeys(LicenseKeyTypes.Guardant))
                {
                    _keyType = LicenseKeyTypes.Guardant;
                }
                if (_keyType != LicenseKeyTypes.SoftKey)
                {
                    SelectKey();
                }
                else if (_activationType == ActivationTypes.Offline)
                {
                    ChooseOfflineStage();
                }
                else if (_licenseKeyInfos.Any(key => key.LicenseKeyType == _keyType && key.IsActivated))
                {
                    ChooseActivationCodeOrActivatedKey();
                }
                else
                {
                    EnterActivationCode();
                }
            };
            RunTask(vm);
        }

        private bool HasKeys(LicenseKeyTypes keyType)
        {
            return _licenseKeyInfos != null && _licenseKeyInfos.Any(key => key.LicenseKeyType == keyType);
        }

        private void ChooseActivationCodeOrActivatedKey()
        {
            var vm = new ChoiceDefaultOrAlternativeVm();
            vm.FirstChosen += EnterActivationCode;
            vm.SecondChosen += SelectKey;
            vm.Back += ChooseActivationType;
            RunTask(vm);
        }

        private void SelectKey()
        {
            var vm = new LicenseKeysAvailableSelectorVm(_serverLicenseKeysInfoProvider, _keyType,
                _activationType == ActivationTypes.Online && _keyType != LicenseKeyTypes.Guardant, _licenseKeyInfos);
            vm.Back += ChooseActivationType;
            vm.SwitchedToKeyActivation += EnterActivationCode;
            vm.Success += key =>
            {
                _haspKeyInfo = new HaspKeyInfo(key.Id, key.LicenseKeyType);
                if (_keyType == LicenseKeyTypes.Guardant)
                {
                    ReceiveGuardantLicense(new GuardantKeyInfo((uint)key.Id));
                }
                else if (_activationType == ActivationTypes.Offline)
                {
                    ChooseOfflineStage();
                }
                else if (key.IsActivated)
                {
                    UpgradeKey();
                }
                else
                {
                    EnterActivationCode();
                }
            };
            RunTask(vm);
        }

        private void EnterActivationCode()
        {
            if (_activationType == ActivationTypes.Offline)
            {
                SaveOfflineActivation(LicInstallStages.EnterActivationCode);
            }
            var vm = new HaspKeyActivationCodeEntererVm(_activationCode, _keyType,
                _activationType == ActivationTypes.Online && HasKeys(_keyType));
            vm.SwitchedToLicenseKeysSelector += SelectKey;
            vm.Back = _activationType == ActivationTypes.Online ? (Action)ChooseActivationType : ChooseOfflineStage;
            vm.Success = activationCode =>
            {
                _activationCode = activationCode;
                if (_activationType == ActivationTypes.Online)
                {
                    ActivateKey();
                }
                else
                {
                    GenerateC2V();
                }
            };
            RunTask(vm);
        }

        private void ActivateKey()
        {
            var vm = new HaspKeyOnlineLicenseActivatorVm(_activationCode, _activationServiceProvider, _serverLicenseKeysInfoProvider,
                _haspKeyInfo, _licensingDisabledFeatures);
            vm.SuccessActivated = haspKeyInfo =>
            {
                _haspKeyInfo = haspKeyInfo;
                UpgradeKey();
            };
            vm.Failed = activationKeyError => Error(ToLicenseInstallError(activationKeyError));
            RunTask(vm);
        }

        private LicenseInstallErrors ToLicenseInstallError(ActivationKeyError activationKeyError)
        {
            switch (activationKeyError)
            {
                case ActivationKeyError.IncorrectKeyType:
                    return _keyType == LicenseKeyTypes.SoftKey ? LicenseInstallErrors.HaspKeyIncorrectTypeSoft : LicenseInstallErrors.HaspKeyIncorrectTypeUsb;
                case ActivationKeyError.IncorrectProductType:
                    return LicenseInstallErrors.IncorrectProductType;
                case ActivationKeyError.IncompatibleModules:
                    return LicenseInstallErrors.IncompatibleModules;
                case ActivationKeyError.IncompatibleKeyForServer:
                    return LicenseInstallErrors.IncompatibleKeyForServer;
                default:
                    return LicenseInstallErrors.SoftKeyOnlineErrorWhenActivation;
            }
        }

        private void UpgradeKey()
        {
            var vm = new HaspKeyOnlineUpgradeLicenseVm(_haspKeyInfo, _serverLicenseKeysInfoProvider, _activationServiceProvider);
            vm.SuccessUpgraded += ReceiveLicense;
            vm.UpgrageFailed += () => Error(ReceivingError());
            RunTask(vm);
        }

        private LicenseInstallErrors ReceivingError()
        {
            return _keyType == LicenseKeyTypes.SoftKey ? LicenseInstallErrors.SoftKeyOnlineErrorWhenReceivedLicense : LicenseInstallErrors.UsbKeyOnlineErrorWhenReceivedLicense;
        }

        private void ReceiveLicense()
        {
            var vm = new HaspKeyOnlineLicenseReceiverVm(_haspKeyInfo, _activationServiceProvider);
            vm.Success = InstallLicense;
            vm.Failed = () => Error(ReceivingError());
            RunTask(vm);
        }

        private void InstallLicense(byte[] licenseBytes)
        {
            var vm = new HaspKeyOnlineInstallerVm(licenseBytes, _serverLicenseKeysInfoProvider);
            vm.SuccessInstalled += Succeed;
            vm.CloneDetected += () => Error(LicenseInstallErrors.SoftKeyCloneDetectedWhenInstall);
            vm.Failed += () => Error(_keyType == LicenseKeyTypes.SoftKey ? LicenseInstallErrors.SoftKeyErrorWhenInstall : LicenseInstallErrors.UsbKeyErrorWhenInstall);
            RunTask(vm);
        }

        private void ReceiveGuardantLicense(GuardantKeyInfo guardantKeyInfo)
        {
            if (_activationType == ActivationTypes.Offline)
            {
                var offlineVm = new GuardantKeyOfflineLicenseReceiverVm(guardantKeyInfo);
                offlineVm.SuccessReceivedLicenseBytes += InstallGuardantLicense;
                offlineVm.LicenceFileNotMatchUsbId += () => Error(LicenseInstallErrors.LicenceFileNotMatchUsbId);
                offlineVm.Back += SelectKey;
                RunTask(offlineVm);
                return;
            }
            var vm = new GuardantKeyOnlineLicenseReceiverVm(guardantKeyInfo, _activationServiceProvider);
            vm.Success = InstallGuardantLicense;
            vm.Failed = () => Error(LicenseInstallErrors.UsbKeyOnlineErrorWhenReceivedLicense);
            RunTask(vm);
        }

        private void InstallGuardantLicense(byte[] licenseBytes)
        {
            var vm = new GuardantKeyOnlineInstallerVm(licenseBytes, _serverLicenseKeysInfoProvider);
            vm.SuccessInstalled = Succeed;
            vm.Failed = () => Error(LicenseInstallErrors.UsbKeyErrorWhenInstall);
            RunTask(vm);
        }

        private void ChooseOfflineStage()
        {
            var vm = new SoftKeyOfflineChoiceStepVm();
            vm.FirstChosen += EnterActivationCode;
            vm.SecondChosen += OpenKeyFile;
            vm.Back += ChooseActivationType;
            RunTask(vm);
        }

        private void GenerateC2V()
        {
            SaveOfflineActivation(LicInstallStages.GenerateC2V);
            var vm = new HaspKeyOfflineC2VGeneratorVm(_activationCode, _haspKeyInfo, _c2VFilePath, _serverLicenseKeysInfoProvider, _licensingDisabledFeatures);
            vm.SaveC2VMethod = _saveC2VMethod;
            vm.Back = EnterActivationCode;
            vm.FailedC2VGeneration = () => Error(LicenseInstallErrors.SoftKeyOfflineErrorWhenC2VGeneration);
            vm.ErrorSavindToDriveC2V = () => Error(LicenseInstallErrors.SoftKeyOfflineErrorWhenSavindToDriveC2V);
            vm.SavedC2V += c2VFilePath =>
            {
                _c2VFilePath = c2VFilePath;
                SaveOfflineActivation(LicInstallStages.OpenKey);
                OpenKeyFile();
            };
            RunTask(vm);
        }

        private void OpenKeyFile()
        {
            var vm = new HaspKeyOfflineOpenKeyFileVm(_c2VFilePath);
            vm.Back = ChooseOfflineStage;
            vm.HaspKeyBytesLoaded += InstallLicense;
            RunTask(vm);
        }

        private void SaveOfflineActivation(LicInstallStages stage)
        {
            OfflineActivations[_serverKey] = new OfflineActivation
            {
                Stage = stage,
                ActivationCode = _activationCode,
                HaspKeyInfo = _haspKeyInfo,
                C2VFilePath = _c2VFilePath
            };
        }

        private void Succeed()
        {
            OfflineActivations.Remove(_serverKey);
            var vm = new SuccessFinishedVm();
            vm.Closed += () => Finished?.Invoke(LicenseInstallResults.Ok);
            RunTask(vm);
        }

        private void Error(LicenseInstallErrors licenseInstallError)
        {
            LicenseInstallLogger.LogInfo("The licence install stopped: " + licenseInstallError);
            var vm = new ErrorOccuredVm(licenseInstallError);
            vm.Closed += () => Finished?.Invoke(LicenseInstallResults.Canceled);
            RunTask(vm);
        }
    }
}
