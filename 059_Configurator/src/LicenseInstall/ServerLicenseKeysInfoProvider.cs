/*
 * Wraps the server requests used while installing a license: checking whether online activation is
 * supported, listing available license keys, getting a license request fingerprint, and installing
 * license bytes. Each method builds a request from the server URLs and timeout given to the
 * constructor, adds the auth info where the request takes it, runs Execute and casts the untyped
 * result. The two queries throw when the cast result is null. The two install methods throw
 * whatever non-null object Execute returns. The methods share no state beyond these fields, so
 * they can be called in any order.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.LicenseInstall;
using Configurator.LicenseInstall.Models;

namespace Configurator.LicenseInstall
{
    internal class ServerLicenseKeysInfoProvider : IServerLicenseKeysInfoProvider
    {
        private readonly ServerUrls _serverUrls;
        private readonly AuthInfo _authInfo;
        /// <summary>
        /// Timeout applied to every request built here. The constructor default of 60*1000 gives 60
        /// seconds.
        /// </summary>
        private readonly int _timeoutMs;

        /// <summary>
        /// Stores the arguments as given, without checking them.
        /// </summary>
        public ServerLicenseKeysInfoProvider(
            ServerUrls serverUrls,
            AuthInfo authInfo,
            int timeoutMs = 60*1000)
        {
            _authInfo = authInfo;
            _timeoutMs = timeoutMs;
            _serverUrls = serverUrls;
        }

        public bool IsOnlineLicenseActivationSupported()
        {
            LicenseInstallLogger.LogInfo("We start checking the availability of online activation on the macros");
            var request = new ServerInfoRequest(_serverUrls) {TimeoutMs = _timeoutMs};
            // The as cast gives null both when Execute returns null and when it returns some other
            // type, so either case leads to the exception.
            var serverInfo = request.Execute() as ServerInfoEx;
            if (serverInfo == null)
            {
                throw new GardalorException("Error when receiving information about the Brirarel server.");
            }
            LicenseInstallLogger.LogInfo("Availability Online Activation: " + serverInfo.IsOnlineLicenseActivationSupported);
            return serverInfo.IsOnlineLicenseActivationSupported;
        }

        public List<LicenseKeyInfo> GetAvailableLicenseKeysInfo()
        {
            LicenseInstallLogger.LogInfo("We start receiving a list of available keys with a server brirarele");
            var request = new AvailableLicenseKeysRequest(_serverUrls, _authInfo) {TimeoutMs = _timeoutMs};
            // An empty list passes this check and is returned. Only a null result or a result of
            // the wrong type counts as failure.
            var result = request.Execute() as List<LicenseKeyInfo>;
            if (result == null)
            {
                throw new GardalorException("Error receiving a list of available keys");
            }
            LicenseInstallLogger.LogInfo("List half.Cole-in: " + result.Count);

            foreach (var licenseKeyInfo in result)
            {
                LicenseInstallLogger.LogInfo(string.Format("Key type: {0}, id: {1}, isActivated: {2}, softUpdCnt: {3}",
                    licenseKeyInfo.LicenseKeyType,
                    licenseKeyInfo.Id,
                    licenseKeyInfo.IsActivated,
                    licenseKeyInfo.KeyUpdateCounter));
            }
            return result;
        }

        public LicenseFingerprint GetFingerprint(KeyInfo keyInfo, LicenseKeyVendor keyVendor)
        {
            LicenseInstallLogger.LogInfo("We start receiving fingerprint (license request file) from server");

            // A key counts as soft only when its id differs from the empty soft key's id. For the
            // empty soft key, no id is sent and the fingerprint type is Hard.
            var isSoftKey = !(keyInfo.KeyId == KeyInfo.EmptySoftKeyInfo.KeyId);
            var id = isSoftKey ? (ulong?)keyInfo.KeyId : null;
            var request = new C2VRequest(_serverUrls, id, keyVendor) { TimeoutMs = _timeoutMs };
            var fingerprintType = isSoftKey ? FingerprintType.Soft : FingerprintType.Hard;
            var c2V = request.Execute() as string;

            // A null or empty reply does not throw. It yields a fingerprint with a zero-length
            // byte array, which callers must be ready to handle.
            if (string.IsNullOrEmpty(c2V))
            {
                LicenseInstallLogger.LogInfo("Received zero or empty c2v string.");
                return new LicenseFingerprint(fingerprintType, keyVendor, new byte[] { });
            }

            // Soft keys and keys of the vendor tested here take the reply's raw UTF-8 bytes. Every
            // other hard key goes through the converter, which validates the reply and converts
            // it.
            var fingerprint =
                isSoftKey || keyVendor == LicenseKeyVendor.Guardant
                    ? System.Text.Encoding.UTF8.GetBytes(c2V)
                    : HaspFingerprintConverter.ValidateAndConvertHostC2V(c2V);

            LicenseInstallLogger.LogInfo("Successfully received C2V, byte: " + fingerprint.Length);
            return new LicenseFingerprint(fingerprintType, keyVendor, fingerprint);
        }

        public void InstallKeyLicense(ulong keyId, byte[] haspKeyLicenseBytes, LicenseKeyVendor keyVendor)
        {
            // Reads the byte array's length before any request, so a null array throws a
            // NullReferenceException here.
            LicenseInstallLogger.LogInfo("{70BAAEE4-6536-48FA-A095-C4B1A63D3ED5} We start installing a license to the server, byte: " +
                           haspKeyLicenseBytes.Length);

            var request = new InstallSoftKeyRequest(_serverUrls, _authInfo, haspKeyLicenseBytes, keyId, keyVendor) { TimeoutMs = _timeoutMs };
            // A non-null return is thrown unchanged, so the success line is logged only when
            // Execute returns null.
            var exception = request.Execute();
            if (exception != null)
            {
                throw exception;
            }
            LicenseInstallLogger.LogInfo("{70BAAEE4-6536-48FA-A095-C4B1A63D3ED5} Successfully installed a license to the server");
        }

        public void InstallGuardantObsoleteKeyLicence(byte[] guardantKeyLicenseBytes)
        {
            LicenseInstallLogger.LogInfo("{9FE58BB8-69F8-40C4-985D-9E71AE44B276} We start installing a license to the server, byte: " +
                           guardantKeyLicenseBytes.Length);

            // Unlike InstallKeyLicense, this sends no key id or vendor. The bytes go out as an
            // install-license command.
            var request = new NvrCommandsRequest(_serverUrls, _authInfo, NvrCommandsRequest.CommandType.InstallLicense, guardantKeyLicenseBytes) { TimeoutMs = _timeoutMs };
            var exception = request.Execute();
            if (exception != null)
            {
                throw exception;
            }
            LicenseInstallLogger.LogInfo("{9FE58BB8-69F8-40C4-985D-9E71AE44B276} Successfully installed a license for a brirarele server");
        }
    }
}
