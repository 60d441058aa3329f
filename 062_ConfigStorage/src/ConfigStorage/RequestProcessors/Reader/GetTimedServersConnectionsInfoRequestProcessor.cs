/*
 * Returns timed server connection information from
 * ConfigStorageReader.GetTimedServersConnectionsInfo. Unlike the other reader processors here that
 * call IsAuthorized, GetData requires CanConfigure for the request's credentials, with the
 * processor name and server URL as context. The registration needs no authentication or license,
 * so this check is the only gate. On failure the anti-flood step runs and
 * ConfigStorageAuthException is thrown.
 */
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;

namespace ConfigStorage.RequestProcessors.Reader
{
    /// <summary>
    /// Обработчик запроса информации о соединениях серверов
    /// </summary>
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedAuth = false, NeedConfig = false, NeedLicense = false, CanExecuteWhenIncorrectState = false)]
    internal class GetTimedServersConnectionsInfoRequestProcessor : RedirectStreamedRequestProcessor<GetTimedServersConnectionsInfoRequest, TimedServersConnectionsInfo>
    {
        private readonly AuthorizationService _authInfoChecker;

        public GetTimedServersConnectionsInfoRequestProcessor(IConfigSynchronizer configStorageService, ISingleServerConfigProvider serverProvidingService)
            : base(serverProvidingService.StorageProvider, configStorageService.ConfigProvider)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
        }

        protected override TimedServersConnectionsInfo GetData(GetTimedServersConnectionsInfoRequest request)
        {
            // The context string has the same shape as in the other processors: ToString(), two
            // spaces, then the server URL.
            if (!_authInfoChecker.CanConfigure(request.AuthInfo, ToString() + "  " + request.ServerUrl))
            {
                CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }

            return ConfigStorageReader.GetTimedServersConnectionsInfo();
        }
    }
}
