/*
 * Updates the time zone of one server in the configuration. The caller must pass the CanConfigure
 * check; a failure runs the anti-flood check and then throws.
 */
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using ConfigStorage.Requests;

namespace ConfigStorage.RequestProcessors.Writer
{
    /// <summary>
    /// NeedConfig is not set here, unlike in the other writer processors, so this attribute uses
    /// its default value.
    /// </summary>
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedAuth = false, NeedLicense = true, CanExecuteWhenIncorrectState = false)]
    class SaveServerTimeZoneRequestProcessor : RedirectCommandRequestProcessor<SaveServerTimeZoneRequest>
    {
        readonly AuthorizationService _authInfoChecker;

        public SaveServerTimeZoneRequestProcessor(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService)
            : base(serverProvidingService.StorageProvider, configStorageService.ConfigWriter)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
        }

        protected override void ExecuteCommand(SaveServerTimeZoneRequest request)
        {
            // The processor name and the request URL, joined by two spaces, are the context text
            // for CanConfigure.
            string exceptionInterpretation = ToString() + "  " + request.ServerUrl;
            if (!_authInfoChecker.CanConfigure(request.AuthInfo, exceptionInterpretation))
            {
                base.CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }

            // The time zone id is passed on exactly as the request gives it, for the server named
            // by ChangedServerId.
            ConfigStorageWriter.UpdateTimeZone(request.ChangedServerId, request.TimeZoneId);
        }
    }
}
