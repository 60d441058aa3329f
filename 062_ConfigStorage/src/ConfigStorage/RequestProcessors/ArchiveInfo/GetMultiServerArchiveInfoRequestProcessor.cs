/*
 * Returns the archive information for all servers, keyed by server Guid, from the multi-server
 * archive-info keeper shared through the config synchronizer. Before reading, it checks the
 * caller's credentials itself; a failed check runs the anti-flood check and then throws.
 * PushArchiveServerInfoCommandProcessor writes into the same keeper instance.
 */
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using Gardalor.ConfigProviding.Requests.Server;
using Gardalor.ConfigProviding.Requests.Server.ArchiveInfo;
using Gardalor.Archiving;
using System;
using System.Collections.Generic;

namespace ConfigStorage.RequestProcessors.ArchiveInfo
{
    /// <summary>
    /// NeedAuth is false, so the framework does no authorization here; GetData checks
    /// request.AuthInfo itself.
    /// </summary>
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedLicense = true, NeedAuth = false, NeedConfig = false, CanExecuteWhenIncorrectState = false)]
    class GetMultiServerArchiveInfoRequestProcessor : RedirectStreamedRequestProcessor<GetArchiveInfoRequest, Dictionary<Guid, Gardalor.Archiving.ArchiveServerInfo>>
    {
        readonly AuthorizationService _authInfoChecker;
        readonly MultiServerArchiveInfoKeeper _multiServerArchiveInfoKeeper;

        public GetMultiServerArchiveInfoRequestProcessor(IConfigSynchronizer configStorageService, ISingleServerConfigProvider serverProvidingService) :
            base(serverProvidingService.StorageProvider, configStorageService.ConfigProvider)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
            _multiServerArchiveInfoKeeper = configStorageService.MultiServerArchiveInfoKeeper;
        }

        protected override Dictionary<Guid, ArchiveServerInfo> GetData(GetArchiveInfoRequest request)
        {
            // The second argument is this processor's ToString() and the request's server URL
            // joined by two spaces.
            if (!_authInfoChecker.IsAuthorized(request.AuthInfo, ToString() + "  " + request.ServerUrl))
            {
                // The anti-flood check runs on every rejected attempt before the exception leaves
                // GetData.
                base.CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }

            return _multiServerArchiveInfoKeeper.GetArchiveInfo();
        }
    }
}
