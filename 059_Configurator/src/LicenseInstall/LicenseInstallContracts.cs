/*
 * Contracts for license installation. An activation service provider pings the service, activates
 * a Hasp key from its C2V bytes, returns license bytes for Hasp or Guardant keys, and upgrades a
 * key or decides whether it needs an upgrade. A server-side provider lists the available keys,
 * produces a key's C2V and installs license bytes. A task runner launches install steps and
 * announces each one. The enums give the activation mode, the install stages and the install
 * errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Gardalor.ClientServer;
using Gardalor.ClientServer.LicenseInstall;
using Configurator.LicenseInstall.Models;

namespace Configurator.LicenseInstall
{
    enum ActivationTypes
    {
        Online = 0,
        Offline = 1
    }

    interface IActivationServiceProvider
    {
        /// <summary>
        /// Returns reachability of the activation service as bool.
        /// </summary>
        bool PingActivationService();

        /// <summary>
        /// Sends the activation code with the C2V bytes read from the key, the key type and the
        /// server's disabled features.
        /// </summary>
        ActivationHaspKeyResult ActivateHaspKey(Guid activationCode, byte[] haspKeyC2VBytes, LicenseKeyTypes keyType, ServerLicensingDisabledFeatures licensingDisabledFeatures);

        /// <summary>
        /// The returned bytes match the parameter of InstallHaspKeyLicense below, and the Guardant
        /// variant matches InstallGuardantKeyLicence.
        /// </summary>
        byte[] GetHaspKeyLicenseBytes(HaspKeyInfo haspKeyInfo);

        byte[] GetGuardantKeyLicenseBytes(GuardantKeyInfo guardantKeyInfo);

        void UpgradeHaspKey(HaspKeyInfo haspKeyInfo, byte[] haspKeyC2VBytes);

        bool DetermineIsNeedToUpgradeKey(HaspKeyInfo haspKeyInfo);
    }

    interface ILicenseInstallTaskRunner
    {
        /// <summary>
        /// Event carrying the LicenseInstallStepVm of a launched step.
        /// </summary>
        event Action<LicenseInstallStepVm> TaskLaunched;

        void RunTask(LicenseInstallStepVm licenseInstallStepVm);
    }

    interface IServerLicenseKeysInfoProvider
    {
        bool IsOnlineLicenseActivationSupported();

        List<LicenseKeyInfo> GetAvailableLicenseKeysInfo();

        HaspKeyC2V GetHaspKeyC2V(HaspKeyInfo haspKeyInfo);

        void InstallHaspKeyLicense(byte[] haspKeyLicenseBytes);

        void InstallGuardantKeyLicence(byte[] guardantKeyLicenseBytes);
    }

    /// <summary>
    /// Numbering starts at 1, so a default LicInstallStages is 0 and matches no member.
    /// </summary>
    public enum LicInstallStages
    {
        EnterActivationCode = 1,
        GenerateC2V = 2,
        OpenKey = 3
    }

    /// <summary>
    /// Each Description holds a dotted key under Configurator.LicenseInstallWindow rather than a
    /// message. Values run from 0 to 16 without gaps.
    /// </summary>
    enum LicenseInstallErrors
    {
        [Description("Configurator.LicenseInstallWindow.VideoServerUnavailableError")]
        VideoServerUnavailable = 0,
        [Description("Configurator.LicenseInstallWindow.VideoServerNotSupportOnlineActivationError")]
        VideoServerNotSupportOnlineActivation = 1,
        /// <summary>
        /// The key here does not follow the member name, so any lookup has to read the attribute,
        /// not the enum name; the same holds for several members below.
        /// </summary>
        [Description("Configurator.LicenseInstallWindow.AvailableLicensesError")]
        VideoServerNotReceivedAvailableLicenses = 2,
        [Description("Configurator.LicenseInstallWindow.SoftKeyLicenseActivationError")]
        SoftKeyOnlineErrorWhenActivation = 3,
        [Description("Configurator.LicenseInstallWindow.SoftKeyLicenseReceivingError")]
        SoftKeyOnlineErrorWhenReceivedLicense = 4,
        [Description("Configurator.LicenseInstallWindow.UsbKeyLicenseReceivingError")]
        UsbKeyOnlineErrorWhenReceivedLicense = 5,
        [Description("Configurator.LicenseInstallWindow.SoftKeyLicenseInstallingError")]
        SoftKeyErrorWhenInstall = 6,
        [Description("Configurator.LicenseInstallWindow.SoftKeyLicenseInstallingCloneDetected")]
        SoftKeyCloneDetectedWhenInstall = 7,
        [Description("Configurator.LicenseInstallWindow.UsbKeyLicenseInstallingError")]
        UsbKeyErrorWhenInstall = 8,
        /// <summary>
        /// Another key unrelated to its member name.
        /// </summary>
        [Description("Configurator.LicenseInstallWindow.C2VIncorrectNoAdminMode")]
        SoftKeyOfflineErrorWhenC2VGeneration = 9,
        [Description("Configurator.LicenseInstallWindow.SoftKeyOfflineSavingToDriveC2VError")]
        SoftKeyOfflineErrorWhenSavindToDriveC2V = 10,
        [Description("Configurator.LicenseInstallWindow.LicenceFileNotMatchUsbId")]
        LicenceFileNotMatchUsbId = 11,
        [Description("Configurator.LicenseInstallWindow.HaspKeyIncorrectTypeSoftError")]
        HaspKeyIncorrectTypeSoft = 12,
        [Description("Configurator.LicenseInstallWindow.HaspKeyIncorrectTypeUsbError")]
        HaspKeyIncorrectTypeUsb = 13,
        [Description("Configurator.LicenseInstallWindow.IncompatibleModulesError")]
        IncompatibleModules = 14,
        [Description("Configurator.LicenseInstallWindow.IncorrectProductTypeError")]
        IncorrectProductType = 15,
        [Description("Configurator.LicenseInstallWindow.IncompatibleKeyForServer")]
        IncompatibleKeyForServer = 16
    }
}
