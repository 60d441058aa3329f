/*
 * Saves a plan's raw bytes under the plan id from the request, after a configure rights check. A
 * refused request is reported to anti-flood and raises an auth exception. The save goes through
 * the base's ConfigStorageWriter, which is the synchronizer's writer passed to the base
 * constructor.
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
    class SavePlanRequestProcessor : RedirectCommandRequestProcessor<SavePlanRequest>
    {
        private readonly AuthorizationService _authInfoChecker;

        public SavePlanRequestProcessor(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService)
            : base(
            serverProvidingService.StorageProvider,
            configStorageService.ConfigWriter)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
        }

        protected override void ExecuteCommand(SavePlanRequest request)
        {
            // The second argument is a description built from this processor's text and the
            // request's server URL.
            if (!_authInfoChecker.CanConfigure(request.AuthInfo, this + "  " + request.ServerUrl))
            {
                CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }

            // The request's byte array and plan id are handed to SaveServerConfigBytes. This runs
            // only after the rights check passes.
            ConfigStorageWriter.SaveServerConfigBytes(request.DataArray, request.PlanId);
        }
    }
}
