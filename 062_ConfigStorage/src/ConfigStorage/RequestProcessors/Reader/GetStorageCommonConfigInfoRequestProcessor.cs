/*
 * Returns the storage's common configuration info from ConfigStorageReader.GetCommonConfigInfo.
 * The registration requires neither authentication nor a license, so the only gate is the
 * IsAuthorized call in GetData, keyed with the processor name and the request's server URL. A
 * failed check runs the anti-flood step and throws ConfigStorageAuthException. The storage and
 * config providers go to the redirecting base class.
 */
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;

namespace ConfigStorage.RequestProcessors.Reader
{
    /// <summary>
    /// Обработчик запроса на получение общей информации об этапе конфигурации
    /// </summary>
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedAuth = false, NeedConfig = false, NeedLicense = false, CanExecuteWhenIncorrectState = false)]
    internal class GetStorageCommonConfigInfoRequestProcessor : RedirectStreamedRequestProcessor<GetStorageCommonConfigInfoRequest,
        CommonConfigInfo>
    {
        private readonly AuthorizationService _authInfoChecker;  

        public GetStorageCommonConfigInfoRequestProcessor(IConfigSynchronizer configStorageService, ISingleServerConfigProvider serverProvidingService)
            : base(serverProvidingService.StorageProvider, configStorageService.ConfigProvider)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
        }

        protected override CommonConfigInfo GetData(GetStorageCommonConfigInfoRequest request)
        {         
            if (!_authInfoChecker.IsAuthorized(request.AuthInfo, ToString() + "  " + request.ServerUrl))
            {
                CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }

            // Reached only after a successful credential check.
            return ConfigStorageReader.GetCommonConfigInfo();
        }
    }
}
