/*
 * Saves a new address for a server in the configuration. The caller must first pass the
 * CanConfigure check, and a failure runs the anti-flood check before the auth exception is thrown.
 */
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;


namespace ConfigStorage.RequestProcessors.Writer
{
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedAuth = false, NeedLicense = true, NeedConfig = false, CanExecuteWhenIncorrectState = false)]
    class SaveServerIpRequestProcessor : RedirectCommandRequestProcessor<SaveServerIpRequest>
    {
        private readonly AuthorizationService _authInfoChecker;

        public SaveServerIpRequestProcessor(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService) :
            base(serverProvidingService.StorageProvider, configStorageService.ConfigWriter)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
        }

        protected override void ExecuteCommand(SaveServerIpRequest request)
        {
            // The base processor's name and the request URL are joined with two spaces and passed
            // as the context text for the check.
            string exceptionInterpretation = ToString() + "  " + request.ServerUrl;
            // Writing settings uses CanConfigure, while the archive-info processors use
            // IsAuthorized.
            if (!_authInfoChecker.CanConfigure(request.AuthInfo, exceptionInterpretation))
            {
                base.CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }

            // The target server is the one named by ChangedServerId; ServerUrl above only labels
            // the auth check.
            ConfigStorageWriter.SaveServerUrl(request.ChangedServerId, request.ChangedServerIp);
        }
    }
}
