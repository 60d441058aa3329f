using Gardalor.ClientServer;
using Gardalor.Communication.Data.Logic;
using Gardalor.Communication.ServerSession.Stream;
using Gardalor.ConfigProviding;
using Gardalor.ConfigProviding.Requests.Server;
using Gardalor.ConfigProviding.Requests.Server.ArchiveInfo;
using Gardalor.Log;
using Gardalor.Archiving;
using System;
using System.Collections.Generic;

namespace ConfigStorage.RequestProcessors.ArchiveInfo
{
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedLicense = true, NeedAuth = false, NeedConfig = false, CanExecuteWhenIncorrectState = false)]
    class GetMultiServerArchiveInfoRequestProcessor : RedirectStreamedRequestProcessor<GetArchiveInfoRequest, Dictionary<Guid, Gardalor.Archiving.ArchiveServerInfo>>
    {
        readonly AuthorizationService _authInfoChecker;
        readonly MultiServerArchiveInfoKeeper _multiServerArchiveInfoKeeper;

        public GetMultiServerArchiveInfoRequestProcessor(IConfigSynchronizer configStorageService, ISingleServerConfigProvider serverProvidingService) :
            base(serverProvidingService.ConfigStorageRedirectSender, configStorageService.ConfigStorageReader)
        {
            _authInfoChecker = configStorageService.AuthInfoChecker;
            _multiServerArchiveInfoKeeper = configStorageService.MultiServerArchiveInfoKeeper;
        }

        protected override Dictionary<Guid, ArchiveServerInfo> GetData(GetArchiveInfoRequest request)
        {
            if (!_authInfoChecker.IsAuthorized(request.AuthInfo, ToString() + "  " + request.ServerUrl))
            {
                base.CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }

            return _multiServerArchiveInfoKeeper.GetArchiveInfo();
        }
    }
}
