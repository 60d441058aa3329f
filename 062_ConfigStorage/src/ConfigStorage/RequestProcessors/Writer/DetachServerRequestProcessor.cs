/*
 * Detaches a server from the storage after two checks: configure rights, and whether the request's
 * user may use that server. Each failed check is reported to anti-flood and throws a distinct
 * exception. The detach goes through the base's ConfigStorageWriter, which is the synchronizer's
 * writer passed to the base constructor.
 */
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using ConfigStorage.StorageProviding;

namespace ConfigStorage.RequestProcessors.Writer
{
    [RequestProcessorRegInfo(
        NeedSameVersion = true,
        NeedAuth = false,
        NeedLicense = true,
        NeedConfig = false,
        CanExecuteWhenIncorrectState = false)]
    class DetachServerRequestProcessor : RedirectCommandRequestProcessor<DetachServerRequest>
    {
        private readonly AuthorizationService _authInfoChecker;

        public DetachServerRequestProcessor(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService)
            : base(
            serverProvidingService.StorageProvider,
            configStorageService.ConfigWriter)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
        }

        protected override void ExecuteCommand(DetachServerRequest request)
        {
            // The first gate is general configure rights, described by this processor's text and
            // the server URL.
            if (!_authInfoChecker.CanConfigure(request.AuthInfo, this + "  " + request.ServerUrl))
            {
                CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }

            // The second gate is per server. A user with configure rights is still refused a
            // server they cannot use, and this failure throws a different exception type.
            if (!_authInfoChecker.CanUseServer(request.AuthInfo, request.ServerId))
            {
                CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageServerHasForbiddenCamerasException(string.Format("{0}: On the server there are prohibited to configure the camera.", this));
            }

            // This runs only when both checks pass.
            ConfigStorageWriter.DetachServer(request.ServerId);
        }
    }
}
