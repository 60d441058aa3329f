using System;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding.Requests;

namespace Gardalor.ConfigProviding
{
    /// <summary>
    /// Reads from the config storage through one server, with one user's credentials.
    /// </summary>
    public class ConfigProvider : ISingleUserConfigProvider
    {
        public ConfigProvider(ServerUrls serverUrls, AuthInfo authInfo)
        {
            ServerUrls = serverUrls;
            AuthInfo = authInfo;
        }

        /// <summary>A provider for the storage at the URL that waits up to timeoutMs for each answer.</summary>
        public ConfigProvider(string providerUri, AuthInfo authInfo, int timeoutMs)
            : this(new ServerUrls(providerUri), authInfo)
        {
            _timeoutMs = timeoutMs;
        }

        private readonly int _timeoutMs = 60000;

        public ServerUrls ServerUrls { get; }

        public AuthInfo AuthInfo { get; }

        /// <summary>The id of the server answering at the URLs.</summary>
        public Guid GetServerId(ServerUrls serverUrls)
        {
            return CreateRequestSender().GetServerId(serverUrls);
        }

        /// <summary>The id of the server holding the config storage.</summary>
        public Guid GetStorageId()
        {
            return CreateRequestSender().GetStorageId();
        }

        public ServerLocation GetStorageLocation(bool logOriginalException)
        {
            return CreateRequestSender().GetStorageLocation(logOriginalException);
        }

        /// <summary>The config of this provider's user; ConfigProviderException when the storage gives none.</summary>
        public Gardalor.Config.CommonConfig GetSingleUserConfig(Gardalor.Config.ClientsConfigPriority priority)
        {
            return CreateRequestSender().GetSingleUserConfig(priority);
        }

        /// <summary>The bytes of the plan image with the id.</summary>
        public byte[] GetPlan(Guid planId)
        {
            return CreateRequestSender().GetPlan(planId);
        }

        private ConfigProviderRequestSender CreateRequestSender()
        {
            return new ConfigProviderRequestSender(ServerUrls, AuthInfo, _timeoutMs);
        }
    }
}
