/*
 * Stores one server's archive information in the multi-server archive-info keeper that the
 * multi-server read request also reads from. The caller's credentials are checked first with the
 * same IsAuthorized call the read path uses. A failure runs the anti-flood check and throws, so
 * nothing is stored.
 */
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.ConfigProviding.Requests.Server;
using Gardalor.ConfigProviding.Requests.Server.ArchiveInfo;
using Gardalor.Archiving;


namespace ConfigStorage.RequestProcessors.ArchiveInfo
{
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedAuth = false, NeedLicense = true, NeedConfig = false, CanExecuteWhenIncorrectState = false)]
    class PushArchiveServerInfoCommandProcessor : RedirectCommandRequestProcessor<PushArchiveInfoCommand>
    {
        readonly AuthorizationService _authInfoChecker;
        readonly MultiServerArchiveInfoKeeper _multiServerArchiveInfoKeeper;

        public PushArchiveServerInfoCommandProcessor(IConfigSynchronizer configStorageService, ISingleServerConfigProvider serverProvidingService) :
            base(serverProvidingService.StorageProvider, configStorageService.ConfigWriter)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
            _multiServerArchiveInfoKeeper = configStorageService.MultiServerArchiveInfoKeeper;
        }

        protected override void ExecuteCommand(PushArchiveInfoCommand request)
        {
            // Authorization is checked here rather than by the framework, because the attribute
            // sets NeedAuth to false.
            if (!_authInfoChecker.IsAuthorized(request.AuthInfo, ToString() + "  " + request.ServerUrl))
            {
                base.CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }

            // The pushed info is filed under request.ServerId in the shared keeper.
            _multiServerArchiveInfoKeeper.PushInfoForServerId(request.ServerId, request.ArchiveServerInfo);
        }
    }
}
