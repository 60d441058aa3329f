using System;
using System.Configuration;
using System.Net;
using System.Text;
using ActivationServer.Domain.Xml.Entities;
using ActivationServer.Domain.Xml.Entities.Requests.Input;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.LicenseInstall;
using Configurator.LicenseInstall.Models;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// The activation service's client: XML commands posted to its address (the ActivationServiceUrl
    /// setting). Every answer with an ErrorCode other than 0 is a refusal.
    /// </summary>
    internal class ActivationServiceProvider : IActivationServiceProvider
    {
        private const string CommandUri = "Command";
        private readonly RestClient _restClient;

        public ActivationServiceProvider(string serviceUrl, int timeoutMs = 60000)
        {
            _restClient = new RestClient(serviceUrl.TrimEnd('/') + "/", new NetworkCredential(), timeoutMs);
        }

        public static string ServiceUrl
        {
            get { return ConfigurationManager.AppSettings["ActivationServiceUrl"] ?? "http://127.0.0.1:8091/"; }
        }

        public bool PingActivationService()
        {
            try
            {
                return _restClient.SendGetQuery<ServerResponse>("Ping").ErrorCode == 0;
            }
            catch (Exception e)
            {
                LicenseInstallLogger.LogInfo("The activation service doesn't answer: " + e.Message);
                return false;
            }
        }

        public ActivationHaspKeyResult ActivateHaspKey(Guid activationCode, byte[] haspKeyC2VBytes, LicenseKeyTypes keyType, ServerLicensingDisabledFeatures licensingDisabledFeatures)
        {
            var request = new ActivateSoftKeyRequest
            {
                Name = "ActivateSoftKey",
                ActivationCode = activationCode,
                C2V = Encoding.UTF8.GetString(haspKeyC2VBytes),
                HaspKeyType = keyType.ToString(),
                ServerDisabledModules = licensingDisabledFeatures.ServerPlatformDisabledModules
            };
            var response = _restClient.SendPostQuery<ActivateSoftKeyRequest, SpecialServerResponse<LicenceIdWithKeyId>>(CommandUri, request);
            if (response.ErrorCode != 0)
            {
                LicenseInstallLogger.LogInfo("The activation service refused the activation: " + response.Message);
                return new ActivationHaspKeyResult(Enum.IsDefined(typeof(ActivationKeyError), response.ErrorCode)
                    ? (ActivationKeyError)response.ErrorCode
                    : ActivationKeyError.UnknownError);
            }
            return new ActivationHaspKeyResult(new HaspKeyInfo(ulong.Parse(response.SpecialInfo.KeyId), keyType));
        }

        public byte[] GetHaspKeyLicenseBytes(HaspKeyInfo haspKeyInfo)
        {
            return GetLicenseBytes(new KeyRequest("GetLicence", haspKeyInfo.KeyId));
        }

        public byte[] GetGuardantKeyLicenseBytes(GuardantKeyInfo guardantKeyInfo)
        {
            return GetLicenseBytes(new KeyRequest("GetGuardantLicence", guardantKeyInfo.KeyId));
        }

        public void UpgradeHaspKey(HaspKeyInfo haspKeyInfo, byte[] haspKeyC2VBytes)
        {
            var request = new MakeOldSoftKeyUpgradeRequest
            {
                Name = "MakeOldSoftKeyUpgrade",
                KeyId = haspKeyInfo.KeyId,
                KeyC2V = Encoding.UTF8.GetString(haspKeyC2VBytes)
            };
            CheckResponse(_restClient.SendPostQuery<MakeOldSoftKeyUpgradeRequest, ServerResponse>(CommandUri, request));
        }

        public bool DetermineIsNeedToUpgradeKey(HaspKeyInfo haspKeyInfo)
        {
            var response = _restClient.SendPostQuery<KeyRequest, SpecialServerResponse<string>>(CommandUri, new KeyRequest("IsNeedToUpgradeKey", haspKeyInfo.KeyId));
            CheckResponse(response);
            return bool.Parse(response.SpecialInfo);
        }

        private byte[] GetLicenseBytes(KeyRequest request)
        {
            var response = _restClient.SendPostQuery<KeyRequest, SpecialServerResponse<Licence>>(CommandUri, request);
            CheckResponse(response);
            return Convert.FromBase64String(response.SpecialInfo.Body);
        }

        private static void CheckResponse(ServerResponse response)
        {
            if (response.ErrorCode != 0)
            {
                throw new GardalorException(string.Format("The activation service refused {0}: {1}", response.CommandName, response.Message));
            }
        }
    }
}
