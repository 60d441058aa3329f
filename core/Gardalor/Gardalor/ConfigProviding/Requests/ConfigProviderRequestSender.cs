using System;
using System.Collections.Generic;
using Gardalor.ClientServer;
using Gardalor.ClientServer.ClientLib;
using Gardalor.ClientServer.Videowall;
using Gardalor.Config;

namespace Gardalor.ConfigProviding.Requests
{
    /// <summary>
    /// Sends the config storage requests of one server with one set of credentials. A server that
    /// can't be reached gives ConfigProviderServConnException; any other failure a ConfigProviderException.
    /// </summary>
    public class ConfigProviderRequestSender
    {
        public ConfigProviderRequestSender(ServerUrls serverUrls, AuthInfo authInfo, int timeoutMs = 60000)
        {
            ServerUrls = serverUrls;
            AuthInfo = authInfo;
            TimeoutMs = timeoutMs;
        }

        public ServerUrls ServerUrls { get; }

        public AuthInfo AuthInfo { get; }

        public int TimeoutMs { get; }

        public CommonConfig GetFullConfig()
        {
            return Receive<CommonConfig>(new GetConfigForConfigureRequest(ServerUrls, AuthInfo));
        }

        public CommonConfig GetSingleUserConfig(ClientsConfigPriority priority)
        {
            return Receive<CommonConfig>(new CommonConfigRequest(ServerUrls, priority, AuthInfo));
        }

        public CommonConfigInfo GetStorageConfigInfo()
        {
            return Receive<CommonConfigInfo>(new GetStorageCommonConfigInfoRequest(ServerUrls, AuthInfo));
        }

        public CommonConfigInfo GetSingleServerCommonConfigInfo()
        {
            return Receive<CommonConfigInfo>(new GetSingleServerCommonConfigInfoRequest(ServerUrls, AuthInfo));
        }

        public StorageStatus GetStorageStatus()
        {
            return Receive<StorageStatus>(new GetStorageStatusRequest(ServerUrls, AuthInfo));
        }

        public TimedServersConnectionsInfo GetTimedServersConnectionsInfo()
        {
            return Receive<TimedServersConnectionsInfo>(new GetTimedServersConnectionsInfoRequest(ServerUrls, AuthInfo));
        }

        public ServerAttachmentStatus ReceiveServerAttachmentStatus(Guid serverId)
        {
            return Receive<Box<ServerAttachmentStatus>>(new ServerAttachmentStatusRequest(ServerUrls, AuthInfo, serverId)).Value;
        }

        /// <summary>
        /// Where the config storage of this server answers. With logOriginalException set, the
        /// failure behind a ConfigProviderException is written to the log.
        /// </summary>
        public ServerLocation GetStorageLocation(bool logOriginalException)
        {
            try
            {
                return Receive<ServerLocation>(new GetStorageLocationRequest(ServerUrls, AuthInfo));
            }
            catch (ConfigProviderException ex)
            {
                if (logOriginalException)
                {
                    ex.SaveInLog("Could not get the storage location from " + ServerUrls);
                }
                throw;
            }
        }

        /// <summary>The id of the server that holds this server's config storage.</summary>
        public Guid GetStorageId()
        {
            return Receive<Box<Guid>>(new GetStorageIdRequest(ServerUrls, AuthInfo)).Value;
        }

        /// <summary>The id of the server answering at the URLs.</summary>
        public Guid GetServerId(ServerUrls serverUrls)
        {
            return Receive<ServerInfo>(new ServerInfoRequest(serverUrls) { AuthInfo = AuthInfo }).ServerId;
        }

        public VideowallConfig GetVideowallConfig()
        {
            return Receive<VideowallConfig>(new GetVideowallConfigRequest(ServerUrls, AuthInfo));
        }

        public byte[] GetPlan(Guid planId)
        {
            return Receive<byte[]>(new GetPlanRequest(ServerUrls, AuthInfo, planId));
        }

        public void SaveConfig(CommonConfig commonConfig)
        {
            Send(new SaveConfigRequest(ServerUrls, AuthInfo, commonConfig));
        }

        /// <summary>The ids among these whose plan images the storage doesn't hold.</summary>
        public List<Guid> GetNonExistedPlans(List<Guid> plansIds)
        {
            return Receive<List<Guid>>(new GetNonExistedPlansRequest(ServerUrls, AuthInfo, plansIds));
        }

        public void SavePlan(byte[] imageArray, Guid planId)
        {
            Send(new SavePlanRequest(ServerUrls, AuthInfo, planId, imageArray));
        }

        public void SaveVideowallConfig(VideowallConfig videowallConfig)
        {
            Send(new SaveVideowallConfigRequest(ServerUrls, AuthInfo, videowallConfig));
        }

        public void DetachServer(Guid serverId)
        {
            Send(new DetachServerRequest(ServerUrls, AuthInfo, serverId));
        }

        public void SaveServerNetworkInfo(Guid serverId, ServerNetworkInfo serverNetworkInfo)
        {
            Send(new SaveServerNetworkInfoRequest(ServerUrls, AuthInfo, serverId, serverNetworkInfo));
        }

        public void SendAttachSystemToStorage(CommonConfig attachedConfig)
        {
            Send(new AttachSystemToStorageRequest(ServerUrls, AuthInfo, attachedConfig));
        }

        public void DeactivateStorage()
        {
            Send(new DeactivateStorageRequest(ServerUrls, AuthInfo));
        }

        /// <summary>The server at storageServerUrls starts holding the config storage itself, under storageId.</summary>
        public void EmergencyCreateStorage(ServerUrls storageServerUrls, Guid storageId)
        {
            Send(new EmergencyCreateStorageRequest(storageServerUrls, AuthInfo, storageId));
        }

        public void ModifyStorageLocation(AuthInfo superUserAuthInfo, ServerLocation storageLocation, Guid storageId, string initiatorName)
        {
            Send(new ModifyStorageLocationRequest(ServerUrls, AuthInfo, superUserAuthInfo, storageLocation, storageId, initiatorName));
        }

        private T Receive<T>(Request request) where T : class
        {
            object answer = Send(request);
            var result = answer as T;
            if (result == null)
            {
                throw new ConfigProviderException(string.Format("The server {0} gave no answer to {1}.", request.ServerUrls, request.GetType().Name));
            }
            return result;
        }

        private object Send(Request request)
        {
            request.TimeoutMs = TimeoutMs;
            try
            {
                return ArchiveConnection.ExecuteRequest(request);
            }
            catch (ServerConnectionException ex)
            {
                throw new ConfigProviderServConnException(ex.Message);
            }
            catch (ConfigProviderException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ConfigProviderException(ex.Message, ex);
            }
        }
    }
}
