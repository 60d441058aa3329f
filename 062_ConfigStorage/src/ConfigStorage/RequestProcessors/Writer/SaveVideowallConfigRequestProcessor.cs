/*
 * Saves a new videowall configuration after a videowall-specific rights check. This check is
 * CanConfigureVideowall, not the CanConfigure used by the other writer processors. A refused
 * request is reported to anti-flood and raises an auth exception. The save goes through the base's
 * ConfigStorageWriter.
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
    class SaveVideowallConfigRequestProcessor : RedirectCommandRequestProcessor<SaveVideowallConfigRequest>
    {
        private readonly AuthorizationService _authInfoChecker;

        public SaveVideowallConfigRequestProcessor(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService)
            : base(
            serverProvidingService.StorageProvider,
            configStorageService.ConfigWriter)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
        }

        protected override void ExecuteCommand(SaveVideowallConfigRequest request)
        {
            // The videowall right is checked alone, so CanConfigure is not required for this
            // request.
            if (!_authInfoChecker.CanConfigureVideowall(request.AuthInfo, this + "  " + request.ServerUrl))
            {
                CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }

            // This runs only when the videowall rights check passes.
            ConfigStorageWriter.SaveVideowallConfig(request.NewVideowallConfig);
        }
    }
}
