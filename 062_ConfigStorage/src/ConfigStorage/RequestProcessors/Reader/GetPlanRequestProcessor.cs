/*
 * Returns the stored bytes of one plan, looked up by the request's PlanId through
 * ConfigStorageReader.GetServerConfigBytes. Authentication is not required by the registration, so
 * GetData checks the credentials itself with IsAuthorized. On failure it runs the anti-flood step
 * before throwing ConfigStorageAuthException, and no bytes are read.
 */
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;

namespace ConfigStorage.RequestProcessors.Reader
{
    /// <summary>
    /// Обработчик запроса на получение конкретного плана
    /// </summary>
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedLicense = true, NeedAuth = false, NeedConfig = false, CanExecuteWhenIncorrectState = false)]
    internal class GetPlanRequestProcessor : RedirectStreamedRequestProcessor<GetPlanRequest, byte[]>
    {
        private readonly AuthorizationService _authInfoChecker;

        public GetPlanRequestProcessor(IConfigSynchronizer configStorageService, ISingleServerConfigProvider serverProvidingService)
            : base(serverProvidingService.StorageProvider, configStorageService.ConfigProvider)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
        }

        protected override byte[] GetData(GetPlanRequest request)
        {
            if (!_authInfoChecker.IsAuthorized(request.AuthInfo, ToString() + "  " + request.ServerUrl))
            {
                // The anti-flood step runs before the exception, so it happens on every rejected
                // attempt.
                CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }

            return ConfigStorageReader.GetServerConfigBytes(request.PlanId);
        }
    }
}
