/*
 * Returns the videowall configuration from ConfigStorageReader.GetVideowallConfig. The
 * registration requires a license but not authentication, so GetData gates access itself with
 * CanBrowseVideowall for the request's credentials, using the processor name and server URL as
 * context. On failure it runs the anti-flood step and throws ConfigStorageAuthException before any
 * configuration is read.
 */
using Gardalor.ClientServer;
using Gardalor.ClientServer.Videowall;
using Gardalor.ConfigProviding;

namespace ConfigStorage.RequestProcessors.Reader
{
    /// <summary>
    /// Обработчик запроса на получение конфигурации видеостен
    /// </summary>
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedAuth = false, NeedConfig = false, NeedLicense = true, CanExecuteWhenIncorrectState = false)]
    internal class GetVideowallConfigRequestProcessor : RedirectStreamedRequestProcessor<GetVideowallConfigRequest, VideowallConfig>
    {
        private readonly AuthorizationService _authInfoChecker;

        public GetVideowallConfigRequestProcessor(IConfigSynchronizer configStorageService, ISingleServerConfigProvider serverProvidingService)
            : base(serverProvidingService.StorageProvider, configStorageService.ConfigProvider)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
        }

        protected override VideowallConfig GetData(GetVideowallConfigRequest request)
        {
            // CanBrowseVideowall is used instead of IsAuthorized, so passing the general check is
            // not enough here.
            if (!_authInfoChecker.CanBrowseVideowall(request.AuthInfo, ToString() + "  " + request.ServerUrl))
            {
                CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }

            return ConfigStorageReader.GetVideowallConfig();
        }
    }
}
