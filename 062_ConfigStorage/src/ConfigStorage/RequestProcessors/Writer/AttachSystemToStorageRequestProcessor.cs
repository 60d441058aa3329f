/*
 * Attaches a system's configuration to the storage and saves it. Configure rights are checked
 * first, and the writer then attaches and saves on behalf of the current User. A
 * ConfigStorageServerAlreadyExistsException passes through unchanged, so callers can tell a
 * duplicate attach apart from other failures. Every other exception is wrapped in a
 * ConfigStorageException and thrown.
 */
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using Gardalor.ConfigProviding.Requests.ConfigWriter;
using ConfigStorage.StorageProviding;
using System;

namespace ConfigStorage.RequestProcessors.Writer
{
    [RequestProcessorRegInfo(
        NeedSameVersion = true,
        NeedAuth = true,
        NeedConfig = false,
        NeedLicense = false,
        CanExecuteWhenIncorrectState = false)]
    class AttachSystemToStorageRequestProcessor : RedirectCommandRequestProcessor<AttachSystemToStorageRequest>
    {
        private readonly AuthorizationService _authInfoChecker;
        private readonly IConfigWriter _configStorageWriter;

        public AttachSystemToStorageRequestProcessor(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService)
            : base(
            serverProvidingService.StorageProvider,
            configStorageService.ConfigWriter)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
            // This is the same writer that is passed to the base.
            _configStorageWriter = configStorageService.ConfigWriter;
        }

        protected override void ExecuteCommand(AttachSystemToStorageRequest request)
        {
            try
            {
                if (!_authInfoChecker.CanConfigure(request.AuthInfo, this + "  " + request.ServerUrl))
                {
                    CheckAntiFloodWhenIncorrectLoginOrPassword();
                    throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
                }

                // The current User is passed along as the user performing the attach.
                _configStorageWriter.AttachSystemAndSaveConfig(request.AttachedConfig, User);
            }
            catch (ConfigStorageServerAlreadyExistsException)
            {
                // A bare rethrow keeps the original exception type and stack trace.
                throw;
            }
            catch (Exception e)
            {
                // This clause also wraps the auth exception thrown above.
                throw new ConfigStorageException(string.Format("{0}: Error processing a query on the server.", this), e);
            }
        }
    }
}
