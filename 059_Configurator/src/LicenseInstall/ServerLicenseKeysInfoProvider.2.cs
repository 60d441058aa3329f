/*
 * Server-side half of license installation: each method builds one request from the stored server
 * URLs, credentials and timeout, runs it with EasyExec, checks the reply and logs progress. Query
 * methods throw GardalorException when the reply is not of the expected type, while the two
 * install methods rethrow the exception the request returns, so the background tasks of the
 * installer steps fault and report failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.LicenseInstall;
using Configurator.LicenseInstall.Models;
using HaspKeyC2V = Configurator.LicenseInstall.Models.HaspKeyC2V;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// Получить с сервера информацию о лицензионных ключах
    /// </summary>
    class ServerLicenseKeysInfoProvider : IServerLicenseKeysInfoProvider
    {
        private readonly ServerUrls _serverUrls;
        private readonly AuthInfo _authInfo;
        private readonly int _timeoutMs;

        /// <summary>
        /// The timeout defaults to 60000 ms, that is 60 seconds, and is applied to every request
        /// made here.
        /// </summary>
        public ServerLicenseKeysInfoProvider(ServerUrls serverUrls, AuthInfo authInfo, int timeoutMs = 60000)
        {
            _authInfo = authInfo;
            _timeoutMs = timeoutMs;
            _serverUrls = serverUrls;
        }

        public bool IsOnlineLicenseActivationSupported()
        {
            LicenseInstallLogger.LogInfo("We start checking the availability of online activation on the macros");
            ServerInfoRequest infoRequest = new ServerInfoRequest(_serverUrls) { TimeoutMs = _timeoutMs };
            // The as cast yields null both for a missing reply and for a reply of another type,
            // and both cases throw.
            ServerInfoEx info = infoRequest.EasyExec() as ServerInfoEx;
            if (info == null)
            {
                throw new GardalorException("Error when receiving information about the Brirarel server.");
            }
            LicenseInstallLogger.LogInfo("Availability Online Activation: " + info.IsOnlineLicenseActivationSupported);
            return info.IsOnlineLicenseActivationSupported;
        }

        public List<LicenseKeyInfo> GetAvailableLicenseKeysInfo()
        {
            LicenseInstallLogger.LogInfo("We start receiving a list of available keys with a server brirarele");
            AvailableLicenseKeysRequest request = new AvailableLicenseKeysRequest(_serverUrls, _authInfo) { TimeoutMs = _timeoutMs };
            List<LicenseKeyInfo> availableKeys = request.EasyExec() as List<LicenseKeyInfo>;
            if (availableKeys == null)
            {
                throw new GardalorException("Error receiving a list of available keys");
            }

            LicenseInstallLogger.LogInfo("List half.Cole-in: " + availableKeys.Count);
            // Each key is logged with its type, id, activation flag and update counter.
            foreach (LicenseKeyInfo licenseKeyInfo in availableKeys)
            {
                LicenseInstallLogger.LogInfo(
                    $"Key type: {licenseKeyInfo.LicenseKeyType}, id: {licenseKeyInfo.Id}, isActivated: {licenseKeyInfo.IsActivated}, softUpdCnt: {licenseKeyInfo.KeyUpdateCounter}");
            }
            return availableKeys;
        }

        public Configurator.LicenseInstall.Models.HaspKeyC2V GetHaspKeyC2V(HaspKeyInfo haspKeyInfo)
        {
            LicenseInstallLogger.LogInfo("We start receiving C2V (license request file) with server brirarele");
            // A key id equal to that of HaspKeyInfo.EmptySoftKeyInfo means no specific key: the
            // request is sent with a null id and the reply is validated as a host C2V; any other
            // id asks for that key's C2V.
            bool isKey = haspKeyInfo.KeyId != HaspKeyInfo.EmptySoftKeyInfo.KeyId;
            ulong? keyId = isKey ? (ulong?)haspKeyInfo.KeyId : null;
            C2VRequest request = new C2VRequest(_serverUrls, keyId) { TimeoutMs = _timeoutMs };
            string str = request.EasyExec() as string;
            // The reply string is validated and converted by the C2V kind chosen above, and the
            // same flag sets C2VType in the result.
            byte[] c2VBytes = isKey ? C2VConverter.ValidateAndConvertKeyC2V(str) : C2VConverter.ValidateAndConvertHostC2V(str);
            LicenseInstallLogger.LogInfo("Successfully received C2V, byte: " + c2VBytes.Length);
            return new HaspKeyC2V(isKey ? C2VType.Key : C2VType.Host, c2VBytes);
        }

        public void InstallHaspKeyLicense(byte[] haspKeyLicenseBytes)
        {
            LicenseInstallLogger.LogInfo("{70BAAEE4-6536-48FA-A095-C4B1A63D3ED5} We start installing a license for a brirarele server, byte: " + haspKeyLicenseBytes.Length);
            InstallSoftKeyRequest request = new InstallSoftKeyRequest(_serverUrls, _authInfo, haspKeyLicenseBytes) { TimeoutMs = _timeoutMs };
            // Here EasyExec returns an Exception instead of throwing; a non-null one is rethrown,
            // and for HaspKeyOnlineInstallerVm this is the exception whose message text is
            // searched for the clone marker.
            Exception exception = request.EasyExec();
            if (exception != null)
            {
                throw exception;
            }
            LicenseInstallLogger.LogInfo("{70BAAEE4-6536-48FA-A095-C4B1A63D3ED5} Successfully installed a license for a brirarele server");
        }

        public void InstallGuardantKeyLicence(byte[] guardantKeyLicenseBytes)
        {
            LicenseInstallLogger.LogInfo("{9FE58BB8-69F8-40C4-985D-9E71AE44B276} We start installing a license for a brirarele server, byte: " + guardantKeyLicenseBytes.Length);
            // Guardant key data goes through the generic command request with the
            // SetLicenseKeysData command rather than a dedicated install request.
            NvrCommandsRequest request = new NvrCommandsRequest(_serverUrls, _authInfo, NvrCommandsRequest.CommandType.SetLicenseKeysData, guardantKeyLicenseBytes) { TimeoutMs = _timeoutMs };
            Exception exception = request.EasyExec();
            if (exception != null)
            {
                throw exception;
            }
            LicenseInstallLogger.LogInfo("{9FE58BB8-69F8-40C4-985D-9E71AE44B276} Successfully installed a license for a brirarele server");
        }
    }

}
