using Gardalor.ClientServer;
using Gardalor.ConfigProviding;

namespace ConfigStorage.RequestProcessors.Writer
{
    /// <summary>A server stores its licence in the config storage (ServerStorageClient.SaveServerLicense sends it).</summary>
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedAuth = false, NeedLicense = false, NeedConfig = false, CanExecuteWhenIncorrectState = false)]
    internal class SaveServerLicenseToStorageRequestProcessor : RedirectCommandRequestProcessor<SaveServerLicenseToStorageRequest>
    {
        private readonly AuthorizationService _authInfoChecker;

        public SaveServerLicenseToStorageRequestProcessor(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService)
            : base(serverProvidingService.StorageProvider, configStorageService.ConfigWriter)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
        }

        protected override void ExecuteCommand(SaveServerLicenseToStorageRequest request)
        {
            if (!_authInfoChecker.CanConfigure(request.AuthInfo, ToString() + "  " + request.ServerUrl))
            {
                CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }
            ConfigStorageWriter.SaveServerLicense(request.LicParams, request.ServerId);
        }
    }
}
