/*
 * Returns information on remote clients, taken from the config provider's GetRemoteClientsInfo
 * rather than from ConfigStorageReader. Unlike the other reader processors here, the registration
 * asks for authentication and configuration and skips the version check. GetData still repeats an
 * IsAuthorized check, running the anti-flood step and throwing ConfigStorageAuthException when it
 * fails. The synchronizer is kept so GetData can reach the same ConfigProvider that the base class
 * receives.
 */
using Gardalor.ClientServer;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ConfigProviding;

namespace ConfigStorage.RequestProcessors.Reader
{
    /// <summary>
    /// Обработчик запроса на получение информации о клиентах видеосервера
    /// </summary>
    [RequestProcessorRegInfo(NeedAuth = true, NeedConfig = true, NeedLicense = true, NeedSameVersion = false)]
    internal class SystemRemoteClientsInfoRequestProcessor : RedirectStreamedRequestProcessor<SystemRemoteClientsInfoRequest,
        SystemRemoteClientsInfo>
    {
        private readonly IConfigSynchronizer _configStorageService;
        private readonly AuthorizationService _authInfoChecker;

        public SystemRemoteClientsInfoRequestProcessor(IConfigSynchronizer configStorageService,
            ISingleServerConfigProvider serverProvidingService)
            : base(serverProvidingService.StorageProvider, configStorageService.ConfigProvider)
        {
            _configStorageService = configStorageService;
            _authInfoChecker = configStorageService.AuthorizationService;
        }

        protected override SystemRemoteClientsInfo GetData(SystemRemoteClientsInfoRequest request)
        {
            if (!_authInfoChecker.IsAuthorized(request.AuthInfo, ToString() + "  " + request.ServerUrl))
            {
                CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }
                
            return _configStorageService.ConfigProvider.GetRemoteClientsInfo();
        }
    }
}
