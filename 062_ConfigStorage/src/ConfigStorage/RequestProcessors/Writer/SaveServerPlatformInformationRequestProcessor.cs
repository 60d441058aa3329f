/*
 * Saves platform information for one server in the configuration. The caller must pass
 * CanConfigure first; a failure runs the anti-flood check, throws, and writes nothing.
 */
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;


namespace ConfigStorage.RequestProcessors.Writer
{
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedAuth = false, NeedLicense = true, NeedConfig = false, CanExecuteWhenIncorrectState = false)]
    class SaveServerPlatformInformationRequestProcessor : RedirectCommandRequestProcessor<SaveServerPlatformInformationRequest>
    {
        #region Constructors

        public SaveServerPlatformInformationRequestProcessor(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService) :
            base(serverProvidingService.StorageProvider, configStorageService.ConfigWriter)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
        }

        #endregion

        #region RedirectCommandRequestProcessor

        protected override void ExecuteCommand(SaveServerPlatformInformationRequest request)
        {
            // The context string for the check is the processor's name plus the request URL,
            // separated by two spaces.
            string exceptionInterpretation = ToString() + "  " + request.ServerUrl;
            if (!_authInfoChecker.CanConfigure(request.AuthInfo, exceptionInterpretation))
            {
                base.CheckAntiFloodWhenIncorrectLoginOrPassword();
                // The exception message starts with this processor's ToString().
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }

            // The platform information is passed to the writer as received; this method does not
            // check or change it.
            PlatformInformation platformInformation = request.PlatformInformation;
            // It is stored against ChangedServerId, which can differ from the server the request
            // came through.
            ConfigStorageWriter.SaveServerPlatformInformation(request.ChangedServerId, platformInformation);
        }

        #endregion

        #region Private members

        private readonly AuthorizationService _authInfoChecker;

        #endregion
    }
}
