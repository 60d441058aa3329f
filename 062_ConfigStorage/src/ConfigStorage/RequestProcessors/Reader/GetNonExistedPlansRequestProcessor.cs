/*
 * Returns the subset of requested plan ids chosen by ConfigStorageReader.FilterServerIds, after
 * checking the caller's credentials. The registration does not ask the framework for
 * authentication, so GetData does the check itself with IsAuthorized. A failed check runs the
 * anti-flood step and throws ConfigStorageAuthException. The base class receives the storage and
 * config providers.
 */
using System;
using System.Collections.Generic;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;

namespace ConfigStorage.RequestProcessors.Reader
{
    /// <summary>
    /// Обработчик запроса на получение информации отсутствующих планов
    /// </summary>
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedLicense = true, NeedAuth = false, NeedConfig = false, CanExecuteWhenIncorrectState = false)]
    internal class GetNonExistedPlansRequestProcessor : RedirectStreamedRequestProcessor<GetNonExistedPlansRequest, List<Guid>>
    {
        private readonly AuthorizationService _authInfoChecker;

        public GetNonExistedPlansRequestProcessor(IConfigSynchronizer configStorageService, ISingleServerConfigProvider serverProvidingService)
            : base(serverProvidingService.StorageProvider, configStorageService.ConfigProvider)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
        }

        protected override List<Guid> GetData(GetNonExistedPlansRequest request)
        {
            // The second argument is a context string made of this processor's name, two spaces
            // and the request's server URL.
            if (!_authInfoChecker.IsAuthorized(request.AuthInfo, ToString() + "  " + request.ServerUrl))
            {
                CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }

            return ConfigStorageReader.FilterServerIds(request.PlansIds);
        }
    }
}
