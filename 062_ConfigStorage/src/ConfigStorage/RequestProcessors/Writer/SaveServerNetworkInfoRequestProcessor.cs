/*
 * Saves network information for one server after a CanConfigure check on the caller. A failed
 * check runs the anti-flood check and throws before anything is written.
 */
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.ConfigProviding.Requests.ConfigWriter;


namespace ConfigStorage.RequestProcessors.Writer
{
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedAuth = false, NeedLicense = true, NeedConfig = false, CanExecuteWhenIncorrectState = false)]
    class SaveServerNetworkInfoRequestProcessor : RedirectCommandRequestProcessor<SaveServerNetworkInfoRequest>
    {
        private readonly AuthorizationService _authInfoChecker;

        public SaveServerNetworkInfoRequestProcessor(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService) :
            base(serverProvidingService.StorageProvider, configStorageService.ConfigWriter)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
        }

        protected override void ExecuteCommand(SaveServerNetworkInfoRequest request)
        {
            // The text combines this processor's name and the request's server URL, separated by
            // two spaces.
            string exceptionInterpretation = ToString() + "  " + request.ServerUrl;
            if (!_authInfoChecker.CanConfigure(request.AuthInfo, exceptionInterpretation))
            {
                // The anti-flood check runs before the throw, so it sees every rejected attempt.
                base.CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }

            // The server being changed is chosen by ChangedServerId, not by the request's
            // ServerUrl.
            ConfigStorageWriter.SaveServerNetworkInfo(request.ChangedServerId, request.ServerNetworkInfo);
        }
    }
}
