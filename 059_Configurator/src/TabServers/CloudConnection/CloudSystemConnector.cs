/*
 * Links the system to a cloud account through the cloud service client and copies the result into
 * the shared CommonConfig cloud settings. ConnectAsync sends the credentials and maps the HTTP
 * status to a ConnectionStatus. On success it stores the credentials, the returned system ID and a
 * peer-to-peer user. GetConnectionStatusAsync checks the local IsConnected flag first, and only
 * then asks the server and compares the reported system ID with the stored one. Disconnect
 * replaces the settings object outright.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.CloudIntegration;
using Gardalor.CloudIntegration.DataTransferObjects;
using Gardalor.Config;
using SystemInformation = Gardalor.CloudIntegration.DataTransferObjects.SystemInformation;

namespace Configurator.TabServers.CloudConnection
{
    public class CloudSystemConnector : ICloudSystemConnector
    {
        private readonly ICloudServiceClient _cloudServiceClient;
        private readonly CommonConfig _commonConfig;

        public CloudSystemConnector(ICloudServiceClient cloudServiceClient, CommonConfig commonConfig)
        {
            _cloudServiceClient = cloudServiceClient;
            _commonConfig = commonConfig;
        }

        /// <summary>
        /// On failure only IsConnected is cleared, so any credentials, system ID and peer-to-peer
        /// user stored earlier stay in place. On success the manual-disconnect flag is reset and
        /// peer-to-peer is switched on.
        /// </summary>
        public async Task<ConnectionStatus> ConnectAsync(CloudAccountCredentials cloudAccountCredentials, CancellationToken token)
        {
            var response = await _cloudServiceClient.ConnectSystemAsync(cloudAccountCredentials, token);
            var statusCode = ConvertStatusCodeToConnectionStatus(((ICloudResponse)response).GetStatusCode());

            if (statusCode != ConnectionStatus.SuccessfulConnection)
            {
                _commonConfig.CloudSettings.IsConnected = false;
                return statusCode;
            }

            _commonConfig.CloudSettings.IsConnected = true;
            _commonConfig.CloudSettings.IsCloudManuallyDisconnected = false;
            _commonConfig.CloudSettings.PeerToPeerSettings.IsPeerToPeerEnabled = true;
            _commonConfig.CloudSettings.CloudAccountCredentials = cloudAccountCredentials;
            // GetConnectionStatusFromServerAsync later compares the server's answer against this
            // stored SystemId.
            _commonConfig.CloudSettings.PeerToPeerSettings.SystemId = response.Data.SystemId;
            _commonConfig.CloudSettings.PeerToPeerSettings.PeerToPeerUser = CreatePeerToPeerUser(cloudAccountCredentials);

            return statusCode;
        }

        public async Task<ConnectionStatus> GetConnectionStatusAsync(CloudAccountCredentials accountCredentials)
        {
            // No request goes to the server while the local flag says the system is disconnected.
            if (!_commonConfig.CloudSettings.IsConnected)
            {
                return ConnectionStatus.SystemIsNotConnected;
            }

            return await GetConnectionStatusFromServerAsync(accountCredentials);
        }

        private async Task<ConnectionStatus> GetConnectionStatusFromServerAsync(CloudAccountCredentials accountCredentials)
        {
            var response = await _cloudServiceClient.GetSystemInformationAsync(accountCredentials);
            var statusCode = ConvertStatusCodeToConnectionStatus(((ICloudResponse)response).GetStatusCode());

            if (statusCode != ConnectionStatus.SuccessfulConnection)
            {
                return statusCode;
            }

            // An OK reply for a different system ID still counts as not connected, because only
            // the ID saved by ConnectAsync is accepted.
            if (response.Data.SystemId != _commonConfig.CloudSettings.PeerToPeerSettings.SystemId)
            {
                return ConnectionStatus.SystemIsNotConnected;
            }

            return ConnectionStatus.SuccessfulConnection;
        }

        public void Disconnect()
        {
            // The new object drops the credentials, system ID and peer-to-peer settings and sets
            // only IsCloudManuallyDisconnected. ConnectAsync clears that flag again on a
            // successful connect.
            _commonConfig.CloudSettings = new CloudSettings
            {
                IsCloudManuallyDisconnected = true
            };
        }

        /// <summary>
        /// Maps 200 to success, 401 to bad authentication and 404 to not connected. Every other
        /// code, including other 2xx codes, becomes Error.
        /// </summary>
        private static ConnectionStatus ConvertStatusCodeToConnectionStatus(HttpStatusCode statusCode)
        {
            switch (statusCode)
            {
                case HttpStatusCode.OK:
                    return ConnectionStatus.SuccessfulConnection;

                case HttpStatusCode.Unauthorized:
                    return ConnectionStatus.BadAuthenticationData;

                case HttpStatusCode.NotFound:
                    return ConnectionStatus.SystemIsNotConnected;

                default:
                    return ConnectionStatus.Error;
            }
        }

        /// <summary>
        /// Builds a user named by the account email with its password hashed through MD5Helper. The
        /// user belongs to a new group with root permissions, and ConnectAsync stores it as the
        /// peer-to-peer user.
        /// </summary>
        private User CreatePeerToPeerUser(CloudAccountCredentials accountCredentials)
        {
            var peerToPeerUserGroup = new UserGroup
            {
                Name = "PeerToPeerGroup"
            };
            peerToPeerUserGroup.GrantRootPermissions();

            var peerToPeerUser = new CloudUser
            {
                Name = accountCredentials.UserEmail,
                PassHash = MD5Helper.MD5Hash(accountCredentials.Password),
                Group = peerToPeerUserGroup
            };
            return peerToPeerUser;
        }
    }
}
